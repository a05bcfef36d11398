using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using IXVEVO.Omen.Core.Analytics;
using IXVEVO.Omen.Core.UI.Common.Models;
using Prism.Mvvm;

namespace IXVEVO.Omen.Core.UI.Common.ViewModels
{
    public class KBLightingAniBaseViewModel : BindableBase
    {
        protected readonly IAnalyticsService _analyticsService;

        public KBLightingAniBaseViewModel(IAnalyticsService analyticsService)
        {
            _analyticsService = analyticsService;
        }

        protected virtual void EffectChange(ComboBoxMenuItem obj)
        {
        }

        protected virtual void SetCurrentEffect(int index)
        {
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

        protected virtual void UpdateCommonButtonEnable(bool enable)
        {
        }

        protected virtual void SchemeButtonClick(KeyboardLightingConsts.KbColorScheme obj)
        {
        }
    }
}
