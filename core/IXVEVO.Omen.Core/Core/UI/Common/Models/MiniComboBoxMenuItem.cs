/*
 * Adds a second style, width and item container style to the combo box entry for the mini view,
 * kept apart from the base entry's own so one entry can be drawn in both views.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using Prism.Commands;
using Prism.Mvvm;

namespace IXVEVO.Omen.Core.UI.Common.Models
{
    /// <summary>
    /// A combo box with a second style and width for the mini view.
    /// </summary>
    public class MiniComboBoxMenuItem : ComboBoxMenuItem
    {
        private Style _menu2ndStyle;
        private double _menu2ndWidth;
        private Style _menuItem2ndContainerStyle;

        public Style Menu2ndStyle { get => _menu2ndStyle; set => SetProperty(ref _menu2ndStyle, value); }
        public double Menu2ndWidth { get => _menu2ndWidth; set => SetProperty(ref _menu2ndWidth, value); }
        /// <summary>
        /// Styles the item containers of the combo box's list in the mini view.
        /// </summary>
        public Style MenuItem2ndContainerStyle { get => _menuItem2ndContainerStyle; set => SetProperty(ref _menuItem2ndContainerStyle, value); }
    }
}
