// Stand-in for the hub's feature module IXVEVO.Omen.AccessoryHeadsetSettingsModule.AccessoryHeadsetSettingsModule (not in this repository): an empty Prism module.
using Prism.Ioc;
using Prism.Modularity;

namespace IXVEVO.Omen.AccessoryHeadsetSettingsModule
{
    public class AccessoryHeadsetSettingsModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
