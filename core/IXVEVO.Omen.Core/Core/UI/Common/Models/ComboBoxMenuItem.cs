/*
 * Extends the notifying menu entry with what a combo box binds: its entry list, the style of its
 * item containers, the selected index and a command for selection changes.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using Prism.Commands;
using Prism.Mvvm;

namespace IXVEVO.Omen.Core.UI.Common.Models
{
    /// <summary>
    /// A combo box: its entries, the selected index and the command run when the selection changes.
    /// </summary>
    public class ComboBoxMenuItem : MenuItem
    {
        private Style _menuItemContainerStyle;
        private ObservableCollection<IMenuItem> _menuItemsSource;
        private int _menuSelectedIndex;
        private DelegateCommand<ComboBoxMenuItem> _menuSelectionChangedCommand;

        public Style MenuItemContainerStyle { get => _menuItemContainerStyle; set => SetProperty(ref _menuItemContainerStyle, value); }
        public ObservableCollection<IMenuItem> MenuItemsSource { get => _menuItemsSource; set => SetProperty(ref _menuItemsSource, value); }
        public int MenuSelectedIndex { get => _menuSelectedIndex; set => SetProperty(ref _menuSelectedIndex, value); }
        /// <summary>
        /// The command receives the item itself, so a handler reads MenuSelectedIndex from it;
        /// AnimationColorPickerViewModel forwards that index through its effect-change event.
        /// </summary>
        public DelegateCommand<ComboBoxMenuItem> MenuSelectionChangedCommand { get => _menuSelectionChangedCommand; set => SetProperty(ref _menuSelectionChangedCommand, value); }
    }
}
