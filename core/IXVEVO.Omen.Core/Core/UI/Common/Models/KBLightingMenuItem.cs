/*
 * Adds the left, top, height and hover image of a key drawn on the keyboard picture to the
 * selectable zone entry; each setter goes through the base's SetProperty so bindings see the
 * change.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using Prism.Commands;
using Prism.Mvvm;

namespace IXVEVO.Omen.Core.UI.Common.Models
{
    /// <summary>
    /// A key of the keyboard picture, placed by its left, top, width and height.
    /// </summary>
    public class KBLightingMenuItem : SelectedZoneMenuItem
    {
        private double _menuHeight;
        private string _menuImageOver;
        private double _menuLeft;
        private double _menuTop;

        /// <summary>
        /// Left and top place the key within the picture's canvas, in the same units as its height.
        /// </summary>
        public double MenuHeight { get => _menuHeight; set => SetProperty(ref _menuHeight, value); }
        public string MenuImageOver { get => _menuImageOver; set => SetProperty(ref _menuImageOver, value); }
        public double MenuLeft { get => _menuLeft; set => SetProperty(ref _menuLeft, value); }
        public double MenuTop { get => _menuTop; set => SetProperty(ref _menuTop, value); }
    }
}
