// Stand-in for the hub's feature module IXVEVO.Omen.Features.Services.WeGame.Module.WeGameModule (not in this repository): an empty Prism module.
using Prism.Ioc;
using Prism.Modularity;

namespace IXVEVO.Omen.Features.Services.WeGame.Module
{
    public class WeGameModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
