// Stand-in for the hub's feature module IXVEVO.Omen.OmenBroadcastModule.OmenBroadcastModule (not in this repository): an empty Prism module.
using Prism.Ioc;
using Prism.Modularity;

namespace IXVEVO.Omen.OmenBroadcastModule
{
    public class OmenBroadcastModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
