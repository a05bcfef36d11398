// Stand-in for the hub's feature module IXVEVO.Omen.TurbulencePerformanceModule.TurbulencePerformanceModule (not in this repository): an empty Prism module.
using Prism.Ioc;
using Prism.Modularity;

namespace IXVEVO.Omen.TurbulencePerformanceModule
{
    public class TurbulencePerformanceModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
