// Stand-in for the hub's feature module IXVEVO.Omen.AccessoryKeyboardSettingModule.AccessoryKeyboardSettingModule (not in this repository): an empty Prism module.
using Prism.Ioc;
using Prism.Modularity;

namespace IXVEVO.Omen.AccessoryKeyboardSettingModule
{
    public class AccessoryKeyboardSettingModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
