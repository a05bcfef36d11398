// Stand-in for the hub's feature module IXVEVO.Omen.AccessoryMouseMacroModule.AccessoryMouseMacroModule (not in this repository): an empty Prism module.
using Prism.Ioc;
using Prism.Modularity;

namespace IXVEVO.Omen.AccessoryMouseMacroModule
{
    public class AccessoryMouseMacroModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
