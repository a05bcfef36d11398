// Stand-in for the hub's feature module IXVEVO.Omen.PerformanceControlModule.PerformanceControlModule (not in this repository): an empty Prism module.
using Prism.Ioc;
using Prism.Modularity;

namespace IXVEVO.Omen.PerformanceControlModule
{
    public class PerformanceControlModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
