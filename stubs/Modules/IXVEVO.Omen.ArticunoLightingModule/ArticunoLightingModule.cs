// Stand-in for the hub's feature module IXVEVO.Omen.ArticunoLightingModule.ArticunoLightingModule (not in this repository): an empty Prism module.
using Prism.Ioc;
using Prism.Modularity;

namespace IXVEVO.Omen.ArticunoLightingModule
{
    public class ArticunoLightingModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
