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

        public Style MenuItemContainerStyle
        {
            get { return _menuItemContainerStyle; }
            set { SetProperty(ref _menuItemContainerStyle, value); }
        }

        private ObservableCollection<IMenuItem> _menuItemsSource;

        public ObservableCollection<IMenuItem> MenuItemsSource
        {
            get { return _menuItemsSource; }
            set { SetProperty(ref _menuItemsSource, value); }
        }

        private int _menuSelectedIndex;

        public int MenuSelectedIndex
        {
            get { return _menuSelectedIndex; }
            set { SetProperty(ref _menuSelectedIndex, value); }
        }

        private DelegateCommand<ComboBoxMenuItem> _menuSelectionChangedCommand;

        public DelegateCommand<ComboBoxMenuItem> MenuSelectionChangedCommand
        {
            get { return _menuSelectionChangedCommand; }
            set { SetProperty(ref _menuSelectionChangedCommand, value); }
        }
    }
}
