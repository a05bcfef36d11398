// Stand-in for the hub's feature module IXVEVO.Omen.Features.Services.Deals.Module.DealsModule (not in this repository): an empty Prism module.
using Prism.Ioc;
using Prism.Modularity;

namespace IXVEVO.Omen.Features.Services.Deals.Module
{
    public class DealsModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
