// Stand-in for the hub's feature module IXVEVO.Omen.Features.Services.Dummy.Module.DummyModule (not in this repository): an empty Prism module.
using Prism.Ioc;
using Prism.Modularity;

namespace IXVEVO.Omen.Features.Services.Dummy.Module
{
    public class DummyModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
