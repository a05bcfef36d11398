// Stand-in for the hub's feature module IXVEVO.Omen.AccessoryKeyboardMacrosModule.AccessoryKeyboardMacrosModule (not in this repository): an empty Prism module.
using Prism.Ioc;
using Prism.Modularity;

namespace IXVEVO.Omen.AccessoryKeyboardMacrosModule
{
    public class AccessoryKeyboardMacrosModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
