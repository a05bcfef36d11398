// Stand-in for the hub's feature module IXVEVO.Omen.AccessoryMonitorLightingModule.AccessoryMonitorLightingModule (not in this repository): an empty Prism module.
using Prism.Ioc;
using Prism.Modularity;

namespace IXVEVO.Omen.AccessoryMonitorLightingModule
{
    public class AccessoryMonitorLightingModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
