// Stand-in for the hub's feature module IXVEVO.Omen.AccessoryPowerModule.AccessoryPowerModule (not in this repository): an empty Prism module.
using Prism.Ioc;
using Prism.Modularity;

namespace IXVEVO.Omen.AccessoryPowerModule
{
    public class AccessoryPowerModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
