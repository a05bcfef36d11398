// Stand-in for Prism's module contracts: a module registers its types, then starts.
using Prism.Ioc;

namespace Prism.Modularity
{
    public interface IModule
    {
        void RegisterTypes(IContainerRegistry containerRegistry);
        void OnInitialized(IContainerProvider containerProvider);
    }

    public interface IModuleCatalog
    {
    }

    public class ModuleCatalog : IModuleCatalog
    {
    }
}
