// Stand-in for the hub's feature module IXVEVO.Omen.ArticunoLightingModule.DaisyChainLightingModule (not in this repository): an empty Prism module.
using Prism.Ioc;
using Prism.Modularity;

namespace IXVEVO.Omen.ArticunoLightingModule
{
    public class DaisyChainLightingModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
