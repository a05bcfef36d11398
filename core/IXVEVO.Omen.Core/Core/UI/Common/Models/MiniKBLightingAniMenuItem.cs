using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using Prism.Commands;
using Prism.Mvvm;

namespace IXVEVO.Omen.Core.UI.Common.Models
{
    /// <summary>
    /// A colour stage with a second group for the mini view.
    /// </summary>
    public class MiniKBLightingAniMenuItem : KBLightingAniMenuItem
    {
        private string _menu2ndGroupName;

        public string Menu2ndGroupName { get => _menu2ndGroupName; set => SetProperty(ref _menu2ndGroupName, value); }
    }
}
