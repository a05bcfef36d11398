using System;
using System.IO.Abstractions;
using System.Windows;
using System.Windows.Controls;
using CommonServiceLocator;
using IXVEVO.Omen.Core.Common.CloudService;
using IXVEVO.Omen.Core.UI.Common;
using IXVEVO.Omen.Core.Utilities;
using IXVEVO.Omen.Core.Utilities.RegistryProvider;
using IXVEVO.Omen.DraxLightingModule;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Models;
using IXVEVO.Omen.Features.Services.Profiles.Common.ProfileService;
using Prism.Events;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Regions;
using Prism.Services.Dialogs;

namespace IXVEVO.Example
{
    /// <summary>
    /// The shell's part: the container with the services the modules resolve, the service locator,
    /// then the modules (registered and started before the window that holds their regions).
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            var container = new Container();
            container.RegisterSingleton<IEventAggregator, EventAggregator>();
            container.RegisterSingleton<IRegionManager, RegionManager>();
            container.RegisterSingleton<IDialogService, DialogService>();
            container.RegisterSingleton<IModuleCatalog, ModuleCatalog>();
            container.RegisterSingleton<IConfigAccess, ConfigAccess>();
            container.RegisterSingleton<IRegistryService, RegistryService>();
            container.RegisterInstance<IFeatureToggle>(FeatureToggle.Instance);
            LightingHost.RegisterServices(container);
            ServiceLocator.SetLocatorProvider(() => new ContainerServiceLocator(container));
            // The region manager must exist before the window names its regions. The feature region shows
            // the shell's (blank) start page until a page is navigated to.
            container.Resolve<IRegionManager>().AddToRegion(CommonRegionConsts.FeatureRegion, new ContentControl());

            // The example starts on the profile provider's default profile (the all-zero id), made the hub's
            // current profile before the modules start, so its saved lighting is found at the next start.
            ProfileManager.Instance.CurrentProfile = Guid.Empty.ToString();

            IModule[] modules = { new MenuModule(), new DraxLightingModule() };
            foreach (var module in modules)
            {
                module.RegisterTypes(container);
                module.OnInitialized(container);
            }

            // The cloud's optional apps and offers, here read from the file IXVEVO_CLOUD_SERVICES_FILE names.
            var servicesFile = Environment.GetEnvironmentVariable("IXVEVO_CLOUD_SERVICES_FILE");
            if (!string.IsNullOrEmpty(servicesFile))
            {
                container.Resolve<IMenuControlModel>().UpdateFeatureCollectionWithOptionalServices(new HomeServicesCache(new FileSystem()).LoadResponse(servicesFile));
            }

            MainWindow = new MainWindow();
            LightingHost.Attach(MainWindow, container.Resolve<IRegionManager>());
            MainWindow.Show();
        }
    }
}
