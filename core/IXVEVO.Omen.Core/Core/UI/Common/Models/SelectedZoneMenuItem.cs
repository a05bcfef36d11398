/*
 * Extends the notifying menu entry with a background brush, a zone number and two commands, for
 * one key or lighting zone. KBLightingAniMenuItem builds on it for animation colour stages.
 */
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
        private DelegateCommand<MenuItem> _menuItemCommand;
        private DelegateCommand<object> _menuLightingCommand;
        private int _menuTag;

        public SolidColorBrush MenuBackgroundBrush { get => _menuBackgroundBrush; set => SetProperty(ref _menuBackgroundBrush, value); }
        /// <summary>
        /// Takes a MenuItem as its parameter, unlike the string parameter of the base MenuCommand.
        /// </summary>
        public DelegateCommand<MenuItem> MenuItemCommand { get => _menuItemCommand; set => SetProperty(ref _menuItemCommand, value); }
        public DelegateCommand<object> MenuLightingCommand { get => _menuLightingCommand; set => SetProperty(ref _menuLightingCommand, value); }
        public int MenuTag { get => _menuTag; set => SetProperty(ref _menuTag, value); }
    }
}
