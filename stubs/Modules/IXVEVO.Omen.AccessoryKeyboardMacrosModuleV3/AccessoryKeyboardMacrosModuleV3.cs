// Stand-in for the hub's feature module IXVEVO.Omen.AccessoryKeyboardMacrosModuleV3.AccessoryKeyboardMacrosModuleV3 (not in this repository): an empty Prism module.
using Prism.Ioc;
using Prism.Modularity;

namespace IXVEVO.Omen.AccessoryKeyboardMacrosModuleV3
{
    public class AccessoryKeyboardMacrosModuleV3 : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
