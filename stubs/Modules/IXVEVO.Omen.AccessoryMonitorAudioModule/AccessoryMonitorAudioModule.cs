// Stand-in for the hub's feature module IXVEVO.Omen.AccessoryMonitorAudioModule.AccessoryMonitorAudioModule (not in this repository): an empty Prism module.
using Prism.Ioc;
using Prism.Modularity;

namespace IXVEVO.Omen.AccessoryMonitorAudioModule
{
    public class AccessoryMonitorAudioModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
