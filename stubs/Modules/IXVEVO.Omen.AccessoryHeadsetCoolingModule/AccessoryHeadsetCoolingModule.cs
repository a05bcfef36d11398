// Stand-in for the hub's feature module IXVEVO.Omen.AccessoryHeadsetCoolingModule.AccessoryHeadsetCoolingModule (not in this repository): an empty Prism module.
using Prism.Ioc;
using Prism.Modularity;

namespace IXVEVO.Omen.AccessoryHeadsetCoolingModule
{
    public class AccessoryHeadsetCoolingModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
