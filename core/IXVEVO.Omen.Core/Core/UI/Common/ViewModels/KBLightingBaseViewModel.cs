using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using IXVEVO.Omen.Core.Analytics;
using IXVEVO.Omen.Core.UI.Common.Models;
using Prism.Mvvm;

namespace IXVEVO.Omen.Core.UI.Common.ViewModels
{
    public class KBLightingBaseViewModel : BindableBase
    {
        protected readonly IAnalyticsService _analyticsService;

        public KBLightingBaseViewModel(IAnalyticsService analyticsService, Orientation orientation)
        {
            _analyticsService = analyticsService;
        }

        protected virtual void OnHueValueChanged(RoutedPropertyChangedEventArgs<double> obj)
        {
        }

        protected virtual void OnBrightValueChanged(RoutedPropertyChangedEventArgs<double> obj)
        {
        }

        protected virtual void ColorPickerSelChanged(KeyboardLightingConsts.ColorPicker obj)
        {
        }
    }
}
