// Stand-in for the hub's feature module IXVEVO.Omen.AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule (not in this repository): an empty Prism module.
using Prism.Ioc;
using Prism.Modularity;

namespace IXVEVO.Omen.AccessoryMonitorDisplayModule
{
    public class AccessoryMonitorDisplayModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
