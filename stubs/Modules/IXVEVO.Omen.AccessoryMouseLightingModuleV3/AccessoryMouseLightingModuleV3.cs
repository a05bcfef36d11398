// Stand-in for the hub's feature module IXVEVO.Omen.AccessoryMouseLightingModuleV3.AccessoryMouseLightingModuleV3 (not in this repository): an empty Prism module.
using Prism.Ioc;
using Prism.Modularity;

namespace IXVEVO.Omen.AccessoryMouseLightingModuleV3
{
    public class AccessoryMouseLightingModuleV3 : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
