// Stand-in for the hub's feature module IXVEVO.Omen.AccessoryDisplayPerformanceModule.AccessoryDisplayPerformanceModule (not in this repository): an empty Prism module.
using Prism.Ioc;
using Prism.Modularity;

namespace IXVEVO.Omen.AccessoryDisplayPerformanceModule
{
    public class AccessoryDisplayPerformanceModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
