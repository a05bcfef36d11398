// Stand-in for the hub's feature module IXVEVO.Omen.AccessoryMonitorGearSwitchModule.AccessoryMonitorGearSwitchModule (not in this repository): an empty Prism module.
using Prism.Ioc;
using Prism.Modularity;

namespace IXVEVO.Omen.AccessoryMonitorGearSwitchModule
{
    public class AccessoryMonitorGearSwitchModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
