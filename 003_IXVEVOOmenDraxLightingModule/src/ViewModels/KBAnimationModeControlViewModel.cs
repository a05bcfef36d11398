/*
 * Drives the keyboard lighting page for animated effects. It builds the page's menu items: the
 * effect dropdown, scheme, theme and direction buttons, four color slots, bass/treble selectors
 * and Apply, Discard and Reset buttons. It keeps the effect being edited in CurrentEffect and
 * previews edits on the keyboard through the lighting model. Applied settings live in
 * aniModeData.EffectList, keyed by zero-based effect index. SetCurrentEffect loads either that
 * saved entry or the matching DefaultEffectList entry, so aniModeData has to be loaded, through
 * RefreshLastSetting, before any effect is selected. The ChangingEffect flag stops previews and
 * the Reset-enable while an effect is being reloaded.
 */
using IXVEVO.Omen.Core.Analytics;
using IXVEVO.Omen.Core.Common.Events;
using IXVEVO.Omen.Core.Model.Device.Models;
using IXVEVO.Omen.Core.UI.Common.Converter;
using IXVEVO.Omen.Core.UI.Common.Enums;
using IXVEVO.Omen.Core.UI.Common.Events;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.Core.UI.Common.ViewModels;
using IXVEVO.Omen.DraxLightingModule.Enums;
using IXVEVO.Omen.DraxLightingModule.Events;
using IXVEVO.Omen.DraxLightingModule.Models;
using IXVEVO.Omen.DraxLightingModule.Properties;
using Prism;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System;

namespace IXVEVO.Omen.DraxLightingModule.ViewModels
{
    /// <summary>
    /// View model for the animation page; it also takes part in Prism region navigation
    /// (INavigationAware) and active-view tracking (IActiveAware).
    /// </summary>
    public class KBAnimationModeControlViewModel : KBLightingAniBaseViewModel, INavigationAware, IActiveAware
    {
        #region Data Member
        /// <summary>
        /// Assigned to BorderHeight in the constructor.
        /// </summary>
        private const double LabelSliderSpaceHeightAnimationMode = 3;
        /// <summary>
        /// Assigned to BorderWidth in the constructor.
        /// </summary>
        private const double HueBrightSpaceWidth = 48; // Include drop shadow space

        /// <summary>
        /// Lighting model this page reads the current keyboard mode and animation from, and sends
        /// previews, applied effects and mode changes to.
        /// </summary>
        protected IKBLightingDraxModel _lightingModel;
        /// <summary>
        /// Per-effect settings for this page: Effect is the applied one-based effect number,
        /// EffectList holds applied copies keyed by zero-based index, and DefaultEffectList
        /// supplies the fallback for each index.
        /// </summary>
        protected KBAnimationModeData aniModeData;
        /// <summary>
        /// Read only in EffectChange; while true, switching effects on the active page sends no
        /// preview to the keyboard.
        /// </summary>
        protected bool _notSetLightingToHW;
        /// <summary>
        /// True only while an effect is being reloaded (EffectChange, RestoreToLatestSetting);
        /// UpdateCommonButtonEnable then neither enables Reset nor previews.
        /// </summary>
        protected bool ChangingEffect;

        /// <summary>
        /// Used by OnWindowStateChange to check which view is active in the lighting region.
        /// </summary>
        private IRegionManager _regionManager;
        /// <summary>
        /// Backing field for IsActive, which Prism sets as the view becomes active or inactive.
        /// </summary>
        private bool _isActive;

        #region MenuCommand
        /// <summary>
        /// Every command below is created on the first read of its property and then reused, so the
        /// menu items built in the constructor share the same instances.
        /// </summary>
        private DelegateCommand<ComboBoxMenuItem> _comboBoxSelectedChangeCommand;
        private DelegateCommand<string> _schemeButtonClickCommand;
        private DelegateCommand<string> _themesMenuClickCommand;
        private DelegateCommand<string> _directionMenuClickCommand;
        private DelegateCommand<string> _aniAddDeleteColorCheckedCommand;
        private DelegateCommand<string> _aniAddColorClickCommand;
        private DelegateCommand<string> _aniDeleteColorClickCommand;
        private DelegateCommand<string> _colorPickerClickCommand;
        private DelegateCommand<string> _kBColorButtonClickCommand;
        private DelegateCommand<string> _animationApplyCommand;
        private DelegateCommand<string> _discardCommand;
        private DelegateCommand<string> _resetDefaultCommand;
        private DelegateCommand<object> _bassTrebleClickedCommand;

        /// <summary>
        /// Backing field for AudioModeVisible.
        /// </summary>
        private bool _audioModeVisble;
        #endregion

        #endregion

        #region UI Binding Property
        public event EventHandler IsActiveChanged;
        /// <summary>
        /// EffectChange previews a newly chosen effect on the keyboard only while this is true.
        /// </summary>
        public bool IsActive
        {
            get { return _isActive; }
            set
            {
                // Raises IsActiveChanged only on a real change, so setting the same value twice
                // notifies once.
                if (_isActive != value)
                {
                    _isActive = value;
                    IsActiveChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Bound to the effect dropdown's selection-changed command in GetEffectComboBox and
        /// handled by EffectChange.
        /// </summary>
        public DelegateCommand<ComboBoxMenuItem> ComboBoxSelectedChangeCommand
        {
            get
            {
                return _comboBoxSelectedChangeCommand ?? (_comboBoxSelectedChangeCommand =
                    new DelegateCommand<ComboBoxMenuItem>(EffectChange));
            }
        }
        /// <summary>
        /// Passes the scheme button's MenuData string on to the scheme click handler.
        /// </summary>
        public DelegateCommand<string> SchemeButtonClickCommand
        {
            get
            {
                return _schemeButtonClickCommand ?? (_schemeButtonClickCommand =
                    new DelegateCommand<string>(SchemeButtonClick));
            }
        }
        public DelegateCommand<string> ThemesMenuClickCommand
        {
            get
            {
                return _themesMenuClickCommand ?? (_themesMenuClickCommand =
                    new DelegateCommand<string>(ThemesButtonClick));
            }
        }
        public DelegateCommand<string> DirectionMenuClickCommand
        {
            get
            {
                return _directionMenuClickCommand ?? (_directionMenuClickCommand =
                    new DelegateCommand<string>(DirectionButtonClick));
            }
        }
        /// <summary>
        /// Fired when a color slot is selected; MenuData is the slot's one-based number as a
        /// string.
        /// </summary>
        public DelegateCommand<string> AniAddDeleteColorCheckedCommand
        {
            get
            {
                return _aniAddDeleteColorCheckedCommand ?? (_aniAddDeleteColorCheckedCommand =
                    new DelegateCommand<string>(OnAniAddDeleteBtnChecked));
            }
        }
        /// <summary>
        /// Appends a new color slot through ColorPickerEditColorChange.
        /// </summary>
        public DelegateCommand<string> AniAddColorClickCommand
        {
            get
            {
                return _aniAddColorClickCommand ?? (_aniAddColorClickCommand =
                    new DelegateCommand<string>(OnAniAddColorClick));
            }
        }
        /// <summary>
        /// Removes the color of the slot whose one-based number is passed.
        /// </summary>
        public DelegateCommand<string> AniDeleteColorClickCommand
        {
            get
            {
                return _aniDeleteColorClickCommand ?? (_aniDeleteColorClickCommand =
                    new DelegateCommand<string>(OnAniDeleteClick));
            }
        }
        /// <summary>
        /// Shared by the Basic and Advanced picker buttons, whose MenuData carries the picker name.
        /// </summary>
        public DelegateCommand<string> ColorPickerClickCommand
        {
            get
            {
                return _colorPickerClickCommand ?? (_colorPickerClickCommand =
                    new DelegateCommand<string>(ColorPickerSelChanged));
            }
        }
        /// <summary>
        /// Fired by the palette buttons with the color string from their MenuData.
        /// </summary>
        public DelegateCommand<string> KBColorButtonClickCommand
        {
            get
            {
                return _kBColorButtonClickCommand ?? (_kBColorButtonClickCommand =
                    new DelegateCommand<string>(KBColorButtonClick));
            }
        }
        public DelegateCommand<string> AnimationApplyCommand
        {
            get
            {
                return _animationApplyCommand ?? (_animationApplyCommand =
                    new DelegateCommand<string>(OnAnimationApply));
            }
        }
        public DelegateCommand<string> DiscardCommand
        {
            get
            {
                return _discardCommand ?? (_discardCommand =
                    new DelegateCommand<string>(OnDiscardClick));
            }
        }
        public DelegateCommand<string> ResetDefaultCommand
        {
            get
            {
                return _resetDefaultCommand ?? (_resetDefaultCommand =
                    new DelegateCommand<string>(OnResetDefaultClick));
            }
        }
        /// <summary>
        /// Receives the clicked bass or treble item as an object.
        /// </summary>
        public DelegateCommand<object> BassTrebleClickedCommand
        {
            get
            {
                return _bassTrebleClickedCommand ?? (_bassTrebleClickedCommand =
                    new DelegateCommand<object>(BassTrebleButtonClick));
            }
        }
        /// <summary>
        /// Shown only for the audio effect; SetCurrentEffect sets it false for every other effect.
        /// </summary>
        public bool AudioModeVisible
        {
            get => _audioModeVisble;
            set => SetProperty(ref _audioModeVisble, value);
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Runs only the base setup: no menus are built, the lighting model stays unset and no
        /// events are subscribed.
        /// </summary>
        public KBAnimationModeControlViewModel(IAnalyticsService analyticsService)
            : base(analyticsService)
        {
        }

        /// <summary>
        /// Builds every menu the page binds to and subscribes to module events; the command
        /// properties are read while the menus are built, so the menus hold the cached command
        /// instances.
        /// </summary>
        public KBAnimationModeControlViewModel(
            IAnalyticsService analyticsService,
            IKBLightingDraxModel lightingModel,
            IRegionManager regionManager
            )
            : base(analyticsService)
        {
            _lightingModel = lightingModel;
            _regionManager = regionManager;

            EffectMenuLabel = Properties.Resources.Text_Effect;
            // Must come before GetEffectGifList, which sizes the preview list from this dropdown's
            // item count.
            EffectComboBox = GetEffectComboBox();

            effectDescriptionList = GetEffectDescriptionList();
            // Nine dropdown entries give nine previews, pre_1 through pre_9.
            effectGifList = GetEffectGifList();

            SchemePickerVisible = true;
            ColorPickerMenuLabel = Properties.Resources.Text_Scheme;
            SchemeButtonCollection = GetSchemeButtonCollection();
            ThemeButtonCollection = GetThemeButtonCollection();

            SpeedMenuLabel = Properties.Resources.Text_Speed;
            SlowMenuLabel = Properties.Resources.Text_Slow;
            MediumMenuLabel = Properties.Resources.Text_Medium;
            FastMenuLabel = Properties.Resources.Text_Fast;

            SizeMenuLabel = Properties.Resources.Text_RippleTXT;
            SmallMenuLabel = Properties.Resources.Text_Small;
            BigMenuLabel = Properties.Resources.Text_Large;

            DirectionMenuLabel = Properties.Resources.Text_Direction;
            DirectionButtonCollection = GetDirectionButtonCollection();
            AddDelColorButtonCollection = GetAniAddDelColorButtonCollection();

            // Bass and treble selectors used only by the audio effect.
            SelectionButtonCollection = GetBassTrebleButtonCollection();

            // Both picker buttons share one group name, so they behave as one radio group.
            ColorPickerBasicBtn = GetColorPickerBasicBtn("DraxKbAniBasicAdv");
            ColorPickerAdvancedBtn = GetColorPickerAdvBtn("DraxKbAniBasicAdv");
            ColorButtonCollection = GetColorButtonCollection("DraxAniKBColorBtn");

            BorderHeight = LabelSliderSpaceHeightAnimationMode;
            BorderWidth = HueBrightSpaceWidth;
            HueSliderImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/kb-lighting-hue-gradient.png";
            BrightSliderImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/kb-lighting-gradient.png";

            LabelHue = Properties.Resources.Text_Hue;
            LabelBright = IXVEVO.Omen.Core.UI.Common.Properties.Resources.Text_Intensity;

            // Assigns the backing field directly; ApplyButton is read elsewhere in this class.
            _applyButton = GetApplyButton();
            DiscardButton = GetDiscardButton();
            ResetDefaultButton = GetResetDefaultButton();

            // Navigation to the animation view loads settings; window state changes pause or play
            // the preview.
            DraxLightingEvents<DraxSwitchViews>.Instance.Subscribe(OnLightingModuleNavigateChange);
            DraxLightingEvents<WindowState>.Instance.Subscribe(OnWindowStateChange);
        }
        #endregion

        #region UI event process
        /// <summary>
        /// Stores the loaded data and selects its applied effect in the dropdown, whose selection
        /// command is wired to EffectChange.
        /// </summary>
        protected void RefreshLastSetting(KBAnimationModeData modeData)
        {
            // Effect is one-based: Effect 4 gives index 3, the fourth dropdown entry (Ghosting);
            // Effect 0 or below leaves the dropdown as it is.
            aniModeData = modeData;

            //First initial
            int index = modeData.Effect - 1;
            if (index >= 0)
            {
                (EffectComboBox as ComboBoxMenuItem).MenuSelectedIndex = index;
            }
        }
        #region Animated Add Delete Color
        /// <summary>
        /// MenuData runs from "1" to "4", so subtracting one gives slot index 0 to 3.
        /// </summary>
        private void OnAniAddDeleteBtnChecked(string obj)
        {
            int i = int.Parse(obj.ToString());
            i--;
            ColorPickerEditColorChange(ChassisLightingConsts.PhaseButtonAction.selAction, i);
        }

        /// <summary>
        /// Same one-based to zero-based conversion as the checked handler, then deletes that slot's
        /// color.
        /// </summary>
        private void OnAniDeleteClick(string obj)
        {
            int i = int.Parse(obj.ToString());
            i--;
            ColorPickerEditColorChange(ChassisLightingConsts.PhaseButtonAction.delAction, i);
        }

        private void OnAniAddColorClick(string obj)
        {
            ColorPickerEditColorChange(ChassisLightingConsts.PhaseButtonAction.addAction);
        }

        /// <summary>
        /// Add appends the red brush from the application resources and selects the new last slot.
        /// Delete removes the color at index and selects the last remaining one: with three colors,
        /// deleting slot 1 leaves two and selects index 1. Both then call
        /// UpdateCommonButtonEnable(true), which enables Apply and Discard and previews the result.
        /// Select only updates the delete button, and index is used only by delete and select.
        /// </summary>
        private void ColorPickerEditColorChange(ChassisLightingConsts.PhaseButtonAction act, int index = -1)
        {
            switch (act)
            {
                case ChassisLightingConsts.PhaseButtonAction.addAction:
                    CurrentEffect.ColorArray.Add(Application.Current.Resources["OmenRed2019"] as SolidColorBrush);
                    UpdateSelectedEditColor(CurrentEffect.ColorArray.Count - 1);
                    UpdateCommonButtonEnable(true);
                    break;
                case ChassisLightingConsts.PhaseButtonAction.delAction:
                    CurrentEffect.ColorArray.RemoveAt(index);
                    UpdateSelectedEditColor(CurrentEffect.ColorArray.Count - 1);
                    UpdateCommonButtonEnable(true);
                    break;
                case ChassisLightingConsts.PhaseButtonAction.selAction:
                    // After the shared visibility update, Ghosting always hides the delete button
                    // of the selected slot.
                    UpdateDeleteBtnVisibility(AddDelColorButtonCollection[index] as KBLightingAniMenuItem, index);
                    if (CurrentEffect.Effect == (int)KeyboardAdvEffectIndex.Ghosting)
                        (AddDelColorButtonCollection[index] as KBLightingAniMenuItem).MenuDeleteBtnVisibility = false;
                    break;
                default:
                    break;
            }
        }

        #endregion
        /// <summary>
        /// The string comes from ColorPickerConsts.ColorList2019 through the button's MenuData; it
        /// is converted to a brush and passed to UpdateColors.
        /// </summary>
        private void KBColorButtonClick(string obj)
        {
            SolidColorBrush temp = (SolidColorBrush)KBAdvColorConverter.conv.ConvertFromString(obj);
            UpdateColors(temp);
        }

        /// <summary>
        /// Order matters: the edit buttons are disabled first, the edit is stored in aniModeData,
        /// and only then is the keyboard switched to animation mode and sent the effect.
        /// </summary>
        public void OnAnimationApply(string obj)
        {
            // Disabling never previews, so this call only turns off Apply and Discard.
            UpdateCommonButtonEnable(false);

            // An applied entry now exists for this effect, so Reset can restore its default.
            ResetDefaultButton.MenuEnabled = true;

            ApplyEffect();

            // Change lighting effect
            _lightingModel.SetMode(KeyboardMode.Animation);
            // apply effect have done in SetAnimationEffect
            _lightingModel.SetAnimationEffect(CurrentEffect, true);
            // Publishes a lighting-changed event for the app-rating conditions.
            AppRatingConditionMetEvent.Instance.Publish(AppRatingConditionType.LightingChanged);

            // Profile settings are saved for every device type except this one.
            if (DeviceModel.Instance.GetDevice() != DeviceEnums.DeviceType.HpSeleneApolloX)
            {
                ProfileSettingsSavedEvent.Instance.Publish();
            }
        }

        /// <summary>
        /// Copies the edited effect into EffectList under _currentEffectIndex and records its
        /// one-based number as the applied effect.
        /// </summary>
        protected void ApplyEffect()
        {
            aniModeData.Effect = CurrentEffect.Effect;
            // On the first apply of an effect a new object is stored, so the list never holds the
            // CurrentEffect reference itself.
            if (!aniModeData.EffectList.ContainsKey(_currentEffectIndex))
            {
                KBLightingAniEffectInfo dest = new KBLightingAniEffectInfo();
                CurrentEffect.CopyTo(dest);
                aniModeData.EffectList.Add(_currentEffectIndex, dest);
            }
            else
            {
                CurrentEffect.CopyTo(aniModeData.EffectList[_currentEffectIndex]);
            }
        }
        /// <summary>
        /// Reloads the current index with ChangingEffect set, so the reload neither previews nor
        /// enables Reset, and leaves Apply and Discard disabled. The effect is then sent to the
        /// keyboard unless Windows lighting control is enabled or the model is a light studio item.
        /// isDefault selects the overload that also passes true and isDefault.
        /// </summary>
        private void RestoreToLatestSetting(bool isDefault = false)
        {
            ChangingEffect = true;
            SetCurrentEffect(_currentEffectIndex);
            UpdateCommonButtonEnable(false);
            ChangingEffect = false;

            if (_lightingModel.IsWindowsLightingControlEnabled)
            {
                return;
            }

            if (_lightingModel.IsLightStudioItem)
            {
                //When script is running in Light studio, Change animation don't need to high light button
                return;
            }
            else
            {
                if (isDefault)
                {
                    _lightingModel.SetAnimationEffect(CurrentEffect, true, isDefault);
                }
                else
                {
                    _lightingModel.SetAnimationEffect(CurrentEffect);
                }
            }
        }

        /// <summary>
        /// Only publishes the animation mode; the handling of this event is outside this class.
        /// </summary>
        private void OnDiscardClick(string obj)
        {
            DraxLightingEvents<KeyboardMode>.Instance.Publish(KeyboardMode.Animation);
        }

        /// <summary>
        /// Removing the saved entry makes SetCurrentEffect fall back to DefaultEffectList and
        /// disable Reset. The default is then sent to the keyboard and the mode set to animation;
        /// SetMode runs even when RestoreToLatestSetting returned early.
        /// </summary>
        public void OnResetDefaultClick(string obj)
        {
            if (aniModeData.EffectList.ContainsKey(_currentEffectIndex))
            {
                aniModeData.EffectList.Remove(_currentEffectIndex);
            }
            RestoreToLatestSetting(true);

            _lightingModel.SetMode(KeyboardMode.Animation);

            if (DeviceModel.Instance.GetDevice() != DeviceEnums.DeviceType.HpSeleneApolloX)
            {
                ProfileSettingsSavedEvent.Instance.Publish();
            }
        }

        /// <summary>
        /// Reacts only to navigation to the animation view, and loads settings from the model only
        /// while DefaultEffectList is still null, so later visits keep the in-memory edits.
        /// </summary>
        protected virtual void OnLightingModuleNavigateChange(DraxSwitchViews switchViews)
        {
            if (switchViews == DraxSwitchViews.EFFECT_ANIMATION)
            {
                // Load local json setting
                if (aniModeData.DefaultEffectList == null)
                {
                    RefreshLastSetting(_lightingModel.InitializeEffect());
                }
            }
        }

        /// <summary>
        /// ChangingEffect wraps the base call so that the effect reload does not preview or enable
        /// Reset through UpdateCommonButtonEnable.
        /// </summary>
        protected override void EffectChange(ComboBoxMenuItem obj)
        {
            ChangingEffect = true;
            base.EffectChange(obj);
            ChangingEffect = false;

            // Nothing is previewed while another source controls the lighting. Otherwise the new
            // effect is sent when the keyboard is off and the main window has not finished
            // loading, or when this page is active and _notSetLightingToHW is false.
            if (!_lightingModel.IsLightingControlledByOther)
            {
                if (_lightingModel.KeyboardMode == KeyboardMode.Off && !(Application.Current.MainWindow.IsLoaded))
                {
                    _lightingModel.SetAnimationEffect(CurrentEffect);
                }
                else if (IsActive && !_notSetLightingToHW)
                {
                    _lightingModel.SetAnimationEffect(CurrentEffect);
                }
            }


            //Enable apply buttons while selected effect differeces current effect
            if (_lightingModel.KeyboardMode == KeyboardMode.Animation &&
                _lightingModel.AnimationMode == _currentEffectIndex + 1)
            {
                ApplyButton.MenuEnabled = false;
                DiscardButton.MenuEnabled = false;
            }
            else
            {
                ApplyButton.MenuEnabled = true;
                DiscardButton.MenuEnabled = true;
            }
        }

        /// <summary>
        /// Runs the base logic first; a negative index stops there, leaving the current effect and
        /// visibility as they were.
        /// </summary>
        protected override void SetCurrentEffect(int index)
        {
            base.SetCurrentEffect(index);

            if (index < 0)
            {
                return;
            }

            // A fresh object each time, so edits never change the stored saved or default entries.
            _currentEffect = new KBLightingAniEffectInfo();
            // Reset is enabled only when an applied entry exists for this index; otherwise the
            // default for the index is copied.
            if (aniModeData.EffectList.ContainsKey(index))
            {
                aniModeData.EffectList[index].CopyTo(_currentEffect);
                ResetDefaultButton.MenuEnabled = true;
            }
            else
            {
                aniModeData.DefaultEffectList[index].CopyTo(_currentEffect);
                ResetDefaultButton.MenuEnabled = false;
            }
            // Every section is reset to its base visibility here, and each case below turns on
            // only what its effect needs.
            ColorPickerVisible = Visibility.Visible;
            SchemePickerVisible = true;
            SchemeButtonsVisible = false;
            ThemeButtonsVisible = false;
            AddDelColorButtonsVisible = true;
            OtherSettingVisible = false;
            SizeSettingVisible = false;
            DirectionSettingVisible = false;
            AudioModeVisible = false;

            // Re-shows the add/delete button in every slot before Ghosting hides the unused ones.
            for(int i=0; i< AddDelColorButtonCollection.Count; i++)
            {
                (AddDelColorButtonCollection[i] as KBLightingAniMenuItem).MenuAniAddDelButtonVisibility = true;
            }

            switch (CurrentEffect.Effect)
            {
                //Audio Mode
                case (int)KeyboardAdvEffectIndex.AnimationAudioMode:
                    // ColorArray[0] and [1] become the bass and treble colors, so the audio effect
                    // needs at least as many colors as SelectionButtonCollection holds (two).
                    AddDelColorButtonsVisible = false;
                    AudioModeVisible = true;
                    for (int i = 0; i < SelectionButtonCollection.Count; i++)
                    {
                        KBLightingInfoValue item = SelectionButtonCollection[i];
                        SolidColorBrush SelectedColor = CurrentEffect.ColorArray[i];
                        item.curcolor.MenuBackgroundBrush = SelectedColor;
                    }
                    //Set on default selected, rerest selection to "Bass"
                    selectedZoneItem = SelectionButtonCollection[0].curcolor;
                    selectedZoneItem.MenuChecked = true;
                    selectedZoneItemIndex = 0;
                    UpdateColorPickerValue();

                    break;
                // Color Cycle
                case (int)KeyboardAdvEffectIndex.AnimationColorCycle:
                // Both effects use themes only: the theme matching CurrentEffect.Themes is
                // checked, the color picker is hidden and only speed is shown.
                case (int)KeyboardAdvEffectIndex.AnimationDirectRainbow:

                    foreach (IMenuItem star in ThemeButtonCollection)
                    {
                        // Stops at the first button whose MenuData equals the theme's enum name.
                        if (star.MenuData == CurrentEffect.Themes.ToString())
                        {
                            star.MenuChecked = true;
                            break;
                        }
                    }

                    ColorPickerVisible = Visibility.Hidden;

                    OtherSettingVisible = true;

                    Speed = CurrentEffect.Speed;
                    break;
                // Ghosting
                case (int)KeyboardAdvEffectIndex.Ghosting:
                    OtherSettingVisible = true;
                    DirectionSettingVisible = true;
                    AddDelColorButtonsVisible = true;

                    Speed = CurrentEffect.Speed;
                    Direction = CurrentEffect.Direction;

                    // Checks the direction button whose MenuData equals the direction's enum name.
                    foreach (IMenuItem directionItem in DirectionButtonCollection)
                    {
                        if (CurrentEffect.Direction.ToString() == directionItem.MenuData)
                        {
                            directionItem.MenuChecked = true;
                            break;
                        }
                    }

                    UpdateSelectedEditColor(0);

                    // Slots past the color count are hidden and disabled with no add/delete
                    // button: with two colors, slots 1 and 2 show and slots 3 and 4 are hidden.
                    // Every slot's delete button is hidden.
                    for (int i = 0; i < AddDelColorButtonCollection.Count; i++)
                    {
                        if (i >= CurrentEffect.ColorArray.Count)
                        {
                            (AddDelColorButtonCollection[i] as KBLightingAniMenuItem).MenuVisibility = false;
                            (AddDelColorButtonCollection[i] as KBLightingAniMenuItem).MenuEnabled = false;
                            (AddDelColorButtonCollection[i] as KBLightingAniMenuItem).MenuAniAddDelButtonVisibility = false;
                        }
                        else
                        {
                            (AddDelColorButtonCollection[i] as KBLightingAniMenuItem).MenuVisibility = true;
                            (AddDelColorButtonCollection[i] as KBLightingAniMenuItem).MenuEnabled = true;
                        }

                        (AddDelColorButtonCollection[i] as KBLightingAniMenuItem).MenuDeleteBtnVisibility = false;
                    }
                    break;
                // Scheme-based effects. The theme scheme shows the theme buttons in place of the
                // color slots.
                default:
                    SchemeButtonsVisible = true;
                    OtherSettingVisible = true;
                    AddDelColorButtonsVisible = true;

                    if (CurrentEffect.Scheme == KeyboardLightingConsts.KbColorScheme.theme)
                    {
                        ThemeButtonsVisible = true;
                        AddDelColorButtonsVisible = false;
                    }

                    // The enum value is used as an index: the scheme collection lists theme first
                    // and custom second, and the enum values must follow that order.
                    SchemeButtonCollection[(int)CurrentEffect.Scheme].MenuChecked = true;

                    // Galaxy theme is only offered for Wave
                    if (CurrentEffect.Effect == (int)KeyboardAdvEffectIndex.AnimationWave)
                    {
                        ThemeButtonCollection[0].MenuVisibility = true;
                    }
                    else
                    {
                        ThemeButtonCollection[0].MenuVisibility = false;
                    }

                    // Stops at the first theme button whose MenuData equals the current theme's
                    // name.
                    for (int i = 0; i < ThemeButtonCollection.Count; i++)
                    {
                        if (ThemeButtonCollection[i].MenuData == CurrentEffect.Themes.ToString())
                        {
                            ThemeButtonCollection[i].MenuChecked = true;
                            break;
                        }
                    }
                    // Selects the first color slot for editing.
                    UpdateSelectedEditColor(0);

                    Speed = CurrentEffect.Speed;
                    Size = CurrentEffect.Size;
                    Direction = CurrentEffect.Direction;

                    foreach (IMenuItem directionItem in DirectionButtonCollection)
                    {
                        if (CurrentEffect.Direction.ToString() == directionItem.MenuData)
                        {
                            directionItem.MenuChecked = true;
                            break;
                        }
                    }

                    // Size is shown only for Ripple and direction only for Wave; other scheme
                    // effects show speed alone.
                    if (CurrentEffect.Effect == (int)KeyboardAdvEffectIndex.AnimationRipple)
                    {
                        SizeSettingVisible = true;
                    }
                    else if (CurrentEffect.Effect == (int)KeyboardAdvEffectIndex.AnimationWave)
                    {
                        DirectionSettingVisible = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Finds the clicked item by reference among the selectors; if none matches,
        /// selectedZoneItemIndex keeps its old value. The picker is then synced to that item.
        /// </summary>
        private void BassTrebleButtonClick(object obj)
        {
            selectedZoneItem = obj as SelectedZoneMenuItem;

            for (int i = 0; i < SelectionButtonCollection.Count; i++)
            {
                if (SelectionButtonCollection[i].curcolor == selectedZoneItem)
                {
                    selectedZoneItemIndex = i;
                    break;
                }
            }

            UpdateColorPickerValue();
        }

        /// <summary>
        /// After the base handles the hue slider, its thumb color is written into the selected
        /// color.
        /// </summary>
        protected override void OnHueValueChanged(RoutedPropertyChangedEventArgs<double> obj)
        {
            base.OnHueValueChanged(obj);
            UpdateColors(HueThumbColor);
        }

        /// <summary>
        /// Same as the hue handler, using the brightness thumb color.
        /// </summary>
        protected override void OnBrightValueChanged(RoutedPropertyChangedEventArgs<double> obj)
        {
            base.OnBrightValueChanged(obj);
            UpdateColors(BrightThumbColor);
        }

        /// <summary>
        /// Syncs the picker values after the base switches between Basic and Advanced.
        /// </summary>
        protected override void ColorPickerSelChanged(KeyboardLightingConsts.ColorPicker obj)
        {
            base.ColorPickerSelChanged(obj);
            UpdateColorPickerValue();
        }

        /// <summary>
        /// Apply and Discard follow enable. Only a real edit (enable true and no effect switch in
        /// progress) enables Reset and previews CurrentEffect, and only when no other source
        /// controls the lighting. Disabling never previews.
        /// </summary>
        protected override void UpdateCommonButtonEnable(bool enable)
        {
            ApplyButton.MenuEnabled = enable;
            DiscardButton.MenuEnabled = enable;
            if (enable && !ChangingEffect)
            {
                ResetDefaultButton.MenuEnabled = true;
                if (!_lightingModel.IsLightingControlledByOther)
                {
                    _lightingModel.SetAnimationEffect(CurrentEffect);
                }
            }
        }
        #endregion

        #region Other event process
        /// <summary>
        /// Reacts only when the lighting region's first active view's string contains the page
        /// name.
        /// </summary>
        private void OnWindowStateChange(WindowState obj)
        {
            // With no active view the ?. chain yields null, null == false is false, and the method
            // goes on to update the preview.
            if (_regionManager.Regions["DraxKbLightingRegion"].ActiveViews.FirstOrDefault()?.ToString().Contains("KBAnimationModeControl") == false)
            {
                return;
            }
            // Minimized pauses the preview; any other window state plays it.
            if (obj == WindowState.Minimized)
            {
                PreviewGifPlayStatus = GifPlayStatus.Pause;
            }
            else
            {
                PreviewGifPlayStatus = GifPlayStatus.Play;
            }
        }
        #endregion

        #region Scheme event process
        /// <summary>
        /// After the base updates the scheme, the color slots are shown only when the theme buttons
        /// are hidden.
        /// </summary>
        protected override void SchemeButtonClick(KeyboardLightingConsts.KbColorScheme obj)
        {
            base.SchemeButtonClick(obj);

            if (ThemeButtonsVisible)
            {
                AddDelColorButtonsVisible = false;
            }
            else
            {
                AddDelColorButtonsVisible = true;
            }
        }
        #endregion

        #region Navigate event process
        /// <summary>
        /// Reads the boolean parameter RefreshToCurrentEdit from the navigation context. When
        /// false, the page selects the effect the keyboard runs (one-based AnimationMode minus one)
        /// and reloads it. When true, the current edit is sent again, unless another source
        /// controls the lighting.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            bool isCurrentEdit = (bool)navigationContext.Parameters["RefreshToCurrentEdit"];
            if (!isCurrentEdit)
            {
                (EffectComboBox as ComboBoxMenuItem).MenuSelectedIndex = _lightingModel.AnimationMode - 1;
                RestoreToLatestSetting();

                // Unless the keyboard already runs this animation, Apply and Discard stay enabled
                // after the reload. Only then do they keep the disabled state that
                // RestoreToLatestSetting set.
                if (_lightingModel.KeyboardMode != KeyboardMode.Animation)
                {
                    ApplyButton.MenuEnabled = true;
                    DiscardButton.MenuEnabled = true;
                }
            }
            else
            {
                if (!_lightingModel.IsLightingControlledByOther)
                {
                    _lightingModel.SetAnimationEffect(CurrentEffect);
                }
            }

            // The preview plays on every arrival, in both branches.
            PreviewGifPlayStatus = GifPlayStatus.Play;
        }

        /// <summary>
        /// Returning true makes Prism reuse this instance for every navigation to the view.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        /// <summary>
        /// Pauses the preview and publishes aniModeData so other listeners get the latest settings.
        /// </summary>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            PreviewGifPlayStatus = GifPlayStatus.Pause;
            KBLightingEvents<KBAnimationModeData>.Instance.Publish(aniModeData);
        }
        #endregion


        #region Init functions
        /// <summary>
        /// Item order defines the effect numbering: position i is effect i+1, previewed by
        /// pre_{i+1}.gif and described by entry i of GetEffectDescriptionList. The method is
        /// virtual, and GetEffectGifList follows its item count.
        /// </summary>
        protected virtual IMenuItem GetEffectComboBox()
        {
            ComboBoxMenuItem ret = new ComboBoxMenuItem()
            {
                MenuStyle = Application.Current.Resources["ComboBoxDropDownNoMarginWithCustomContainerStyle"] as Style,
                MenuItemContainerStyle = Application.Current.Resources["ComboBoxItemStyle3"] as Style,
                MenuSelectionChangedCommand = ComboBoxSelectedChangeCommand,
                MenuAutomationId = "LightingAnimationEffectDropdownlist",
                MenuItemsSource = new ObservableCollection<IMenuItem>
                {
                    new MenuItem() { MenuName = Properties.Resources.Text_ColorCycle, MenuAutomationId="LightingAnimationEffectDropdownlistColorcycle" },
                    new MenuItem() { MenuName = Properties.Resources.Text_Starlight, MenuAutomationId="LightingAnimationEffectDropdownlistStarlight" },
                    new MenuItem() { MenuName = Properties.Resources.Text_Breathing, MenuAutomationId="LightingAnimationEffectDropdownlistBreathing" },
                    new MenuItem() { MenuName = Properties.Resources.Text_Ghosting, MenuAutomationId="LightingAnimationEffectDropdownlistGhosting" },
                    new MenuItem() { MenuName = Properties.Resources.Text_Ripple, MenuAutomationId="LightingAnimationEffectDropdownlistRipple" },
                    new MenuItem() { MenuName = Properties.Resources.Text_Wave, MenuAutomationId="LightingAnimationEffectDropdownlistWave" },
                    new MenuItem() { MenuName = Properties.Resources.Text_OMENX, MenuAutomationId="LightingAnimationEffectDropdownlistOmenx" },
                    new MenuItem() { MenuName = Properties.Resources.Text_Raindrop, MenuAutomationId="LightingAnimationEffectDropdownlistRaindrop" },
                    new MenuItem() { MenuName = Properties.Resources.Text_Audio, MenuAutomationId="LightingAnimationEffectDropdownlistAudiopulse" },
                }
            };
            return ret;
        }

        /// <summary>
        /// Same order as the dropdown entries, one description per effect.
        /// </summary>
        protected virtual List<string> GetEffectDescriptionList()
        {
            List<string> descriptions = new List<string>()
            {
                //Color cycle
                Properties.Resources.Text_Key1,
                //Starlight
                Properties.Resources.Text_Key2,
                //Breathing
                Properties.Resources.Text_Key3,
                //Ghosting
                Properties.Resources.Text_Key4,
                //Ripple
                Properties.Resources.Text_Key5,
                //Wave
                Properties.Resources.Text_Key6,
                //OMENX
                Properties.Resources.Text_Key7,
                //Raindrop
                Properties.Resources.Text_Key8,
                //Audio
                Properties.Resources.Text_Key9,
            };
            return descriptions;
        }

        /// <summary>
        /// {0} is filled with the one-based effect number by GetEffectGifList.
        /// </summary>
        public virtual string PreviewGifPath => "pack://application:,,,/IXVEVO.Omen.DraxLightingModule;component/Assets/Starmade/pre_{0}.gif";
        /// <summary>
        /// Builds one preview per dropdown entry, numbered from 1 to the entry count.
        /// </summary>
        protected virtual List<ImageSource> GetEffectGifList()
        {
            int effectCount = (EffectComboBox as ComboBoxMenuItem).MenuItemsSource.Count;
            List<ImageSource> gifimg = new List<ImageSource>();
            for (int i = 1; i <= effectCount; i++)
            {
                BitmapImage b = new BitmapImage();
                b.BeginInit();
                b.UriSource = new Uri(string.Format(PreviewGifPath, i));
                // OnLoad decodes the whole image during EndInit, so the image is fully in memory
                // once it is built.
                b.CacheOption = BitmapCacheOption.OnLoad;
                b.EndInit();

                gifimg.Add(b);
            }
            return gifimg;
        }
        /// <summary>
        /// Theme then Custom: SetCurrentEffect indexes this collection by the scheme's enum value.
        /// MenuData holds the scheme's enum name.
        /// </summary>
        private ObservableCollection<IMenuItem> GetSchemeButtonCollection()
        {
            ObservableCollection<IMenuItem> ret = new ObservableCollection<IMenuItem>()
            {
               new KBLightingMenuItem()
                {
                    //Themes
                    MenuAutomationId = "LightingAnimationColorschemeThemesButton",
                    MenuName = Properties.Resources.Text_ThemesCapital,
                    MenuCommand = SchemeButtonClickCommand,
                    MenuData = KeyboardLightingConsts.KbColorScheme.theme.ToString(),
                    MenuStyle = Application.Current.Resources["ChassisLightingModeMenuButtonStyle"] as Style,
                    MenuChecked = false,
                    MenuGroupName = "DraxKbColorScheme"
                },
                new KBLightingMenuItem()
                {
                    //Custom
                    MenuAutomationId = "LightingAnimationColorschemeCustomButton",
                    MenuName = Properties.Resources.Text_CustomCapital,
                    MenuCommand = SchemeButtonClickCommand,
                    MenuData = KeyboardLightingConsts.KbColorScheme.custom.ToString(),
                    MenuStyle = Application.Current.Resources["ChassisLightingModeMenuButtonStyle"] as Style,
                    MenuChecked = false,
                    MenuGroupName = "DraxKbColorScheme"
                }
            };
            return ret;
        }

        /// <summary>
        /// Galaxy is first and hidden by default; SetCurrentEffect shows index 0 only for Wave.
        /// MenuData holds the theme name that SetCurrentEffect compares with CurrentEffect.Themes.
        /// </summary>
        private ObservableCollection<IMenuItem> GetThemeButtonCollection()
        {
            ObservableCollection<IMenuItem> ret = new ObservableCollection<IMenuItem>()
            {
                new KBLightingMenuItem()
                {
                    MenuName = Properties.Resources.Text_Galaxy,
                    MenuImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/kb-lighting-galaxy-gradient.png",
                    MenuCommand = ThemesMenuClickCommand,
                    MenuData = KeyboardLightingConsts.KbThemes.galaxy.ToString(),
                    MenuStyle = Application.Current.Resources["ShorterThemeMenuButtonStyle"] as Style,
                    MenuChecked = false,
                    MenuVisibility = false,
                    MenuGroupName = "DraxKbAniThemes"
                },
                new KBLightingMenuItem()
                {
                    MenuName = Properties.Resources.Text_Volcano,
                    MenuImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/kb-lighting-volcano-gradient.png",
                    MenuCommand = ThemesMenuClickCommand,
                    MenuData = KeyboardLightingConsts.KbThemes.volcano.ToString(),
                    MenuStyle = Application.Current.Resources["ShorterThemeMenuButtonStyle"] as Style,
                    MenuChecked = false,
                    MenuVisibility = true,
                    MenuGroupName = "DraxKbAniThemes"
                },
                new KBLightingMenuItem()
                {
                    MenuName = Properties.Resources.Text_Jungle,
                    MenuImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/kb-lighting-jungle-gradient.png",
                    MenuCommand = ThemesMenuClickCommand,
                    MenuData = KeyboardLightingConsts.KbThemes.jungle.ToString(),
                    MenuStyle = Application.Current.Resources["ShorterThemeMenuButtonStyle"] as Style,
                    MenuChecked = false,
                    MenuVisibility = true,
                    MenuGroupName = "DraxKbAniThemes"
                },
                new KBLightingMenuItem()
                {
                    MenuName = Properties.Resources.Text_Ocean,
                    MenuImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/kb-lighting-ocean-gradient.png",
                    MenuCommand = ThemesMenuClickCommand,
                    MenuData = KeyboardLightingConsts.KbThemes.ocean.ToString(),
                    MenuStyle = Application.Current.Resources["ShorterThemeMenuButtonStyle"] as Style,
                    MenuChecked = false,
                    MenuVisibility = true,
                    MenuGroupName = "DraxKbAniThemes"
                }
            };
            return ret;
        }

        /// <summary>
        /// Six direction buttons in one radio group; MenuData is the Directions enum name compared
        /// with CurrentEffect.Direction, and each image path combines the direction with a state
        /// (default, hover or active).
        /// </summary>
        public ObservableCollection<IMenuItem> GetDirectionButtonCollection()
        {
            ObservableCollection<IMenuItem> ret = new ObservableCollection<IMenuItem>()
            {
                new KBLightingMenuItem()
                {
                    //LeftRight
                    MenuImage = string.Format("/IXVEVO.Omen.Core.UI.Common;component/Assets/KBLightingDirection/{0}-{1}.png", "left", "default"),
                    MenuImageOver = string.Format("/IXVEVO.Omen.Core.UI.Common;component/Assets/KBLightingDirection/{0}-{1}.png", "left", "hover"),
                    MenuImagePressed = string.Format("/IXVEVO.Omen.Core.UI.Common;component/Assets/KBLightingDirection/{0}-{1}.png", "left", "active"),
                    MenuCommand = DirectionMenuClickCommand,
                    MenuData = KeyboardLightingConsts.Directions.left.ToString(),
                    MenuStyle = Application.Current.Resources["AniDirectionButtonStyle"] as Style,
                    MenuChecked = false,
                    MenuGroupName = "DraxKbAniDirection"
                },
                new KBLightingMenuItem()
                {
                    //RightLeft
                    MenuImage = string.Format("/IXVEVO.Omen.Core.UI.Common;component/Assets/KBLightingDirection/{0}-{1}.png", "right", "default"),
                    MenuImageOver = string.Format("/IXVEVO.Omen.Core.UI.Common;component/Assets/KBLightingDirection/{0}-{1}.png", "right", "hover"),
                    MenuImagePressed = string.Format("/IXVEVO.Omen.Core.UI.Common;component/Assets/KBLightingDirection/{0}-{1}.png", "right", "active"),
                    MenuCommand = DirectionMenuClickCommand,
                    MenuData = KeyboardLightingConsts.Directions.right.ToString(),
                    MenuStyle = Application.Current.Resources["AniDirectionButtonStyle"] as Style,
                    MenuChecked = false,
                    MenuGroupName = "DraxKbAniDirection"
                },
                new KBLightingMenuItem()
                {
                    //DownUp
                    MenuImage = string.Format("/IXVEVO.Omen.Core.UI.Common;component/Assets/KBLightingDirection/{0}-{1}.png", "up", "default"),
                    MenuImageOver = string.Format("/IXVEVO.Omen.Core.UI.Common;component/Assets/KBLightingDirection/{0}-{1}.png", "up", "hover"),
                    MenuImagePressed = string.Format("/IXVEVO.Omen.Core.UI.Common;component/Assets/KBLightingDirection/{0}-{1}.png", "up", "active"),
                    MenuCommand = DirectionMenuClickCommand,
                    MenuData = KeyboardLightingConsts.Directions.up.ToString(),
                    MenuStyle = Application.Current.Resources["AniDirectionButtonStyle"] as Style,
                    MenuChecked = false,
                    MenuGroupName = "DraxKbAniDirection"
                },
                new KBLightingMenuItem()
                {
                    //UpDown
                    MenuImage = string.Format("/IXVEVO.Omen.Core.UI.Common;component/Assets/KBLightingDirection/{0}-{1}.png", "down", "default"),
                    MenuImageOver = string.Format("/IXVEVO.Omen.Core.UI.Common;component/Assets/KBLightingDirection/{0}-{1}.png", "down", "hover"),
                    MenuImagePressed = string.Format("/IXVEVO.Omen.Core.UI.Common;component/Assets/KBLightingDirection/{0}-{1}.png", "down", "active"),
                    MenuCommand = DirectionMenuClickCommand,
                    MenuData = KeyboardLightingConsts.Directions.down.ToString(),
                    MenuStyle = Application.Current.Resources["AniDirectionButtonStyle"] as Style,
                    MenuChecked = false,
                    MenuGroupName = "DraxKbAniDirection"
                },
                new KBLightingMenuItem()
                {
                    //InWards
                    MenuImage = string.Format("/IXVEVO.Omen.Core.UI.Common;component/Assets/KBLightingDirection/{0}-{1}.png", "inwards", "default"),
                    MenuImageOver = string.Format("/IXVEVO.Omen.Core.UI.Common;component/Assets/KBLightingDirection/{0}-{1}.png", "inwards", "hover"),
                    MenuImagePressed = string.Format("/IXVEVO.Omen.Core.UI.Common;component/Assets/KBLightingDirection/{0}-{1}.png", "inwards", "active"),
                    MenuCommand = DirectionMenuClickCommand,
                    MenuData = KeyboardLightingConsts.Directions.inwards.ToString(),
                    MenuStyle = Application.Current.Resources["AniDirectionButtonStyle"] as Style,
                    MenuChecked = false,
                    MenuGroupName = "DraxKbAniDirection"
                },
                new KBLightingMenuItem()
                {
                    //OutWards
                    MenuImage = string.Format("/IXVEVO.Omen.Core.UI.Common;component/Assets/KBLightingDirection/{0}-{1}.png", "outwards", "default"),
                    MenuImageOver = string.Format("/IXVEVO.Omen.Core.UI.Common;component/Assets/KBLightingDirection/{0}-{1}.png", "outwards", "hover"),
                    MenuImagePressed = string.Format("/IXVEVO.Omen.Core.UI.Common;component/Assets/KBLightingDirection/{0}-{1}.png", "outwards", "active"),
                    MenuCommand = DirectionMenuClickCommand,
                    MenuData = KeyboardLightingConsts.Directions.outwards.ToString(),
                    MenuStyle = Application.Current.Resources["AniDirectionButtonStyle"] as Style,
                    MenuChecked = false,
                    MenuGroupName = "DraxKbAniDirection"
                }
            };
            return ret;
        }

        /// <summary>
        /// Four color slots; only the first is visible and all start disabled until
        /// SetCurrentEffect lays them out. MenuData is the one-based slot number the handlers parse
        /// back.
        /// </summary>
        public ObservableCollection<IMenuItem> GetAniAddDelColorButtonCollection()
        {
            ObservableCollection<IMenuItem> ret = new ObservableCollection<IMenuItem>();

            for (int i = 0; i < 4; ++i)
            {
                KBLightingAniMenuItem temp = new KBLightingAniMenuItem()
                {
                    MenuName = (i + 1).ToString(),
                    MenuCommand = AniAddDeleteColorCheckedCommand,
                    MenuAddCommand = AniAddColorClickCommand,
                    MenuDeleteCommand = AniDeleteColorClickCommand,
                    MenuData = (i + 1).ToString(),
                    MenuVisibility = i == 0 ? true : false,
                    MenuEnabled = false,
                    MenuGroupName = "DraxKbAniDelColor",
                    MenuImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/kb-lighting-delete-icon.png",
                    MenuImage2 = "/IXVEVO.Omen.Core.UI.Common;component/Assets/kb-lighting-add-color.png",
                    MenuAutomationId = "LightingAnimationColorschemeCustomAddButton"
                };
                ret.Add(temp);
            }
            return ret;
        }

        /// <summary>
        /// Basic starts checked; MenuData is the picker's enum name.
        /// </summary>
        private IMenuItem GetColorPickerBasicBtn(string groupName)
        {
            return new MenuItem()
            {
                //Basic
                MenuAutomationId = "LightingAnimationColorschemeCustomBasicButton",
                MenuName = Properties.Resources.Text_Basic,
                MenuCommand = ColorPickerClickCommand,
                MenuData = KeyboardLightingConsts.ColorPicker.picker1.ToString(),
                MenuChecked = true,
                MenuGroupName = groupName
            };
        }

        /// <summary>
        /// Advanced starts unchecked and shares the Basic button's group.
        /// </summary>
        private IMenuItem GetColorPickerAdvBtn(string groupName)
        {
            return new MenuItem()
            {
                //Advanced
                MenuAutomationId = "LightingAnimationColorschemeCustomAdvancedButton",
                MenuName = Properties.Resources.Text_Advanced,
                MenuCommand = ColorPickerClickCommand,
                MenuData = KeyboardLightingConsts.ColorPicker.picker2.ToString(),
                MenuChecked = false,
                MenuGroupName = groupName
            };
        }

        /// <summary>
        /// One palette button per color string; MenuData keeps the original string, which
        /// KBColorButtonClick converts again when clicked.
        /// </summary>
        private ObservableCollection<IMenuItem> GetColorButtonCollection(string groupName)
        {
            ObservableCollection<IMenuItem> ret = new ObservableCollection<IMenuItem>();
            foreach (string i in ColorPickerConsts.ColorList2019)
            {
                ret.Add(new ColorPickerMenuItem
                {
                    MenuColor = (SolidColorBrush)KBAdvColorConverter.conv.ConvertFromString(i),
                    MenuCommand = KBColorButtonClickCommand,
                    MenuData = i,
                    MenuStyle = Application.Current.Resources["BorderColorButtonStyle"] as Style,
                    MenuGroupName = groupName
                });
            }
            return ret;
        }

        /// <summary>
        /// Apply starts disabled and is enabled by edits or by an effect change.
        /// </summary>
        public KBLightingMenuItem GetApplyButton()
        {
            return new KBLightingMenuItem()
            {
                MenuName = Properties.Resources.Text_Apply,
                MenuStyle = Application.Current.Resources["StyleIntelOCButton"] as Style,
                MenuCommand = AnimationApplyCommand,
                MenuVisibility = true,
                MenuEnabled = false
            };
        }

        /// <summary>
        /// Starts disabled and follows Apply through UpdateCommonButtonEnable.
        /// </summary>
        public KBLightingMenuItem GetDiscardButton()
        {
            return new KBLightingMenuItem()
            {
                MenuCommand = DiscardCommand,
                MenuVisibility = true,
                MenuEnabled = false
            };
        }

        /// <summary>
        /// Starts disabled; SetCurrentEffect enables it only when an applied entry exists.
        /// </summary>
        public KBLightingMenuItem GetResetDefaultButton()
        {
            return new KBLightingMenuItem()
            {
                MenuCommand = ResetDefaultCommand,
                MenuVisibility = true,
                MenuEnabled = false
            };
        }

        /// <summary>
        /// Index 0 is bass and index 1 treble, matching the ColorArray positions used by the audio
        /// case in SetCurrentEffect; both share one radio group.
        /// </summary>
        public ObservableCollection<KBLightingInfoValue> GetBassTrebleButtonCollection()
        {
            ObservableCollection<KBLightingInfoValue> bassTrebleButtons = new ObservableCollection<KBLightingInfoValue>()
            {
                new KBLightingInfoValue()
                {
                    curcolor = new SelectedZoneMenuItem()
                    {
                        //Bass
                        MenuAutomationId = "LightingAnimationColorschemeBassButton",
                        MenuLightingCommand = BassTrebleClickedCommand,
                        MenuTag = 0,
                        MenuStyle = Application.Current.Resources["ToggleCurColor"] as Style,
                        MenuWidth = 130,
                        MenuName = Properties.Resources.Text_BassCapital,
                        MenuGroupName = "DraxKbBassTreble",
                        MenuChecked = false
                    }
                },
                new KBLightingInfoValue()
                {
                    curcolor = new SelectedZoneMenuItem()
                    {
                        //Treble
                        MenuAutomationId = "LightingAnimationColorschemeTrebleButton",
                        MenuLightingCommand = BassTrebleClickedCommand,
                        MenuTag = 0,
                        MenuStyle = Application.Current.Resources["ToggleCurColor"] as Style,
                        MenuWidth = 130,
                        MenuName = Properties.Resources.Text_TrebleCapital,
                        MenuGroupName = "DraxKbBassTreble",
                        MenuChecked = false
                    }
                }
            };
            return bassTrebleButtons;
        }
        #endregion
    }
}
