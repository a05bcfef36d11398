// Stand-in for the hub's feature module IXVEVO.Omen.AccessoryMouseSettingModuleV2.AccessoryMouseSettingModuleV2 (not in this repository): an empty Prism module.
using Prism.Ioc;
using Prism.Modularity;

namespace IXVEVO.Omen.AccessoryMouseSettingModuleV2
{
    public class AccessoryMouseSettingModuleV2 : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
