// Stand-in for the hub's feature module IXVEVO.Omen.AccessoryMonitorPictureModule.AccessoryMonitorPictureModule (not in this repository): an empty Prism module.
using Prism.Ioc;
using Prism.Modularity;

namespace IXVEVO.Omen.AccessoryMonitorPictureModule
{
    public class AccessoryMonitorPictureModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
