/*
 * Drives a light bar custom-lighting page with Static, Animation and Off modes. It keeps one
 * LightingData, rebuilds it from the static colour picker, the animation picker or the mode menu,
 * and publishes it through the DojoLightingDataEvent<LightingData> pub/sub event after each
 * change. Nine animation effects are held as a default list and a working list of
 * LightingAnimationData, ordered by effect number 4 to 12, and the effect combo box indexes that
 * order; _effectMappingTable translates between light bar modes and those numbers. Saved settings
 * arrive through OnNavigatedTo, either from Prism navigation or from the navigation-context event
 * subscribed in the constructor; they are cloned, the pickers are reset, and RefreshUIConfig
 * selects the matching mode, which publishes the result. A separate bool event changes only the
 * sync flag, which each rebuild carries forward.
 */
using IXVEVO.Omen.Core.Common.Events;
using IXVEVO.Omen.Core.Model.DataStructure.Enums;
using IXVEVO.Omen.Core.Model.DataStructure.Modules.DojoLighting.Enums;
using IXVEVO.Omen.Core.Model.DataStructure.Modules.DojoLighting.Structs;
using IXVEVO.Omen.Core.Model.DataStructure.Structs;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.Core.UI.Common.ViewModels;
using IXVEVO.Omen.DraxLightingModule.Models;
using IXVEVO.Omen.DraxLightingModule.Properties;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using MenuItem = IXVEVO.Omen.Core.UI.Common.Models.MenuItem;

namespace IXVEVO.Omen.DraxLightingModule.ViewModels
{
    /// <summary>
    /// Because IsNavigationTarget returns true, Prism reuses an existing instance of this view
    /// model when navigating to its view instead of creating a new one.
    /// </summary>
    public class DojoCustomColorPickerViewModel : BindableBase, INavigationAware
    {
        /// <summary>
        /// Starts at Static to match the Static menu item, which GetModeMenuCollection builds
        /// already checked; ModeMenuClick sets it from the clicked item's name.
        /// </summary>
        protected LightingMode _currentMode = LightingMode.Static;
        ObservableCollection<IMenuItem> _modeMenuCollection;
        DelegateCommand<string> _modeMenuClickCommand;

        /// <summary>
        /// Both picker fields are filled by the virtual InitializeColorPicker during construction.
        /// </summary>
        protected DojoStaticColorPickerViewModel _colorPickerVM;
        protected DojoAnimationColorPickerViewModel _aniColorPickerVM;
        public LightingMode CurrentMode 
        {             
            get { return _currentMode; }
            set { SetProperty(ref _currentMode, value); }
        }
        public ObservableCollection<IMenuItem> ModeMenuCollection
        {
            get { return _modeMenuCollection; }
            set { SetProperty(ref _modeMenuCollection, value); }
        }
        public DelegateCommand<string> ModeMenuClickCommand
        {
            get
            {
                // Created on first read and then reused. GetModeMenuCollection's reads create it,
                // so every menu item shares one command whose parameter is that item's MenuData, a
                // LightingMode name.
                return _modeMenuClickCommand ?? (_modeMenuClickCommand = new DelegateCommand<string>(ModeMenuClick));
            }
        }
        public DojoStaticColorPickerViewModel ColorPickerVM
        {
            get { return _colorPickerVM; }
            set { SetProperty(ref _colorPickerVM, value); }
        }
        public DojoAnimationColorPickerViewModel AniColorPickerVM
        {
            get { return _aniColorPickerVM; }
            set { SetProperty(ref _aniColorPickerVM, value); }
        }

        /// <summary>
        /// The single setting this view model publishes. It starts as an empty instance so reads of
        /// LightingSync work before any saved data arrives, and most handlers replace it whole
        /// rather than edit it.
        /// </summary>
        private LightingData _lightingData = new LightingData();
        /// <summary>
        /// Defaults for the nine effects in effect-number order 4 to 12, so an entry's index is its
        /// Effect minus 4. Nothing changes them after InitAnimationData; they are what every reset
        /// clones from.
        /// </summary>
        private List<LightingAnimationData> _defaultAnimationDatas = new List<LightingAnimationData>();
        /// <summary>
        /// Working entries that the pickers show and edit. A combo-box index selects an entry here,
        /// so this order must match the combo items.
        /// </summary>
        private List<LightingAnimationData> _lightingAnimationDatas = new List<LightingAnimationData>();
        /// <summary>
        /// Links each light bar effect mode to its effect number. Every value is unique, which the
        /// reverse lookups with Single in GetDojoLightBarData need. Example: EffectWave maps to 7,
        /// which is the working entry at index 3 and the fourth combo item.
        /// </summary>
        private Dictionary<LightBarLightingMode, int> _effectMappingTable = new Dictionary<LightBarLightingMode, int>()
        {
            { LightBarLightingMode.EffectColorCycle, 4 },
            { LightBarLightingMode.EffectStarlight, 5 },
            { LightBarLightingMode.EffectBreathing, 6 },
            { LightBarLightingMode.EffectWave, 7 },
            { LightBarLightingMode.EffectRaindrop, 8 },
            { LightBarLightingMode.EffectAudioPulse, 9 },
            { LightBarLightingMode.EffectConfetti, 10 },
            { LightBarLightingMode.EffectSun, 11 },
            { LightBarLightingMode.EffectSwipe, 12 },
        };
        /// <summary>
        /// Order matters here. The menu is built first, the animation lists are filled before the
        /// pickers are made, and the picker handlers are attached before the effect combo is set to
        /// index 0, so any handler that selection triggers finds the lists populated.
        /// </summary>
        public DojoCustomColorPickerViewModel()
        {
            ModeMenuCollection = GetModeMenuCollection();
            InitAnimationData();
            InitializeColorPicker();

            // Lets saved data also arrive as a published NavigationContext, taking the same path
            // as Prism's own OnNavigatedTo call.
            OmenPubSubEventBase<DojoLightingDataEvent<NavigationContext>, NavigationContext>.Instance.Subscribe(OnNavigatedTo);
            OmenPubSubEventBase<DojoLightingDataEvent<bool>, bool>.Instance.Subscribe(OnLightingSyncUpdate);
        }

        /// <summary>
        /// Only the flag changes here; nothing is published until the next publish from a picker, a
        /// slider release or the mode menu.
        /// </summary>
        private void OnLightingSyncUpdate(bool obj)
        {
            _lightingData.LightingSync = obj;
        }

        /// <summary>
        /// Builds the Static, Animation and Off items, each carrying its LightingMode name as
        /// MenuData for ModeMenuClick to parse. Style and icons come from application resources, so
        /// a running WPF Application holding those keys is required; FindResource throws when a key
        /// is missing. Each icon is stored as the string form of its ImageSource.
        /// </summary>
        protected ObservableCollection<IMenuItem> GetModeMenuCollection()
        {
            string menuGroupName = "DojoLightBarUILightingModeMenu";
            return new ObservableCollection<IMenuItem>()
            {
                new MenuItem(){MenuName = IXVEVO.Omen.Core.UI.Common.Properties.Resources.Text_Static1,MenuCommand = ModeMenuClickCommand, MenuData = LightingMode.Static.ToString(), MenuStyle = Application.Current.Resources["IconMenuStyle"] as Style, MenuGroupName = menuGroupName, MenuChecked = true,
                    MenuImage = ((ImageSource)Application.Current.FindResource("ChassisModeIcon_static_inactive")).ToString(),MenuImagePressed = ((ImageSource)Application.Current.FindResource("ChassisModeIcon_static_active")).ToString(), MenuEnabled = true, MenuVisibility = true, AutomationPropertyName = IXVEVO.Omen.Core.UI.Common.Properties.Resources.Text_Static1, MenuAutomationId = "LightingStaticButton" },
                new MenuItem(){MenuName = IXVEVO.Omen.Core.UI.Common.Properties.Resources.Text_Animation1, MenuCommand = ModeMenuClickCommand, MenuData = LightingMode.Animation.ToString(), MenuStyle = Application.Current.Resources["IconMenuStyle"] as Style, MenuGroupName = menuGroupName,
                    MenuImage = ((ImageSource)Application.Current.FindResource("ChassisModeIcon_animation_inactive")).ToString(),MenuImagePressed = ((ImageSource)Application.Current.FindResource("ChassisModeIcon_animation_active")).ToString(), MenuEnabled = true, MenuVisibility = true, AutomationPropertyName = IXVEVO.Omen.Core.UI.Common.Properties.Resources.Text_Animation1, MenuAutomationId = "LightingAnimationButton"},
                new MenuItem(){MenuName = IXVEVO.Omen.Core.UI.Common.Properties.Resources.Text_Off2, MenuCommand = ModeMenuClickCommand, MenuData = LightingMode.Off.ToString(), MenuStyle = Application.Current.Resources["IconMenuStyle"] as Style, MenuGroupName = menuGroupName,
                    MenuImage = ((ImageSource)Application.Current.FindResource("ChassisModeIcon_off_inactive")).ToString(),MenuImagePressed = ((ImageSource)Application.Current.FindResource("ChassisModeIcon_off_active")).ToString(), MenuEnabled = true, MenuVisibility = true, AutomationPropertyName = IXVEVO.Omen.Core.UI.Common.Properties.Resources.Text_Off2, MenuAutomationId = "LightingOffButton"},
            };
        }

        protected virtual void InitializeColorPicker()
        {
            // Both pickers receive SliderDragCompleted as a callback, which republishes the held
            // data.
            ColorPickerVM = new DojoStaticColorPickerViewModel(SliderDragCompleted, "DojoLightBarUIcustomStatic", Orientation.Horizontal);
            ColorPickerVM.BasicBorderHeight = 30;
            ColorPickerVM.ColorChangedEvent += ColorPickerVM_ColorChangedEvent;
                      
            AniColorPickerVM = new DojoAnimationColorPickerViewModel(SliderDragCompleted, "DojoLightBarUIcustomAnimation", Orientation.Vertical)
            {
                ColorPickerBasicColorLabel = null,
                BorderHeight = 13,
                BasicBorderHeight = 10
            };
            // Only Left and Right are offered as effect directions.
            AniColorPickerVM.CreateDirectionItems(new List<LedDirections>() { LedDirections.Left, LedDirections.Right });
            // Effects are listed in effect-number order 4 to 12, the same order as
            // InitAnimationData, so a combo index can serve as an index into
            // _lightingAnimationDatas. The keys are display names, so two names that resolve to
            // the same text would make this initializer throw ArgumentException.
            AniColorPickerVM.CreateEffectComboBoxItems(new Dictionary<string, string>()
            {
                {Resources.Text_ColorCycle,"LightingAnimationDropdownlistColorCycle" },
                {Resources.Text_Starlight,"LightingAnimationDropdownlistStarlight" },
                {Resources.Text_Breathing,"LightingAnimationDropdownlistBreathing" },
                {Resources.Text_Wave,"LightingAnimationDropdownlistWave" },
                {Resources.Text_Raindrop,"LightingAnimationDropdownlistRaindrop" },
                {Resources.Text_AudioPulse,"LightingAnimationDropdownlistAudioPulse" },
                {Resources.Text_Confetti,"LightingAnimationDropdownlistConfetti" },
                {Resources.Text_Sun,"LightingAnimationDropdownlistSun" },
                {Resources.Text_Swipe,"LightingAnimationDropdownlistSwipe" },
            });
            AniColorPickerVM.AniDataChangedEvent += ColorPickerVM_AniDataChangedEvent;
            AniColorPickerVM.AniSelectedEffectChangedEvent += ColorPickerVM_AniSelectedEffectChangedEvent;
            // Selects the first effect, Color Cycle (effect 4), after both handlers are attached.
            AniColorPickerVM.EffectComboBox.MenuSelectedIndex = 0;
        }

        /// <summary>
        /// Fills the defaults in effect order 4 to 12. Wave and Swipe start facing Right; Audio
        /// Pulse and Swipe start with the Faction theme and two colours, and the other effects
        /// start with one red custom colour. Every entry holds at least one colour, which the
        /// CustomColors[0] reads in GetDojoLightBarData need.
        /// </summary>
        private void InitAnimationData()
        {
            _defaultAnimationDatas.Add(new LightingAnimationData()
            {
                Effect = 4,
                Theme = CommonAnimationTheme.Custom,
                SchemeTheme = CommonAnimationTheme.Custom,
                Direction = LedDirections.Unknown,
                Brightness = 100,
                Speed = LedRunSpeed.Slow,
                CustomColors = new List<SolidColorBrush>(2) { Brushes.Red }
            });
            _defaultAnimationDatas.Add(new LightingAnimationData()
            {
                Effect = 5,
                Theme = CommonAnimationTheme.Custom,
                SchemeTheme = CommonAnimationTheme.Custom,
                Direction = LedDirections.Unknown,
                Brightness = 100,
                Speed = LedRunSpeed.Slow,
                CustomColors = new List<SolidColorBrush>(2) { Brushes.Red }
            });
            _defaultAnimationDatas.Add(new LightingAnimationData()
            {
                Effect = 6,
                Theme = CommonAnimationTheme.Custom,
                SchemeTheme = CommonAnimationTheme.Custom,
                Direction = LedDirections.Unknown,
                Speed = LedRunSpeed.Slow,
                Brightness = 100,
                CustomColors = new List<SolidColorBrush>(2) { Brushes.Red }
            });
            _defaultAnimationDatas.Add(new LightingAnimationData()
            {
                Effect = 7,
                Theme = CommonAnimationTheme.Fusion,
                SchemeTheme = CommonAnimationTheme.Fusion,
                Direction = LedDirections.Right,
                Speed = LedRunSpeed.Slow,
                Brightness = 100,
                CustomColors = new List<SolidColorBrush>(2) { Brushes.Red }
            });
            _defaultAnimationDatas.Add(new LightingAnimationData()
            {
                Effect = 8,
                Theme = CommonAnimationTheme.Custom,
                SchemeTheme = CommonAnimationTheme.Custom,
                Direction = LedDirections.Unknown,
                Speed = LedRunSpeed.Slow,
                Brightness = 100,
                CustomColors = new List<SolidColorBrush>(2) { Brushes.Red }
            });
            _defaultAnimationDatas.Add(new LightingAnimationData()
            {
                Effect = 9,
                AudioPulseMode = AudioPulse.AllZones,
                Direction = LedDirections.Unknown,
                Speed = LedRunSpeed.Slow,
                Brightness = 100,
                Theme = CommonAnimationTheme.Faction,
                SchemeTheme = CommonAnimationTheme.Faction,
                CustomColors = new List<SolidColorBrush>()
                {
                    (SolidColorBrush)(new BrushConverter()).ConvertFromString("#FF0F36FA"),
                    (SolidColorBrush)(new BrushConverter()).ConvertFromString("#FFFA0FE7"),
                }
            });
            _defaultAnimationDatas.Add(new LightingAnimationData()
            {
                Effect = 10,
                Theme = CommonAnimationTheme.Custom,
                SchemeTheme = CommonAnimationTheme.Custom,
                Direction = LedDirections.Unknown,
                Speed = LedRunSpeed.Slow,
                Brightness = 100,
                CustomColors = new List<SolidColorBrush>(2) { Brushes.Red }
            });
            _defaultAnimationDatas.Add(new LightingAnimationData()
            {
                Effect = 11,
                Theme = CommonAnimationTheme.Custom,
                SchemeTheme = CommonAnimationTheme.Custom,
                Direction = LedDirections.Unknown,
                Speed = LedRunSpeed.Slow,
                Brightness = 100,
                CustomColors = new List<SolidColorBrush>(2) { Brushes.Red }
            });
            _defaultAnimationDatas.Add(new LightingAnimationData()
            {
                Effect = 12,
                Theme = CommonAnimationTheme.Faction,
                SchemeTheme = CommonAnimationTheme.Faction,
                Direction = LedDirections.Right,
                Speed = LedRunSpeed.Slow,
                Brightness = 100,
                CustomColors = new List<SolidColorBrush>()
                {
                    (SolidColorBrush)(new BrushConverter()).ConvertFromString("#FFFF0000"),
                    (SolidColorBrush)(new BrushConverter()).ConvertFromString("#FF0000FF"),
                }
            });
            // The working list is built from the Clone result of each default. Edits through the
            // pickers therefore land on working entries, while _defaultAnimationDatas stays
            // available for resets.
            _lightingAnimationDatas = _defaultAnimationDatas.Select(i => (LightingAnimationData)i.Clone()).ToList();
        }

        protected virtual void ColorPickerVM_ColorChangedEvent(SolidColorBrush obj)
        {
            // Color.FromRgb sets alpha to 255, so any transparency from the picker is dropped.
            Color color = Color.FromRgb(obj.Color.R, obj.Color.G, obj.Color.B);
            // With sync on, the held data is published unchanged and the picked colour is not
            // stored. With sync off, the data becomes a fresh one-colour Dynamic setting.
            if (!_lightingData.LightingSync)
            {
                _lightingData = new LightingData() { LightingMode = LightBarLightingMode.Dynamic, Color = color, Broadcaster = Broadcaster.Internal, IsColorPickerData = true, LightingSync = false };
            }

            OmenPubSubEventBase<DojoLightingDataEvent<LightingData>, LightingData>.Instance.Publish(_lightingData);
        }

        protected virtual void ColorPickerVM_AniSelectedEffectChangedEvent(int idx)
        {
            // An index of -1, meaning no selection, is ignored because it cannot index the working
            // list.
            if (idx > -1)
            {
                // The combo index works as a list position because combo items and working entries
                // share the effect order; for example, index 2 is effect 6, Breathing.
                int effectID = _lightingAnimationDatas[idx].Effect;
                AniColorPickerVM.SwitchThemeButtonCollection(effectID);
                AniColorPickerVM.SetSelectedIndex(idx, _lightingAnimationDatas[idx]);
                // Publishing goes through the data-changed handler, so a newly selected effect is
                // sent the same way as an edit to its settings.
                ColorPickerVM_AniDataChangedEvent(_lightingAnimationDatas[idx]);
            }
        }
        protected virtual void ColorPickerVM_AniDataChangedEvent(LightingAnimationData animationData)
        {
            // Replaces the held data wholesale; GetDojoLightBarData carries the sync flag across.
            _lightingData = GetDojoLightBarData(animationData);

            OmenPubSubEventBase<DojoLightingDataEvent<LightingData>, LightingData>.Instance.Publish(_lightingData);
        }
        private void RefreshUIConfig(LightingData data)
        {
            // Resets every effect to its defaults and the static picker to red before applying the
            // saved setting. This keeps edits from an earlier visit from showing through for
            // effects the saved data does not cover. The saved setting reaches the pickers before
            // the mode switch, which publishes what they hold.
            _lightingAnimationDatas = _defaultAnimationDatas.Select(i => (LightingAnimationData)i.Clone()).ToList();
            AniColorPickerVM.SetSelectedIndex(0, _lightingAnimationDatas[0]);
            ColorPickerVM.UpdateColorPickerValue(new SolidColorBrush(Color.FromRgb(255, 0, 0)));
            // A mode outside the listed cases leaves the pickers reset and publishes nothing.
            switch (data.LightingMode)
            {
                case LightBarLightingMode.Dynamic:
                    // ModeMenuClick builds the static data from the picker's colour, so the saved
                    // colour goes to the picker first.
                    ColorPickerVM.UpdateColorPickerValue(new SolidColorBrush(data.Color));
                    // The item is checked here because ModeMenuClick, called directly, does not
                    // come from a menu click that would update the menu.
                    ModeMenuCollection.First(i => i.MenuData == LightingMode.Static.ToString()).MenuChecked = true;
                    ModeMenuClick(LightingMode.Static.ToString());
                    break;
                case LightBarLightingMode.Off:
                    ModeMenuCollection.First(i => i.MenuData == LightingMode.Off.ToString()).MenuChecked = true;
                    ModeMenuClick(LightingMode.Off.ToString());
                    break;
                case LightBarLightingMode.EffectColorCycle:
                case LightBarLightingMode.EffectStarlight:
                case LightBarLightingMode.EffectBreathing:
                case LightBarLightingMode.EffectWave:
                case LightBarLightingMode.EffectRaindrop:
                case LightBarLightingMode.EffectAudioPulse:
                case LightBarLightingMode.EffectConfetti:
                case LightBarLightingMode.EffectSun:
                case LightBarLightingMode.EffectSwipe:
                case LightBarLightingMode.Animation:
                    // The saved effect's settings are copied onto its working entry, and that
                    // effect is selected in the picker, before ModeMenuClick publishes it.
                    RefreshAnimationConfig(data);
                    ModeMenuCollection.First(i => i.MenuData == LightingMode.Animation.ToString()).MenuChecked = true;
                    ModeMenuClick(LightingMode.Animation.ToString());
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Copies saved light bar settings onto the working entry for the same effect and selects
        /// that effect in the animation picker. data.LightingMode must be one of the nine keys of
        /// _effectMappingTable, since the dictionary indexer throws KeyNotFoundException for any
        /// other mode.
        /// </summary>
        private void RefreshAnimationConfig(LightingData data)
        {
            // Single matches exactly one entry because each effect number appears once in the
            // working list.
            LightingAnimationData animationData = _lightingAnimationDatas.Single(i => i.Effect == _effectMappingTable[data.LightingMode]);
            switch ((LightBarAnimationEffect)_effectMappingTable[data.LightingMode])
            {
                // For these seven effects, every stored setting is copied, and each saved Color
                // value is wrapped in a new brush.
                case LightBarAnimationEffect.EffectColorCycle:
                case LightBarAnimationEffect.EffectStarlight:
                case LightBarAnimationEffect.EffectBreathing:
                case LightBarAnimationEffect.EffectWave:
                case LightBarAnimationEffect.EffectRaindrop:
                case LightBarAnimationEffect.EffectConfetti:
                case LightBarAnimationEffect.EffectSun:
                    {
                        animationData.Theme = data.Theme;
                        animationData.SchemeTheme = data.SchemeTheme;
                        animationData.Speed = data.Speed;
                        animationData.Direction = data.Direction;
                        animationData.Brightness = data.Brightness;
                        animationData.CustomColors = new List<SolidColorBrush>();
                        foreach (var color in data.CustomColors)
                        {
                            animationData.CustomColors.Add(new SolidColorBrush(color));
                        }
                    }
                    break;
                // Swipe keeps the theme, scheme theme and direction left by the reset; only speed,
                // brightness and colours come from the saved data.
                case LightBarAnimationEffect.EffectSwipe:
                    animationData.Speed = data.Speed;
                    animationData.Brightness = data.Brightness;
                    animationData.CustomColors = data?.CustomColors.ConvertAll(x => new SolidColorBrush(x));
                    // The assignment inside the lambda evaluates to false, so Any never stops
                    // early. It visits every item and leaves all add/delete colour buttons
                    // unchecked.
                    AniColorPickerVM.AddDelColorButtonCollectionV2.Any(x => x.MenuChecked = false);
                    break;
                // Audio pulse takes only its zone mode and colours from the saved data, and the
                // picker's zone selection is cleared with -1.
                case LightBarAnimationEffect.EffectAudioPulse:
                    animationData.AudioPulseMode = data.AudioPulse;
                    animationData.CustomColors = data?.CustomColors.ConvertAll(x => new SolidColorBrush(x));
                    AniColorPickerVM.SelectedZoneItemIndex = -1;
                    break;
                default:
                    break;
            }
            // Effect numbers start at 4 and combo indices at 0, so EffectSun, number 11, selects
            // index 7.
            int idx = _effectMappingTable[data.LightingMode] - 4;
            AniColorPickerVM.SetSelectedIndex(idx, animationData);
        }

        /// <summary>
        /// Turns one working animation entry into a LightingData to publish, keeping the current
        /// sync flag. The mode comes from a reverse lookup in _effectMappingTable, and Color takes
        /// the first custom colour, so an entry with an empty colour list throws
        /// ArgumentOutOfRangeException. An effect number outside the three case groups returns data
        /// with only the broadcaster, picker and sync fields set.
        /// </summary>
        private LightingData GetDojoLightBarData(LightingAnimationData animationData)
        {
            LightBarAnimationEffect effectID = (LightBarAnimationEffect)animationData.Effect;
            LightingData data = new LightingData() { Broadcaster = Broadcaster.Internal, IsColorPickerData = true, LightingSync = _lightingData.LightingSync };

            switch (effectID)
            {
                case LightBarAnimationEffect.EffectColorCycle:
                case LightBarAnimationEffect.EffectStarlight:
                case LightBarAnimationEffect.EffectBreathing:
                case LightBarAnimationEffect.EffectWave:
                case LightBarAnimationEffect.EffectRaindrop:
                case LightBarAnimationEffect.EffectConfetti:
                case LightBarAnimationEffect.EffectSun:
                    data.LightingMode = _effectMappingTable.Single(i => i.Value == animationData.Effect).Key;
                    data.Color = animationData.CustomColors[0].Color;
                    data.CustomColors = animationData?.CustomColors.ConvertAll(x => x.Color);
                    data.Brightness = animationData.Brightness;
                    data.Speed = animationData.Speed;
                    data.Theme = animationData.Theme;
                    data.SchemeTheme = animationData.SchemeTheme;
                    data.Direction = animationData.Direction;
                    break;
                // Swipe sends the same fields as the group above.
                case LightBarAnimationEffect.EffectSwipe:
                    data.LightingMode = _effectMappingTable.Single(i => i.Value == animationData.Effect).Key;
                    data.Color = animationData.CustomColors[0].Color;
                    data.Theme = animationData.Theme;
                    data.Speed = animationData.Speed;
                    data.Brightness = animationData.Brightness;
                    data.Direction = animationData.Direction;
                    data.SchemeTheme = animationData.SchemeTheme;
                    data.Brightness = animationData.Brightness;
                    data.CustomColors = animationData?.CustomColors.ConvertAll(x => x.Color);
                    break;
                // Audio pulse sends its zone mode, both themes and its colours, but not
                // brightness, speed or direction.
                case LightBarAnimationEffect.EffectAudioPulse:
                    data.LightingMode = _effectMappingTable.Single(i => i.Value == animationData.Effect).Key;
                    data.AudioPulse = animationData.AudioPulseMode;
                    data.Theme = animationData.Theme;
                    data.SchemeTheme = animationData.SchemeTheme;
                    data.Color = animationData.CustomColors[0].Color;
                    data.CustomColors = animationData?.CustomColors.ConvertAll(x => x.Color);
                    break;
                default:
                    break;
            }

            return data;
        }

        /// <summary>
        /// Parses the clicked item's LightingMode name, rebuilds the held data for that mode and
        /// publishes it; RefreshUIConfig also calls it directly. Enum.Parse throws
        /// ArgumentException for a name that is not a LightingMode member, but MenuData set by
        /// GetModeMenuCollection always parses.
        /// </summary>
        private void ModeMenuClick(string obj)
        {
            CurrentMode = (LightingMode)Enum.Parse(typeof(LightingMode), obj);
            switch (CurrentMode)
            {
                case LightingMode.Static:
                    // Static mode takes the colour currently held by the static picker and keeps
                    // the sync flag. The light bar's one-colour mode is Dynamic (its Static is a
                    // colour cycle).
                    _lightingData = new LightingData() { LightingMode = LightBarLightingMode.Dynamic, Color = ColorPickerVM.SelectedColor.Color, LightingSync = _lightingData.LightingSync, Broadcaster = Broadcaster.Internal, IsColorPickerData = true };
                    break;
                case LightingMode.Animation:
                    // Builds data from the entry under the current combo selection.
                    // RefreshAnimationConfig then writes that data back onto the entry and
                    // reselects it in the picker, so the picker and the published data agree.
                    _lightingData = GetDojoLightBarData(_lightingAnimationDatas[AniColorPickerVM.EffectComboBox.MenuSelectedIndex]);
                    RefreshAnimationConfig(_lightingData);
                    _lightingData.LightingMode = _lightingData.LightingMode;
                    _lightingData.Broadcaster = Broadcaster.Internal;
                    break;
                case LightingMode.Off:
                    // Off carries no colour or effect, only the sync flag.
                    _lightingData = new LightingData() { LightingMode = LightBarLightingMode.Off, Broadcaster = Broadcaster.Internal, LightingSync = _lightingData.LightingSync, IsColorPickerData = true };
                    break;

            }
            // Every mode reaches this line, so each call publishes exactly one update.
            OmenPubSubEventBase<DojoLightingDataEvent<LightingData>, LightingData>.Instance.Publish(_lightingData);
        }
        private void ReceivedLightingData(LightingData data)
        {
            // Works on the Clone result rather than the passed object. A null data makes the Clone
            // call throw NullReferenceException.
            _lightingData = data.Clone() as LightingData;
            RefreshUIConfig(_lightingData);
        }
        /// <summary>
        /// Republishes the held data without rebuilding it; the pickers call this when a slider
        /// drag ends.
        /// </summary>
        public void SliderDragCompleted()
        {
            OmenPubSubEventBase<DojoLightingDataEvent<LightingData>, LightingData>.Instance.Publish(_lightingData);
        }
        #region INavigationAware
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            OmenPubSubEventBase<DojoLightingDataEvent<LightingData>, LightingData>.Instance.Unsubscribe(ReceivedLightingData);
        }
        /// <summary>
        /// Shares its name with the LightingData type. In OnNavigatedTo, the indexer argument
        /// resolves to this string property, while the variable declaration uses the type.
        /// </summary>
        private string LightingData => "LightingData";
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Navigation must carry a LightingData under the key "LightingData". A missing or
            // differently typed value becomes null through as, and ReceivedLightingData then
            // throws.
            LightingData data = navigationContext.Parameters[LightingData] as LightingData;
            ReceivedLightingData(data);
        }
        #endregion
    }
}
