// Stand-in for the hub's feature module IXVEVO.Omen.AccessoryMouseSettingModule.AccessoryMouseSettingModule (not in this repository): an empty Prism module.
using Prism.Ioc;
using Prism.Modularity;

namespace IXVEVO.Omen.AccessoryMouseSettingModule
{
    public class AccessoryMouseSettingModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
