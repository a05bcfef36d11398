// Stand-in for the hub's feature module IXVEVO.Omen.AccessoryHeadsetAudioLabModule.AccessoryHeadsetAudioLabModule (not in this repository): an empty Prism module.
using Prism.Ioc;
using Prism.Modularity;

namespace IXVEVO.Omen.AccessoryHeadsetAudioLabModule
{
    public class AccessoryHeadsetAudioLabModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
