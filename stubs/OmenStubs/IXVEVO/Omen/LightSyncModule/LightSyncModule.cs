// Stand-in for the hub's feature module IXVEVO.Omen.LightSyncModule.LightSyncModule (not in this repository): an empty Prism module.
using Prism.Ioc;
using Prism.Modularity;

namespace IXVEVO.Omen.LightSyncModule
{
    public class LightSyncModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
