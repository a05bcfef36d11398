// Stand-in for the hub's feature module IXVEVO.Omen.AccessoryHeadsetLightingModule.AccessoryHeadsetLightingModule (not in this repository): an empty Prism module.
using Prism.Ioc;
using Prism.Modularity;

namespace IXVEVO.Omen.AccessoryHeadsetLightingModule
{
    public class AccessoryHeadsetLightingModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
