// Stand-in for the hub's feature module IXVEVO.Omen.AccessoryKeyboardLightingModule.AccessoryKeyboardLightingModule (not in this repository): an empty Prism module.
using Prism.Ioc;
using Prism.Modularity;

namespace IXVEVO.Omen.AccessoryKeyboardLightingModule
{
    public class AccessoryKeyboardLightingModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
