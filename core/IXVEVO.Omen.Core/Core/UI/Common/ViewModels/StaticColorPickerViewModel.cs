/*
 * Holds the picker's chosen colour as a SolidColorBrush and reports the colours the user picks.
 * Swatch clicks and hue or brightness slider moves all end in ChangeColor, which sets
 * SelectedColor and raises ColorChangedEvent. UpdateColorPickerValue sets the colour and the
 * base's picker value from outside, and does not itself raise the event.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using IXVEVO.Omen.Core.Analytics;
using IXVEVO.Omen.Core.UI.Common.Converter;
using IXVEVO.Omen.Core.UI.Common.Models;
using Prism.Commands;
using Prism.Mvvm;

namespace IXVEVO.Omen.Core.UI.Common.ViewModels
{
    /// <summary>
    /// A colour picker on its own: a swatch or a slider move makes <see cref="SelectedColor"/> and is
    /// told through <see cref="ColorChangedEvent"/>.
    /// </summary>
    public class StaticColorPickerViewModel : KBLightingBaseViewModel
    {
        private SolidColorBrush _selectedColor;

        public StaticColorPickerViewModel(string groupNamePrefix, Orientation orientation)
            : base(null, orientation)
        {
            // Every swatch button shares this one command, whose string parameter
            // OnColorButtonClick parses as a colour.
            ColorButtonCollection = ColorPickerConsts.CreateColorButtons(groupNamePrefix, new DelegateCommand<string>(OnColorButtonClick));
        }

        public event Action<SolidColorBrush> ColorChangedEvent;

        public SolidColorBrush SelectedColor
        {
            get { return _selectedColor; }
            set { SetProperty(ref _selectedColor, value); }
        }

        public void UpdateColorPickerValue(SolidColorBrush brush)
        {
            SelectedColor = brush;
            // The base overload gets the brush's text form, such as "#FFFF0000" for opaque red; a
            // null brush throws here before that.
            UpdateColorPickerValue(brush.ToString());
        }

        protected override void OnHueValueChanged(RoutedPropertyChangedEventArgs<double> obj)
        {
            base.OnHueValueChanged(obj);
            // The base handler runs first, and HueThumbColor is then taken as the new colour.
            ChangeColor(HueThumbColor);
        }

        protected override void OnBrightValueChanged(RoutedPropertyChangedEventArgs<double> obj)
        {
            base.OnBrightValueChanged(obj);
            ChangeColor(BrightThumbColor);
        }

        private void OnColorButtonClick(string color)
        {
            // The converter's result is cast, so a result that is not a SolidColorBrush throws
            // InvalidCastException.
            var brush = (SolidColorBrush)KBAdvColorConverter.conv.ConvertFromString(color);
            UpdateColorPickerValue(brush);
            // UpdateColorPickerValue alone moves the picker without telling anyone; ChangeColor
            // then raises ColorChangedEvent for the click.
            ChangeColor(brush);
        }

        private void ChangeColor(SolidColorBrush brush)
        {
            SelectedColor = brush;
            ColorChangedEvent?.Invoke(brush);
        }
    }
}
