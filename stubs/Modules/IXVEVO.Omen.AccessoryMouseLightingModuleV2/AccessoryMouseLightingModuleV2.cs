// Stand-in for the hub's feature module IXVEVO.Omen.AccessoryMouseLightingModuleV2.AccessoryMouseLightingModuleV2 (not in this repository): an empty Prism module.
using Prism.Ioc;
using Prism.Modularity;

namespace IXVEVO.Omen.AccessoryMouseLightingModuleV2
{
    public class AccessoryMouseLightingModuleV2 : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
