// Stand-in for the hub's feature module IXVEVO.Omen.AccessoryMouseLightingModule.AccessoryMouseLightingModule (not in this repository): an empty Prism module.
using Prism.Ioc;
using Prism.Modularity;

namespace IXVEVO.Omen.AccessoryMouseLightingModule
{
    public class AccessoryMouseLightingModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
