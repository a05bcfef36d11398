// Stand-in for the hub's feature module IXVEVO.Omen.AccessoryMouseMacroModuleV2.AccessoryMouseMacroModuleV2 (not in this repository): an empty Prism module.
using Prism.Ioc;
using Prism.Modularity;

namespace IXVEVO.Omen.AccessoryMouseMacroModuleV2
{
    public class AccessoryMouseMacroModuleV2 : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
