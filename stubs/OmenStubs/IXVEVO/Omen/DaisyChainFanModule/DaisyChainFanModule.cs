// Stand-in for the hub's feature module IXVEVO.Omen.DaisyChainFanModule.DaisyChainFanModule (not in this repository): an empty Prism module.
using Prism.Ioc;
using Prism.Modularity;

namespace IXVEVO.Omen.DaisyChainFanModule
{
    public class DaisyChainFanModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
