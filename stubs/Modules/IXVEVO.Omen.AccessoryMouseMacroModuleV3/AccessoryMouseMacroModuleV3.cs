// Stand-in for the hub's feature module IXVEVO.Omen.AccessoryMouseMacroModuleV3.AccessoryMouseMacroModuleV3 (not in this repository): an empty Prism module.
using Prism.Ioc;
using Prism.Modularity;

namespace IXVEVO.Omen.AccessoryMouseMacroModuleV3
{
    public class AccessoryMouseMacroModuleV3 : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
