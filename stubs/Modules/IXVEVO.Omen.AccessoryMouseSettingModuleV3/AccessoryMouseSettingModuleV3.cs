// Stand-in for the hub's feature module IXVEVO.Omen.AccessoryMouseSettingModuleV3.AccessoryMouseSettingModuleV3 (not in this repository): an empty Prism module.
using Prism.Ioc;
using Prism.Modularity;

namespace IXVEVO.Omen.AccessoryMouseSettingModuleV3
{
    public class AccessoryMouseSettingModuleV3 : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
