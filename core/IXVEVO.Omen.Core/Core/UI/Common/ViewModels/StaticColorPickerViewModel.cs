using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using IXVEVO.Omen.Core.Analytics;
using IXVEVO.Omen.Core.UI.Common.Models;
using Prism.Mvvm;

namespace IXVEVO.Omen.Core.UI.Common.ViewModels
{
    public class StaticColorPickerViewModel : BindableBase
    {
        public StaticColorPickerViewModel(string groupNamePrefix, Orientation orientation)
        {
        }
    }
}
