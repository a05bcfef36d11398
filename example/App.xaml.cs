using System.Windows;
using CommonServiceLocator;
using IXVEVO.Omen.Core.Utilities;
using IXVEVO.Omen.Core.Utilities.RegistryProvider;
using IXVEVO.Omen.DraxLightingModule;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module;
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
            // The region manager must exist before the window names its regions.
            container.Resolve<IRegionManager>();

            IModule[] modules = { new MenuModule(), new DraxLightingModule() };
            foreach (var module in modules)
            {
                module.RegisterTypes(container);
                module.OnInitialized(container);
            }

            MainWindow = new MainWindow();
            LightingHost.Attach(MainWindow, container.Resolve<IRegionManager>());
            MainWindow.Show();
        }
    }
}
