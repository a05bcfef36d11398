/*
 * Holds the state of a keyboard animation editor and turns each user edit into a change on the
 * current effect object. The button handlers parse the button's data text into an enum and tick
 * the matching button. Like the Speed, Size and Direction setters, they then write the value into
 * _currentEffect only when it differs, and enable Apply and Discard. The colour stages work in two
 * steps. UpdateSelectedEditColor or UpdateDeleteBtnVisibility first picks a stage and records
 * selectedZoneItem and its index. Only after that does UpdateColors know which entry of ColorArray
 * a picked colour replaces.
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
using IXVEVO.Omen.Core.UI.Common.Enums;

namespace IXVEVO.Omen.Core.UI.Common.ViewModels
{
    /// <summary>
    /// The keyboard animation page: the effect combo box with its description and preview, the colour
    /// scheme, theme, speed, size and direction of <see cref="CurrentEffect"/>, its colour stages and
    /// the Apply/Discard/Reset buttons. Every edit of the current effect goes through
    /// <see cref="UpdateCommonButtonEnable"/>.
    /// </summary>
    public class KBLightingAniBaseViewModel : KBLightingBaseViewModel
    {
        /// <summary>
        /// Effect that receives every edit. While it is null, the setters and handlers still update
        /// the page's own properties and button ticks, but nothing is written to an effect and
        /// Apply/Discard stay as they are.
        /// </summary>
        protected KBLightingAniEffectInfo _currentEffect;
        /// <summary>
        /// Last index passed to SetCurrentEffect, kept even when it is negative.
        /// </summary>
        protected int _currentEffectIndex;
        /// <summary>
        /// Position in _currentEffect.ColorArray that UpdateColors overwrites. It is set only by
        /// UpdateDeleteBtnVisibility and starts at 0.
        /// </summary>
        protected int selectedZoneItemIndex;
        /// <summary>
        /// Indexed in step with the effect combo box, so entry i describes effect i. Past the end
        /// of the list, SetCurrentEffect shows null instead.
        /// </summary>
        protected List<string> effectDescriptionList = new List<string>();
        /// <summary>
        /// Preview animation per effect index, read the same way as the description list.
        /// </summary>
        protected List<ImageSource> effectGifList = new List<ImageSource>();
        /// <summary>
        /// May stay null, in which case UpdateCommonButtonEnable skips it. It is exposed read-only
        /// through ApplyButton.
        /// </summary>
        protected KBLightingMenuItem _applyButton;
        /// <summary>
        /// Backing fields for Speed, Size and Direction. They can differ from _currentEffect's
        /// values, which the setters compare separately.
        /// </summary>
        private KeyboardLightingConsts.LedRunSpeed _speed;
        private int _size;
        private KeyboardLightingConsts.Directions _direction;

        /// <summary>
        /// Fixes the inherited colour picker to a horizontal layout. The base constructor also
        /// creates the hue and brightness slider commands.
        /// </summary>
        public KBLightingAniBaseViewModel(IAnalyticsService analyticsService)
            : base(analyticsService, Orientation.Horizontal)
        {
        }

        /// <summary>
        /// Display labels for the menus. Each setter raises change notification only when the text
        /// actually changes.
        /// </summary>
        private string _effectMenuLabel;

        public string EffectMenuLabel
        {
            get { return _effectMenuLabel; }
            set { SetProperty(ref _effectMenuLabel, value); }
        }

        private string _colorPickerMenuLabel;

        public string ColorPickerMenuLabel
        {
            get { return _colorPickerMenuLabel; }
            set { SetProperty(ref _colorPickerMenuLabel, value); }
        }

        private string _speedMenuLabel;

        public string SpeedMenuLabel
        {
            get { return _speedMenuLabel; }
            set { SetProperty(ref _speedMenuLabel, value); }
        }

        private string _slowMenuLabel;

        public string SlowMenuLabel
        {
            get { return _slowMenuLabel; }
            set { SetProperty(ref _slowMenuLabel, value); }
        }

        private string _mediumMenuLabel;

        public string MediumMenuLabel
        {
            get { return _mediumMenuLabel; }
            set { SetProperty(ref _mediumMenuLabel, value); }
        }

        private string _fastMenuLabel;

        public string FastMenuLabel
        {
            get { return _fastMenuLabel; }
            set { SetProperty(ref _fastMenuLabel, value); }
        }

        private string _sizeMenuLabel;

        public string SizeMenuLabel
        {
            get { return _sizeMenuLabel; }
            set { SetProperty(ref _sizeMenuLabel, value); }
        }

        private string _smallMenuLabel;

        public string SmallMenuLabel
        {
            get { return _smallMenuLabel; }
            set { SetProperty(ref _smallMenuLabel, value); }
        }

        private string _bigMenuLabel;

        public string BigMenuLabel
        {
            get { return _bigMenuLabel; }
            set { SetProperty(ref _bigMenuLabel, value); }
        }

        private string _directionMenuLabel;

        public string DirectionMenuLabel
        {
            get { return _directionMenuLabel; }
            set { SetProperty(ref _directionMenuLabel, value); }
        }

        private string _effectDescription;

        public string EffectDescription
        {
            get { return _effectDescription; }
            set { SetProperty(ref _effectDescription, value); }
        }

        private ImageSource _previewGif;

        public ImageSource PreviewGif
        {
            get { return _previewGif; }
            set { SetProperty(ref _previewGif, value); }
        }

        private IMenuItem _effectComboBox;

        public IMenuItem EffectComboBox
        {
            get { return _effectComboBox; }
            set { SetProperty(ref _effectComboBox, value); }
        }

        private ObservableCollection<IMenuItem> _schemeButtonCollection;

        public ObservableCollection<IMenuItem> SchemeButtonCollection
        {
            get { return _schemeButtonCollection; }
            set { SetProperty(ref _schemeButtonCollection, value); }
        }

        private ObservableCollection<IMenuItem> _themeButtonCollection;

        public ObservableCollection<IMenuItem> ThemeButtonCollection
        {
            get { return _themeButtonCollection; }
            set { SetProperty(ref _themeButtonCollection, value); }
        }

        private ObservableCollection<IMenuItem> _directionButtonCollection;

        public ObservableCollection<IMenuItem> DirectionButtonCollection
        {
            get { return _directionButtonCollection; }
            set { SetProperty(ref _directionButtonCollection, value); }
        }

        private ObservableCollection<IMenuItem> _addDelColorButtonCollection;

        public ObservableCollection<IMenuItem> AddDelColorButtonCollection
        {
            get { return _addDelColorButtonCollection; }
            set { SetProperty(ref _addDelColorButtonCollection, value); }
        }

        private ObservableCollection<KBLightingInfoValue> _selectionButtonCollection;

        public ObservableCollection<KBLightingInfoValue> SelectionButtonCollection
        {
            get { return _selectionButtonCollection; }
            set { SetProperty(ref _selectionButtonCollection, value); }
        }

        private bool _schemePickerVisible;

        public bool SchemePickerVisible
        {
            get { return _schemePickerVisible; }
            set { SetProperty(ref _schemePickerVisible, value); }
        }

        private bool _schemeButtonsVisible;

        public bool SchemeButtonsVisible
        {
            get { return _schemeButtonsVisible; }
            set { SetProperty(ref _schemeButtonsVisible, value); }
        }

        private bool _themeButtonsVisible;

        public bool ThemeButtonsVisible
        {
            get { return _themeButtonsVisible; }
            set { SetProperty(ref _themeButtonsVisible, value); }
        }

        private bool _addDelColorButtonsVisible;

        public bool AddDelColorButtonsVisible
        {
            get { return _addDelColorButtonsVisible; }
            set { SetProperty(ref _addDelColorButtonsVisible, value); }
        }

        private bool _otherSettingVisible;

        public bool OtherSettingVisible
        {
            get { return _otherSettingVisible; }
            set { SetProperty(ref _otherSettingVisible, value); }
        }

        private bool _sizeSettingVisible;

        public bool SizeSettingVisible
        {
            get { return _sizeSettingVisible; }
            set { SetProperty(ref _sizeSettingVisible, value); }
        }

        private bool _directionSettingVisible;

        public bool DirectionSettingVisible
        {
            get { return _directionSettingVisible; }
            set { SetProperty(ref _directionSettingVisible, value); }
        }

        private Visibility _colorPickerVisible;

        public Visibility ColorPickerVisible
        {
            get { return _colorPickerVisible; }
            set { SetProperty(ref _colorPickerVisible, value); }
        }

        private GifPlayStatus _previewGifPlayStatus;

        public GifPlayStatus PreviewGifPlayStatus
        {
            get { return _previewGifPlayStatus; }
            set { SetProperty(ref _previewGifPlayStatus, value); }
        }

        private KBLightingMenuItem _discardButton;

        public KBLightingMenuItem DiscardButton
        {
            get { return _discardButton; }
            set { SetProperty(ref _discardButton, value); }
        }

        private KBLightingMenuItem _resetDefaultButton;

        public KBLightingMenuItem ResetDefaultButton
        {
            get { return _resetDefaultButton; }
            set { SetProperty(ref _resetDefaultButton, value); }
        }

        /// <summary>
        /// Returns the field directly, so swapping _currentEffect raises no PropertyChanged for
        /// this property.
        /// </summary>
        public KBLightingAniEffectInfo CurrentEffect => _currentEffect;

        public KBLightingMenuItem ApplyButton => _applyButton;

        public KeyboardLightingConsts.LedRunSpeed Speed
        {
            get { return _speed; }
            set
            {
                SetProperty(ref _speed, value);
                // SetProperty and the effect update are separate checks. Even when _speed already
                // holds the value, a differing _currentEffect.Speed is still overwritten. Example:
                // the effect is at Fast and the user picks Slow, so the effect becomes Slow and
                // Apply/Discard enable. Picking Slow again writes nothing.
                if (_currentEffect != null && _currentEffect.Speed != value)
                {
                    _currentEffect.Speed = value;
                    UpdateCommonButtonEnable(true);
                }
            }
        }

        public int Size
        {
            get { return _size; }
            set
            {
                SetProperty(ref _size, value);
                // Same compare-then-write rule as Speed: only a value that differs from
                // _currentEffect.Size is written, and only then are the buttons enabled.
                if (_currentEffect != null && _currentEffect.Size != value)
                {
                    _currentEffect.Size = value;
                    UpdateCommonButtonEnable(true);
                }
            }
        }

        /// <summary>
        /// Also set by DirectionButtonClick, so button clicks share this compare-then-write path.
        /// </summary>
        public KeyboardLightingConsts.Directions Direction
        {
            get { return _direction; }
            set
            {
                SetProperty(ref _direction, value);
                if (_currentEffect != null && _currentEffect.Direction != value)
                {
                    _currentEffect.Direction = value;
                    UpdateCommonButtonEnable(true);
                }
            }
        }

        /// <summary>The effect combo box changed: the chosen effect becomes the current one.</summary>
        protected virtual void EffectChange(ComboBoxMenuItem obj)
        {
            // MenuSelectedIndex is passed on unchecked. A negative index reaches SetCurrentEffect,
            // which then only records it.
            SetCurrentEffect(obj.MenuSelectedIndex);
        }

        protected virtual void SetCurrentEffect(int index)
        {
            // Only the index, description and preview change here; this class does not replace
            // _currentEffect itself.
            _currentEffectIndex = index;
            // A negative index (no selection) leaves the shown description and preview as they
            // were.
            if (index >= 0)
            {
                // Example: with three descriptions, index 3 yields null rather than an
                // out-of-range exception.
                EffectDescription = index < effectDescriptionList.Count ? effectDescriptionList[index] : null;
                PreviewGif = index < effectGifList.Count ? effectGifList[index] : null;
            }
        }

        protected virtual void UpdateCommonButtonEnable(bool enable)
        {
            // Apply is reached through the field and Discard through its property, and either may
            // be null. ResetDefaultButton is not touched here.
            if (_applyButton != null)
            {
                _applyButton.MenuEnabled = enable;
            }
            if (DiscardButton != null)
            {
                DiscardButton.MenuEnabled = enable;
            }
        }

        protected void SchemeButtonClick(string obj)
        {
            // Enum.Parse is case-sensitive and throws ArgumentException for text that is not a
            // member name. Each scheme button's data must therefore be an exact KbColorScheme
            // name.
            SchemeButtonClick((KeyboardLightingConsts.KbColorScheme)Enum.Parse(typeof(KeyboardLightingConsts.KbColorScheme), obj));
        }

        /// <summary>A theme scheme shows the theme buttons; the others edit the colour stages.</summary>
        protected virtual void SchemeButtonClick(KeyboardLightingConsts.KbColorScheme obj)
        {
            // Set before the effect check, so the theme buttons show or hide even when no effect
            // is loaded.
            ThemeButtonsVisible = obj == KeyboardLightingConsts.KbColorScheme.theme;
            // Buttons are ticked by comparing their MenuData with the enum name; for example, the
            // theme scheme matches data "theme".
            CheckButton(SchemeButtonCollection, obj.ToString());
            if (_currentEffect != null && _currentEffect.Scheme != obj)
            {
                _currentEffect.Scheme = obj;
                UpdateCommonButtonEnable(true);
            }
        }

        protected void ThemesButtonClick(string obj)
        {
            // Parsing comes first, so unknown text throws before any button tick changes.
            var theme = (KeyboardLightingConsts.KbThemes)Enum.Parse(typeof(KeyboardLightingConsts.KbThemes), obj);
            CheckButton(ThemeButtonCollection, obj);
            if (_currentEffect != null && _currentEffect.Themes != theme)
            {
                _currentEffect.Themes = theme;
                UpdateCommonButtonEnable(true);
            }
        }

        protected void DirectionButtonClick(string obj)
        {
            // Here the ticks change before parsing. On unknown text no button matches, so all are
            // unticked, and Enum.Parse then throws.
            CheckButton(DirectionButtonCollection, obj);
            // Routed through the Direction property so that comparing, writing and enabling the
            // buttons stay in one place.
            Direction = (KeyboardLightingConsts.Directions)Enum.Parse(typeof(KeyboardLightingConsts.Directions), obj);
        }

        /// <summary>The colour picker gave a colour: it goes to the colour stage being edited.</summary>
        protected void UpdateColors(SolidColorBrush brush)
        {
            // The stage button is recoloured even when no effect is loaded or the index is outside
            // the colour list.
            if (selectedZoneItem != null)
            {
                selectedZoneItem.MenuBackgroundBrush = brush;
            }
            // The bounds check keeps an index at the spare slot from writing past ColorArray.
            // Example: with three colours and selectedZoneItemIndex 3, only the button is
            // recoloured, and the effect and the Apply/Discard state stay unchanged. Otherwise the
            // same brush instance ends up in both the button and the array.
            if (_currentEffect != null && selectedZoneItemIndex >= 0 && selectedZoneItemIndex < _currentEffect.ColorArray.Count)
            {
                _currentEffect.ColorArray[selectedZoneItemIndex] = brush;
                UpdateCommonButtonEnable(true);
            }
        }

        /// <summary>
        /// Shows one stage button per colour of the current effect and selects the stage at
        /// <paramref name="index"/> for editing.
        /// </summary>
        protected void UpdateSelectedEditColor(int index)
        {
            if (AddDelColorButtonCollection == null || _currentEffect == null)
            {
                return;
            }
            int count = _currentEffect.ColorArray.Count;
            for (int i = 0; i < AddDelColorButtonCollection.Count; i++)
            {
                // Entries of any other type are left untouched.
                var item = AddDelColorButtonCollection[i] as KBLightingAniMenuItem;
                if (item == null)
                {
                    continue;
                }
                // Buttons 0 to count-1 show the colours, button count is visible but disabled, and
                // later ones are hidden. Example: 3 colours and 6 buttons give buttons 0-2
                // coloured and enabled, button 3 shown but disabled, and buttons 4-5 hidden.
                item.MenuVisibility = i <= count;
                item.MenuEnabled = i < count;
                item.MenuChecked = i == index;
                // All delete buttons are hidden first; UpdateDeleteBtnVisibility below may show
                // one again for the selected stage.
                item.MenuDeleteBtnVisibility = false;
                if (i < count)
                {
                    item.MenuBackgroundBrush = _currentEffect.ColorArray[i];
                }
            }
            // An out-of-range index ticks no button and leaves selectedZoneItem and
            // selectedZoneItemIndex as they were. An index equal to the colour count still selects
            // that disabled slot, so later UpdateColors calls recolour only the button.
            if (index >= 0 && index < AddDelColorButtonCollection.Count)
            {
                UpdateDeleteBtnVisibility(AddDelColorButtonCollection[index] as KBLightingAniMenuItem, index);
            }
        }

        /// <summary>
        /// Selects the stage <paramref name="item"/> at <paramref name="index"/> for editing, with the
        /// picker on its colour; the selected stage may be deleted while the effect keeps more than one
        /// colour.
        /// </summary>
        protected void UpdateDeleteBtnVisibility(KBLightingAniMenuItem item, int index)
        {
            if (item == null || _currentEffect == null)
            {
                return;
            }
            // selectedZoneItem must be assigned before UpdateColorPickerValue, which reads its
            // MenuBackgroundBrush to position the sliders.
            selectedZoneItemIndex = index;
            selectedZoneItem = item;
            UpdateColorPickerValue();
            // AddDelColorButtonCollection is not null-checked here, and a foreach over null throws
            // NullReferenceException. Callers other than UpdateSelectedEditColor must have it set.
            foreach (var other in AddDelColorButtonCollection)
            {
                if (other is KBLightingAniMenuItem aniItem)
                {
                    aniItem.MenuDeleteBtnVisibility = false;
                }
            }
            // A single-colour effect gets no delete button, so its last remaining colour is not
            // offered for deletion here.
            item.MenuDeleteBtnVisibility = _currentEffect.ColorArray.Count > 1;
        }

        private static void CheckButton(ObservableCollection<IMenuItem> buttons, string data)
        {
            if (buttons == null)
            {
                return;
            }
            // A null collection is ignored. Each button is ticked only when its MenuData matches
            // data and unticked otherwise, so several buttons sharing the same data would all be
            // ticked.
            foreach (var button in buttons)
            {
                button.MenuChecked = button.MenuData == data;
            }
        }
    }
}
