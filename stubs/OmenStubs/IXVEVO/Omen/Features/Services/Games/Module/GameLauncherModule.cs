// Stand-in for the hub's feature module IXVEVO.Omen.Features.Services.Games.Module.GameLauncherModule (not in this repository): an empty Prism module.
using Prism.Ioc;
using Prism.Modularity;

namespace IXVEVO.Omen.Features.Services.Games.Module
{
    public class GameLauncherModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
