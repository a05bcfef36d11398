/*
 * Adds a brush to the notifying menu entry, so a colour swatch can bind the colour it shows and
 * update when it changes.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using Prism.Commands;
using Prism.Mvvm;

namespace IXVEVO.Omen.Core.UI.Common.Models
{
    /// <summary>
    /// A colour swatch of a picker.
    /// </summary>
    public class ColorPickerMenuItem : MenuItem
    {
        private SolidColorBrush _menuColor;

        public SolidColorBrush MenuColor { get => _menuColor; set => SetProperty(ref _menuColor, value); }
    }
}
