using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using Prism.Commands;
using Prism.Mvvm;

namespace IXVEVO.Omen.Core.UI.Common.Models
{
    /// <summary>
    /// A menu entry with a second group and style for the mini view.
    /// </summary>
    public class MiniMenuItem : MenuItem
    {
        private string _menu2ndGroupName;
        private Style _menu2ndStyle;

        public string Menu2ndGroupName { get => _menu2ndGroupName; set => SetProperty(ref _menu2ndGroupName, value); }
        public Style Menu2ndStyle { get => _menu2ndStyle; set => SetProperty(ref _menu2ndStyle, value); }
    }
}
