// Stand-in for the hub's feature module IXVEVO.Omen.AccessoryMousePadLightingModule.AccessoryMousePadLightingModule (not in this repository): an empty Prism module.
using Prism.Ioc;
using Prism.Modularity;

namespace IXVEVO.Omen.AccessoryMousePadLightingModule
{
    public class AccessoryMousePadLightingModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
