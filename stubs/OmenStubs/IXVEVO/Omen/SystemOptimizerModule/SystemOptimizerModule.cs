// Stand-in for the hub's feature module IXVEVO.Omen.SystemOptimizerModule.SystemOptimizerModule (not in this repository): an empty Prism module.
using Prism.Ioc;
using Prism.Modularity;

namespace IXVEVO.Omen.SystemOptimizerModule
{
    public class SystemOptimizerModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
