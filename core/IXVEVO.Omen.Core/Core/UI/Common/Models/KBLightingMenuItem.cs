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

        public double MenuHeight
        {
            get { return _menuHeight; }
            set { SetProperty(ref _menuHeight, value); }
        }

        private string _menuImageOver;

        public string MenuImageOver
        {
            get { return _menuImageOver; }
            set { SetProperty(ref _menuImageOver, value); }
        }

        private double _menuLeft;

        public double MenuLeft
        {
            get { return _menuLeft; }
            set { SetProperty(ref _menuLeft, value); }
        }

        private double _menuTop;

        public double MenuTop
        {
            get { return _menuTop; }
            set { SetProperty(ref _menuTop, value); }
        }
    }
}
