// Stand-in for the hub's feature module IXVEVO.Omen.AccessoryKeyboardLightingModuleV3.AccessoryKeyboardLightingModuleV3 (not in this repository): an empty Prism module.
using Prism.Ioc;
using Prism.Modularity;

namespace IXVEVO.Omen.AccessoryKeyboardLightingModuleV3
{
    public class AccessoryKeyboardLightingModuleV3 : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
