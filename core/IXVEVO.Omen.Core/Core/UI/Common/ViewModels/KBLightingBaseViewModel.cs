/*
 * Keeps the state of the colour picker shared by the lighting pages and converts between a colour
 * and its slider positions. Moving a slider runs a command that stores the new value and recolours
 * both thumbs through FromHsl at full saturation. UpdateColorPickerValue goes the other way,
 * reading a colour into hue and brightness values through KBAdvColorConverter. Nothing in this
 * class writes a slider colour to selectedZoneItem; the sliders here only recolour the thumbs.
 * ColorPickerSelChanged switches between the basic swatches and the sliders.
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
    /// The colour picker of the lighting pages: basic swatches, or hue and brightness sliders whose
    /// thumbs show the colour they give; <c>selectedZoneItem</c> is the zone or key being coloured.
    /// </summary>
    public class KBLightingBaseViewModel : BindableBase
    {
        protected readonly IAnalyticsService _analyticsService;

        /// <summary>
        /// Zone or key whose colour the picker shows. While it is null, the parameterless
        /// UpdateColorPickerValue does nothing.
        /// </summary>
        protected SelectedZoneMenuItem selectedZoneItem;

        public KBLightingBaseViewModel(IAnalyticsService analyticsService, Orientation orientation)
        {
            _analyticsService = analyticsService;
            Orientation = orientation;
            // Both commands are created once here. They take the slider change event arguments,
            // which carry the old and new values.
            HueValueChanged = new DelegateCommand<RoutedPropertyChangedEventArgs<double>>(OnHueValueChanged);
            BrightValueChanged = new DelegateCommand<RoutedPropertyChangedEventArgs<double>>(OnBrightValueChanged);
        }

        private Orientation _orientation;

        public Orientation Orientation
        {
            get { return _orientation; }
            set { SetProperty(ref _orientation, value); }
        }

        private ObservableCollection<IMenuItem> _colorButtonCollection;

        public ObservableCollection<IMenuItem> ColorButtonCollection
        {
            get { return _colorButtonCollection; }
            set { SetProperty(ref _colorButtonCollection, value); }
        }

        private ObservableCollection<IMenuItem> _commonButtonCollection;

        public ObservableCollection<IMenuItem> CommonButtonCollection
        {
            get { return _commonButtonCollection; }
            set { SetProperty(ref _commonButtonCollection, value); }
        }

        private IMenuItem _colorPickerBasicBtn;

        public IMenuItem ColorPickerBasicBtn
        {
            get { return _colorPickerBasicBtn; }
            set { SetProperty(ref _colorPickerBasicBtn, value); }
        }

        private IMenuItem _colorPickerAdvancedBtn;

        public IMenuItem ColorPickerAdvancedBtn
        {
            get { return _colorPickerAdvancedBtn; }
            set { SetProperty(ref _colorPickerAdvancedBtn, value); }
        }

        private string _colorPickerBasicColorLabel;

        public string ColorPickerBasicColorLabel
        {
            get { return _colorPickerBasicColorLabel; }
            set { SetProperty(ref _colorPickerBasicColorLabel, value); }
        }

        private string _labelHue;

        public string LabelHue
        {
            get { return _labelHue; }
            set { SetProperty(ref _labelHue, value); }
        }

        private string _labelBright;

        public string LabelBright
        {
            get { return _labelBright; }
            set { SetProperty(ref _labelBright, value); }
        }

        private string _hueSliderImage;

        public string HueSliderImage
        {
            get { return _hueSliderImage; }
            set { SetProperty(ref _hueSliderImage, value); }
        }

        private string _brightSliderImage;

        public string BrightSliderImage
        {
            get { return _brightSliderImage; }
            set { SetProperty(ref _brightSliderImage, value); }
        }

        private double _borderHeight;

        public double BorderHeight
        {
            get { return _borderHeight; }
            set { SetProperty(ref _borderHeight, value); }
        }

        private double _borderWidth;

        public double BorderWidth
        {
            get { return _borderWidth; }
            set { SetProperty(ref _borderWidth, value); }
        }

        private double _basicBorderHeight;

        public double BasicBorderHeight
        {
            get { return _basicBorderHeight; }
            set { SetProperty(ref _basicBorderHeight, value); }
        }

        /// <summary>
        /// The basic swatches are shown until ColorPickerSelChanged picks the advanced picker.
        /// </summary>
        private Visibility _visibilityBasic = Visibility.Visible;

        public Visibility VisibilityBasic
        {
            get { return _visibilityBasic; }
            set { SetProperty(ref _visibilityBasic, value); }
        }

        private double _hueValue;

        public double HueValue
        {
            get { return _hueValue; }
            set { SetProperty(ref _hueValue, value); }
        }

        /// <summary>
        /// Brightness starts at 50 so that, with hue 0, FromHsl gives pure red (255,0,0), matching
        /// the red the thumbs start with.
        /// </summary>
        private double _brightValue = 50;

        public double BrightValue
        {
            get { return _brightValue; }
            set { SetProperty(ref _brightValue, value); }
        }

        private SolidColorBrush _hueThumbColor = new SolidColorBrush(Colors.Red);

        public SolidColorBrush HueThumbColor
        {
            get { return _hueThumbColor; }
            set { SetProperty(ref _hueThumbColor, value); }
        }

        private SolidColorBrush _brightThumbColor = new SolidColorBrush(Colors.Red);

        public SolidColorBrush BrightThumbColor
        {
            get { return _brightThumbColor; }
            set { SetProperty(ref _brightThumbColor, value); }
        }

        private DelegateCommand<RoutedPropertyChangedEventArgs<double>> _hueValueChanged;

        public DelegateCommand<RoutedPropertyChangedEventArgs<double>> HueValueChanged
        {
            get { return _hueValueChanged; }
            set { SetProperty(ref _hueValueChanged, value); }
        }

        private DelegateCommand<RoutedPropertyChangedEventArgs<double>> _brightValueChanged;

        public DelegateCommand<RoutedPropertyChangedEventArgs<double>> BrightValueChanged
        {
            get { return _brightValueChanged; }
            set { SetProperty(ref _brightValueChanged, value); }
        }

        /// <summary>The hue slider moved: both thumbs show the new hue at the current brightness, the colour picked.</summary>
        protected virtual void OnHueValueChanged(RoutedPropertyChangedEventArgs<double> obj)
        {
            // HueValue's setter does not recompute the thumbs, so the handler calls
            // UpdateThumbColors after storing NewValue.
            HueValue = obj.NewValue;
            UpdateThumbColors();
        }

        /// <summary>The brightness slider moved: both thumbs show the hue at the new brightness.</summary>
        protected virtual void OnBrightValueChanged(RoutedPropertyChangedEventArgs<double> obj)
        {
            BrightValue = obj.NewValue;
            UpdateThumbColors();
        }

        /// <summary>The basic/advanced button's data names the picker to show.</summary>
        protected void ColorPickerSelChanged(string obj)
        {
            // Enum.Parse throws ArgumentException for data that is not a ColorPicker member name.
            ColorPickerSelChanged((KeyboardLightingConsts.ColorPicker)Enum.Parse(typeof(KeyboardLightingConsts.ColorPicker), obj));
        }

        protected virtual void ColorPickerSelChanged(KeyboardLightingConsts.ColorPicker obj)
        {
            // Any value other than Basic counts as advanced: the advanced button is ticked and the
            // swatches collapse. Missing buttons are skipped.
            bool basic = obj == KeyboardLightingConsts.ColorPicker.Basic;
            if (ColorPickerBasicBtn != null)
            {
                ColorPickerBasicBtn.MenuChecked = basic;
            }
            if (ColorPickerAdvancedBtn != null)
            {
                ColorPickerAdvancedBtn.MenuChecked = !basic;
            }
            VisibilityBasic = basic ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>Puts the sliders and thumbs on the colour of the selected zone.</summary>
        public void UpdateColorPickerValue()
        {
            if (selectedZoneItem?.MenuBackgroundBrush != null)
            {
                // A SolidColorBrush formats as #AARRGGBB text, which the string overload parses
                // back into a brush.
                UpdateColorPickerValue(selectedZoneItem.MenuBackgroundBrush.ToString());
            }
        }

        /// <summary>Puts the sliders and thumbs on a colour given as text.</summary>
        public void UpdateColorPickerValue(string color)
        {
            // The cast throws InvalidCastException if the conversion returns anything other than a
            // SolidColorBrush.
            var brush = (SolidColorBrush)KBAdvColorConverter.conv.ConvertFromString(color);
            Color rgb = brush.Color;
            // Only hue and brightness are derived, since the sliders cover just these two; the
            // colour's saturation is not kept.
            HueValue = KBAdvColorConverter.ConvertRGBtoHSL(rgb.R, rgb.G, rgb.B, SharedLightingConsts.HSL.Hue);
            BrightValue = KBAdvColorConverter.ConvertRGBtoHSL(rgb.R, rgb.G, rgb.B, SharedLightingConsts.HSL.Brightness);
            // The thumbs get the exact brush rather than FromHsl of the new values. That way they
            // show the real colour even when it is not fully saturated, which FromHsl cannot
            // produce.
            HueThumbColor = BrightThumbColor = brush;
        }

        private void UpdateThumbColors()
        {
            // Both thumbs share one new brush built from the current slider values.
            HueThumbColor = BrightThumbColor = new SolidColorBrush(FromHsl(HueValue, BrightValue));
        }

        /// <summary>The fully saturated colour of a hue (degrees) at a lightness (percent).</summary>
        protected static Color FromHsl(double hue, double lightness)
        {
            // Lightness is clamped to 0-100 and scaled to 0-1. Saturation is fixed at 1, so the
            // chroma c is 1 - |2l - 1|, largest at l = 0.5.
            double l = Math.Max(0, Math.Min(100, lightness)) / 100;
            double c = (1 - Math.Abs(2 * l - 1));
            // Hue wraps into [0,360) even when negative and becomes a sector value from 0 to just
            // under 6. Example: -30 gives 330, then h = 5.5, which takes the default branch.
            double h = ((hue % 360) + 360) % 360 / 60;
            double x = c * (1 - Math.Abs(h % 2 - 1));
            double r = 0, g = 0, b = 0;
            // Each integer sector places c and x on two channels, leaving the third at 0; sector 5
            // takes the default branch.
            switch ((int)h)
            {
                case 0: r = c; g = x; break;
                case 1: r = x; g = c; break;
                case 2: g = c; b = x; break;
                case 3: g = x; b = c; break;
                case 4: r = x; b = c; break;
                default: r = c; b = x; break;
            }
            // m lifts all channels to the requested lightness. Example: hue 120 and lightness 25
            // give c = 0.5, sector 2, x = 0 and m = 0, so green is 127.5, rounded to even as 128,
            // giving (0,128,0). Lightness 100 gives c = 0 and white.
            double m = l - c / 2;
            return Color.FromRgb((byte)Math.Round((r + m) * 255), (byte)Math.Round((g + m) * 255), (byte)Math.Round((b + m) * 255));
        }
    }
}
