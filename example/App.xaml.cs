using System.Windows;
using CommonServiceLocator;
using IXVEVO.Omen.DraxLightingModule;
using Prism.Events;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Regions;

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
            LightingHost.RegisterServices(container);
            ServiceLocator.SetLocatorProvider(() => new ContainerServiceLocator(container));
            // The region manager must exist before the window names its regions.
            container.Resolve<IRegionManager>();

            IModule[] modules = { new DraxLightingModule() };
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
