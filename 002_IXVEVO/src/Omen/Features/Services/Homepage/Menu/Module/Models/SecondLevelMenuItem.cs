/*
 * A second-level menu entry that adds a loading-module flag, a menu type that notifies bindings
 * when it changes, and a command that takes the item itself.
 */
using Prism.Commands;
using IXVEVO.Omen.Core.UI.Common.Enums;
using IXVEVO.Omen.Core.UI.Common.Models;

namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Models
{
    public class SecondLevelMenuItem : MenuItem
    {
        public bool MenuRequestLoadingModule { get; set; }

        private MenuType _menuType;

        public MenuType MenuType
        {
            get => _menuType;
            set => SetProperty(ref _menuType, value);
        }

        public DelegateCommand<SecondLevelMenuItem> SecondLevelMenuCommand { get; set; }
    }
}
