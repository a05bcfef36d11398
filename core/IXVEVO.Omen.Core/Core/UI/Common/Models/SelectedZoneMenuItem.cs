using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using Prism.Commands;
using Prism.Mvvm;

namespace IXVEVO.Omen.Core.UI.Common.Models
{
    /// <summary>
    /// A lighting zone or key: its colour, the zone it belongs to (MenuTag) and its commands.
    /// </summary>
    public class SelectedZoneMenuItem : MenuItem
    {
        private SolidColorBrush _menuBackgroundBrush;

        public SolidColorBrush MenuBackgroundBrush
        {
            get { return _menuBackgroundBrush; }
            set { SetProperty(ref _menuBackgroundBrush, value); }
        }

        private DelegateCommand<MenuItem> _menuItemCommand;

        public DelegateCommand<MenuItem> MenuItemCommand
        {
            get { return _menuItemCommand; }
            set { SetProperty(ref _menuItemCommand, value); }
        }

        private DelegateCommand<object> _menuLightingCommand;

        public DelegateCommand<object> MenuLightingCommand
        {
            get { return _menuLightingCommand; }
            set { SetProperty(ref _menuLightingCommand, value); }
        }

        private int _menuTag;

        public int MenuTag
        {
            get { return _menuTag; }
            set { SetProperty(ref _menuTag, value); }
        }
    }
}
