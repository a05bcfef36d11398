/*
 * Drives the colour picker of an animation. The constructor builds the colour swatches and an
 * empty effect combo box, and CreateEffectComboBoxItems, CreateThemeItems and CreateDirectionItems
 * fill the buttons. SetSelectedIndex installs the LightingAnimationData object that the picker
 * then edits in place. Theme, direction, add and delete clicks change that object and raise
 * AniDataChangedEvent with it. Swatch clicks and slider moves raise ColorChangedEvent with the
 * colour alone. Picking an effect only raises AniSelectedEffectChangedEvent with its index; new
 * data appears only when SetSelectedIndex is called. Until then, the handlers that change data
 * leave it untouched.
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
using System.Linq;
using IXVEVO.Omen.Core.Model.DataStructure.Enums;
using IXVEVO.Omen.Core.Model.DataStructure.Structs;
using MenuItem = IXVEVO.Omen.Core.UI.Common.Models.MenuItem;

namespace IXVEVO.Omen.Core.UI.Common.ViewModels
{
    /// <summary>
    /// The colour picker of an animation: the effect combo box, the effect's themes, directions and
    /// colours. Changes to the shown animation (<see cref="CurrentAniData"/>) are told through
    /// <see cref="AniDataChangedEvent"/>, a new effect choice through
    /// <see cref="AniSelectedEffectChangedEvent"/>, a picked colour through <see cref="ColorChangedEvent"/>.
    /// </summary>
    public class AnimationColorPickerViewModel : KBLightingBaseViewModel
    {
        /// <summary>
        /// Prefix for the group names of theme and direction buttons, and it is also passed to the
        /// swatch builder.
        /// </summary>
        protected readonly string groupNamePrefix;
        protected int _brightness;
        protected int _saturationValue;
        protected bool _systemVitalsModeVisible;
        protected LightingAnimationData _currentAniData;

        public AnimationColorPickerViewModel(string groupNamePrefix, Orientation orientation)
            : base(null, orientation)
        {
            this.groupNamePrefix = groupNamePrefix;
            ColorButtonCollection = ColorPickerConsts.CreateColorButtons(groupNamePrefix, new DelegateCommand<string>(OnColorButtonClick));
            // The change command reads MenuSelectedIndex from the combo box item itself. The event
            // therefore reports the index the view has just bound, before any data for that effect
            // is loaded.
            EffectComboBox = new ComboBoxMenuItem
            {
                MenuItemsSource = new ObservableCollection<IMenuItem>(),
                MenuSelectionChangedCommand = new DelegateCommand<ComboBoxMenuItem>(item => AniSelectedEffectChangedEvent?.Invoke(item.MenuSelectedIndex))
            };
            AniAddColorClickCommand = new DelegateCommand<string>(OnAddColorClick);
            AniDeleteColorClickCommand = new DelegateCommand<string>(OnDeleteColorClick);
        }

        public event Action<SolidColorBrush> ColorChangedEvent;

        public event Action<LightingAnimationData> AniDataChangedEvent;

        public event Action<int> AniSelectedEffectChangedEvent;

        private ComboBoxMenuItem _effectComboBox;

        public ComboBoxMenuItem EffectComboBox
        {
            get { return _effectComboBox; }
            set { SetProperty(ref _effectComboBox, value); }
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

        private bool _addDelColorButtonsVisible;

        public bool AddDelColorButtonsVisible
        {
            get { return _addDelColorButtonsVisible; }
            set { SetProperty(ref _addDelColorButtonsVisible, value); }
        }

        private bool _audioModeVisble;

        public bool AudioModeVisble
        {
            get { return _audioModeVisble; }
            set { SetProperty(ref _audioModeVisble, value); }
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

        public DelegateCommand<string> AniAddColorClickCommand { get; }

        public DelegateCommand<string> AniDeleteColorClickCommand { get; }

        /// <summary>
        /// Copied from the data by SetSelectedIndex; setting it here does not write back into
        /// CurrentAniData.
        /// </summary>
        public virtual int Brightness
        {
            get { return _brightness; }
            set { SetProperty(ref _brightness, value); }
        }

        public virtual bool SystemVitalsModeVisible
        {
            get { return _systemVitalsModeVisible; }
            set { SetProperty(ref _systemVitalsModeVisible, value); }
        }

        /// <summary>
        /// The picker keeps the caller's instance rather than a copy. Every edit made here also
        /// changes the object the caller passed to SetSelectedIndex.
        /// </summary>
        public virtual LightingAnimationData CurrentAniData
        {
            get { return _currentAniData; }
            protected set { SetProperty(ref _currentAniData, value); }
        }

        /// <summary>
        /// Clears and refills the existing collection instead of replacing it, so a view bound to
        /// MenuItemsSource sees the change. Keys become display names and values become automation
        /// ids. The indices the change event reports follow the dictionary's enumeration order.
        /// </summary>
        public void CreateEffectComboBoxItems(Dictionary<string, string> effectNamesAndAutomationIds)
        {
            EffectComboBox.MenuItemsSource.Clear();
            foreach (var effect in effectNamesAndAutomationIds)
            {
                EffectComboBox.MenuItemsSource.Add(new MenuItem { MenuName = effect.Key, MenuAutomationId = effect.Value });
            }
        }

        /// <summary>
        /// Each theme's enum name serves as both label and MenuData, and OnThemeClick parses it
        /// back. A new collection replaces the old one, so no button is checked until
        /// SetSelectedIndex runs again.
        /// </summary>
        public void CreateThemeItems(List<CommonAnimationTheme> themeList, Style MenuStyle)
        {
            ThemeButtonCollection = CreateButtons(themeList.Select(theme => theme.ToString()), "Theme", MenuStyle, OnThemeClick);
        }

        /// <summary>
        /// Same pattern as the theme buttons, but with no style.
        /// </summary>
        public void CreateDirectionItems(List<LedDirections> directions)
        {
            DirectionButtonCollection = CreateButtons(directions.Select(direction => direction.ToString()), "Direction", null, OnDirectionClick);
        }

        /// <summary>Shows the effect at <paramref name="idx"/> with its data.</summary>
        public void SetSelectedIndex(int idx, LightingAnimationData data)
        {
            // The index is set before the data. Button checks then match on ToString: if
            // data.Theme prints as a given name, only the theme button whose MenuData equals that
            // name is checked. A set of buttons not yet created is skipped.
            EffectComboBox.MenuSelectedIndex = idx;
            CurrentAniData = data;
            Brightness = data.Brightness;
            CheckButtons(ThemeButtonCollection, data.Theme.ToString());
            CheckButtons(DirectionButtonCollection, data.Direction.ToString());
        }

        protected void SendColorDataChangedEvent(LightingAnimationData data)
        {
            // Sends the same CurrentAniData instance each time, not a copy, so a handler that
            // keeps it sees later edits.
            AniDataChangedEvent?.Invoke(data);
        }

        /// <summary>A picked colour becomes the animation's colour.</summary>
        protected virtual void CustomColor_ColorChangedEvent(SolidColorBrush obj)
        {
            if (CurrentAniData == null)
            {
                return;
            }
            // Replaces the whole colour list with a list of one colour. An animation with three
            // colours drops to one when a colour arrives this way.
            CurrentAniData.CustomColors = new List<SolidColorBrush> { obj };
            SendColorDataChangedEvent(CurrentAniData);
        }

        /// <summary>A colour stage may be deleted while the animation keeps more than one colour.</summary>
        protected void UpdateDeleteBtnVisibility(IMenuItem menuItem, int index)
        {
            if (menuItem is KBLightingAniMenuItem aniItem)
            {
                // Example: with colours [red, blue] the flag becomes true; once a delete leaves
                // [red], the next call sets it to false.
                aniItem.MenuDeleteBtnVisibility = CurrentAniData != null && CurrentAniData.CustomColors.Count > 1;
            }
        }

        protected override void OnHueValueChanged(RoutedPropertyChangedEventArgs<double> obj)
        {
            base.OnHueValueChanged(obj);
            // The event carries HueThumbColor as read after the base handler has run.
            ColorChangedEvent?.Invoke(HueThumbColor);
        }

        protected override void OnBrightValueChanged(RoutedPropertyChangedEventArgs<double> obj)
        {
            base.OnBrightValueChanged(obj);
            // Same order as the hue slider: the base handler runs first, then BrightThumbColor is
            // sent.
            ColorChangedEvent?.Invoke(BrightThumbColor);
        }

        private void OnColorButtonClick(string color)
        {
            // The swatch's colour string is converted to a brush first. The picker's sliders are
            // then moved to that colour, and ColorChangedEvent sends the brush.
            var brush = (SolidColorBrush)KBAdvColorConverter.conv.ConvertFromString(color);
            UpdateColorPickerValue(color);
            ColorChangedEvent?.Invoke(brush);
        }

        protected virtual void OnAddColorClick(string obj)
        {
            if (CurrentAniData == null)
            {
                return;
            }
            // Repeats the last colour, or red when the list is empty. Example: [red, blue] becomes
            // [red, blue, blue]. No upper limit is applied here.
            CurrentAniData.CustomColors.Add(CurrentAniData.CustomColors.LastOrDefault() ?? new SolidColorBrush(Colors.Red));
            SendColorDataChangedEvent(CurrentAniData);
        }

        /// <summary>The slot's data is the 1-based number of the colour it deletes.</summary>
        protected virtual void OnDeleteColorClick(string obj)
        {
            // The last remaining colour is kept, and numbers past the end are ignored. Example:
            // [red, green, blue] with "2" removes green and leaves [red, blue]; "4" changes
            // nothing.
            if (CurrentAniData == null || CurrentAniData.CustomColors.Count <= 1 || !int.TryParse(obj, out int slot) || slot > CurrentAniData.CustomColors.Count)
            {
                return;
            }
            CurrentAniData.CustomColors.RemoveAt(slot - 1);
            SendColorDataChangedEvent(CurrentAniData);
        }

        private void OnThemeClick(string theme)
        {
            CheckButtons(ThemeButtonCollection, theme);
            if (CurrentAniData != null)
            {
                // Enum.Parse throws on a name that is not a CommonAnimationTheme. These buttons
                // take their names from the enum's ToString, so they parse back. SchemeTheme is
                // set to the same theme.
                CurrentAniData.Theme = (CommonAnimationTheme)Enum.Parse(typeof(CommonAnimationTheme), theme);
                CurrentAniData.SchemeTheme = CurrentAniData.Theme;
                SendColorDataChangedEvent(CurrentAniData);
            }
        }

        private void OnDirectionClick(string direction)
        {
            CheckButtons(DirectionButtonCollection, direction);
            if (CurrentAniData != null)
            {
                // Parsed the same way as themes, against the names of LedDirections.
                CurrentAniData.Direction = (LedDirections)Enum.Parse(typeof(LedDirections), direction);
                SendColorDataChangedEvent(CurrentAniData);
            }
        }

        private ObservableCollection<IMenuItem> CreateButtons(IEnumerable<string> names, string group, Style style, Action<string> click)
        {
            // One command instance serves every button in the set; the string it receives tells
            // which button was clicked.
            var command = new DelegateCommand<string>(click);
            // Key-style items: the Dojo picker restyles its direction buttons with hover images.
            return new ObservableCollection<IMenuItem>(names.Select(name => (IMenuItem)new KBLightingMenuItem
            {
                MenuName = name,
                MenuData = name,
                MenuGroupName = groupNamePrefix + group,
                MenuStyle = style,
                MenuCommand = command
            }));
        }

        private static void CheckButtons(ObservableCollection<IMenuItem> buttons, string data)
        {
            if (buttons == null)
            {
                return;
            }
            foreach (var button in buttons)
            {
                // Checks exactly the buttons whose MenuData equals the value. With unique names
                // that is one button, and a value matching no button leaves all of them unchecked.
                button.MenuChecked = button.MenuData == data;
            }
        }
    }
}
