/*
 * Drives a four-zone light-bar settings page and its on-screen preview. It loads stored lighting
 * data from a model and keeps one LightingData per LightBarLightingMode. Changes go to the model
 * through SetLightBarLighting and across the app through pub-sub events. Mode changes flow from a
 * menu command, through a published mode event, back into PresetChanged, while edits from other
 * views arrive through ReceivedLightingData; both paths then restart the preview and write to the
 * model. With sync on, the preview follows the keyboard's last reported per-key static or
 * animation data, converted into light-bar terms, instead of the page's own settings. The preview
 * animates four zone brushes and a gradient overlay with WPF animations, paced by one static
 * DispatcherTimer whose Tick handlers are swapped per mode, so StopPreview runs before any new
 * effect starts.
 */
using IXVEVO.Omen.Core.Common.Events;
using IXVEVO.Omen.Core.Common.Extensions;
using IXVEVO.Omen.Core.Model.DataStructure.Modules.DojoLighting.Enums;
using IXVEVO.Omen.Core.Model.DataStructure.Modules.DojoLighting.Structs;
using IXVEVO.Omen.Core.UI.Common.Events;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.Core.UI.Common.ViewModels;
using IXVEVO.Omen.DraxLightingModule.Enums;
using IXVEVO.Omen.DraxLightingModule.Events;
using IXVEVO.Omen.DraxLightingModule.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Application = System.Windows.Application;
using Color = System.Windows.Media.Color;

namespace IXVEVO.Omen.DraxLightingModule.ViewModels
{
    public class DojoLightBarUIViewModel : Prism.Mvvm.BindableBase, Prism.Regions.INavigationAware, Prism.IActiveAware
    {
        /// <summary>
        /// Source and sink for stored light-bar data: GetLightBarLightingData reads the
        /// "DojoLighting" entry on construction and navigation, and SetLightBarLighting receives
        /// the current mode's entry after every mode, data or sync change.
        /// </summary>
        protected IDojoLightingControlModel _model;
        protected Prism.Regions.IRegionManager _regionManager;

        private bool _isUpdating = false;

        protected LightingTypeButtonViewModel _lightingTypeDataContext;

        /// <summary>
        /// Key into _lightingDataDictionary for the entry that previews and model writes use;
        /// ModeMenuClick, PresetChanged, ReceivedLightingData and OnNavigatedTo all set it.
        /// </summary>
        protected LightBarLightingMode _currentMode = LightBarLightingMode.Static;

        private bool _modeButtonVisible = false;
        private ObservableCollection<IMenuItem> _modeMenuCollection = null;
        private Prism.Commands.DelegateCommand<string> _modeMenuClickCommand = null;
        private bool _brightnessChangeEnable = false;
        private bool _isActive;
        private Prism.Commands.DelegateCommand<string> _resetToDefaultCommand;
        private OmenLightStudioDataContext _lightStudioDataContext = null;
        /// <summary>
        /// Latest per-key keyboard static and animation data received over pub-sub;
        /// GetKeyboardLightingData reads them when sync is on, and until the first event arrives
        /// they hold the field type's default value.
        /// </summary>
        private KBStaticModeData _perKeyStaticModeData;
        private KBAnimationModeData _perKeyAnimationModeData;
        /// <summary>
        /// Static, so one timer is shared by every instance of this view model; its Tick handlers
        /// decide which effect advances, and StopPreview detaches them before a new effect attaches
        /// its own.
        /// </summary>
        private static readonly DispatcherTimer _previewTimer = new DispatcherTimer();
        /// <summary>
        /// Four zone brushes bound by the view, starting red, green, blue and cyan until a preview
        /// replaces them; effects assign new brush instances on each step and animate those.
        /// </summary>
        private SolidColorBrush _ledColor = new SolidColorBrush(Color.FromRgb(255, 0, 0));
        private SolidColorBrush _ledColor2 = new SolidColorBrush(Color.FromRgb(0, 255, 0));
        private SolidColorBrush _ledColor3 = new SolidColorBrush(Color.FromRgb(0, 0, 255));
        private SolidColorBrush _ledColor4 = new SolidColorBrush(Color.FromRgb(0, 255, 255));
        /// <summary>
        /// Overlay gradient across the whole bar, drawn by the wave, audio pulse and confetti
        /// effects; the static and off paths set it to a fully transparent two-stop brush.
        /// </summary>
        private LinearGradientBrush _ledColor5;
        /// <summary>
        /// Settings of the effect now previewed; timer callbacks read its Speed, Direction and
        /// Theme on every tick, so StartPreview sets it before running the first callback.
        /// </summary>
        private LightingData _lightingData;
        /// <summary>
        /// Colours the current effect steps through, chosen by StartPreview from the theme table or
        /// the custom colour list; for any other theme it keeps the previous effect's list.
        /// </summary>
        private List<Color> _effectColors;
        private ColorAnimation _colorAnimation;
        /// <summary>
        /// Zone picked on the previous random step of the starlight and raindrop effects, so the
        /// next step picks a different one; it starts at 0 and nothing resets it, so the first
        /// random step after construction never lights zone 0.
        /// </summary>
        private int _preRndIndex;
        /// <summary>
        /// Position in _effectColors, or in _waveColors for waves, shared by all effects;
        /// StopPreview resets it to 0 so each effect starts from its first colour.
        /// </summary>
        private int _colorIndex;
        private DoubleAnimation _doubleAnimation;
        /// <summary>
        /// Stop index, 0 to 3, that the single-stop wave highlights; it moves one stop each time
        /// _colorIndex wraps to 0.
        /// </summary>
        private int _wavePosition;        

        /// <summary>
        /// One entry per mode, so each mode keeps its own last settings while the user switches
        /// between modes; a lookup with a mode missing from this table throws KeyNotFoundException.
        /// </summary>
        protected Dictionary<LightBarLightingMode, LightingData> _lightingDataDictionary = new Dictionary<LightBarLightingMode, LightingData>()
        {
            {LightBarLightingMode.Static, new LightingData()},
            {LightBarLightingMode.StarLight, new LightingData()},
            {LightBarLightingMode.Battlefield, new LightingData()},
            {LightBarLightingMode.Breathing, new LightingData()},
            {LightBarLightingMode.Windmill, new LightingData() },
            {LightBarLightingMode.Wave, new LightingData()},
            {LightBarLightingMode.HPAnimation, new LightingData()},
            {LightBarLightingMode.Raindrop, new LightingData()},
            {LightBarLightingMode.Confetti, new LightingData()},
            {LightBarLightingMode.Dynamic, new LightingData()},
            {LightBarLightingMode.Off, new LightingData()},
        };

        public string ModeLabel => IXVEVO.Omen.Core.UI.Common.Properties.Resources.Text_Mode;

        public LightingTypeButtonViewModel LightingTypeDataContext
        {
            get { return _lightingTypeDataContext; }
            set
            {
                SetProperty(ref _lightingTypeDataContext, value);
            }
        }

        private Visibility _colorPickerCoverVisibility = Visibility.Collapsed;
        public Visibility ColorPickerCoverVisibility
        {
            get
            {
                return _colorPickerCoverVisibility;
            }
            set
            {
                SetProperty(ref _colorPickerCoverVisibility, value);
            }
        }

        private Visibility _loaderVisibility = Visibility.Collapsed;
        public Visibility LoaderVisibility
        {
            get
            {
                return _loaderVisibility;
            }
            set
            {
                SetProperty(ref _loaderVisibility, value);
            }
        }

        public bool ModeButtonVisible
        {
            get
            {
                return _modeButtonVisible;
            }
            set
            {
                SetProperty(ref _modeButtonVisible, value);
            }
        }

        public ObservableCollection<IMenuItem> ModeMenuCollection
        {
            get => _modeMenuCollection;
            set => SetProperty(ref _modeMenuCollection, value);
        }

        /// <summary>
        /// Created on first use; the menu items' MenuData strings are what ModeMenuClick parses
        /// into a mode.
        /// </summary>
        public Prism.Commands.DelegateCommand<string> ModeMenuClickCommand => _modeMenuClickCommand ?? (_modeMenuClickCommand = new Prism.Commands.DelegateCommand<string>(ModeMenuClick));

        public bool BrightnessChangeEnable
        {
            get => _brightnessChangeEnable;
            set => SetProperty(ref _brightnessChangeEnable, value);
        }

        private Core.Model.DataStructure.Enums.LEDBrightnessLevel _brightnessLevel = Core.Model.DataStructure.Enums.LEDBrightnessLevel.L100;
        public Core.Model.DataStructure.Enums.LEDBrightnessLevel BrightnessLevel
        {
            get => _brightnessLevel;
            set
            {
                SetProperty(ref _brightnessLevel, value);
                _isUpdating = false;
            }
        }

        public event EventHandler IsActiveChanged;

        public bool IsActive
        {
            get => _isActive;
            set
            {
                // The equality check stops repeated assignments of the same value from raising
                // IsActiveChanged, so the profile handler is not subscribed twice.
                if (_isActive != value)
                {
                    _isActive = value;
                    IsActiveChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }
        public Prism.Commands.DelegateCommand<string> ResetToDefaultCommand => _resetToDefaultCommand ?? (_resetToDefaultCommand = new Prism.Commands.DelegateCommand<string>(OnResetToDefault));

        /// <summary>
        /// Resets by switching to Off through the normal mode path, so the published mode event
        /// reaches PresetChanged. It then republishes the Off entry in a navigation context and
        /// publishes sync as on, which this instance's OnSyncModeChanged also receives.
        /// </summary>
        private void OnResetToDefault(string obj)
        {
            ModeMenuClick(LightBarLightingMode.Off.ToString());

            bool sync = true;

            // The context is built only to carry the parameter bag; no navigation takes place.
            var lightingContext = new Prism.Regions.NavigationContext(null, null);
            // _currentMode is already Off here, because ModeMenuClick stored it before publishing.
            lightingContext.Parameters.Add(LightingData, _lightingDataDictionary[_currentMode]);
            OmenPubSubEventBase<DojoLightingDataEvent<Prism.Regions.NavigationContext>, Prism.Regions.NavigationContext>.Instance.Publish(lightingContext);
            // Publishing true turns sync on: OnSyncModeChanged stores it, restarts the preview
            // from keyboard data, writes the entry and shows the colour-picker cover.
            OmenPubSubEventBase<DojoLightingDataEvent<bool>, bool>.Instance.Publish(sync);
        }

        /// <summary>
        /// The cover is shown while sync is on, when the preview takes its colours from keyboard
        /// data instead of this page's settings.
        /// </summary>
        private void ToggleColorPickerCover(bool lightingSync)
        {
            ColorPickerCoverVisibility = lightingSync ? Visibility.Visible : Visibility.Collapsed;
        }

        public OmenLightStudioDataContext LightStudioDataContext
        {
            get { return _lightStudioDataContext; }
            set
            {
                SetProperty(ref _lightStudioDataContext, value);
            }
        }

        /// <summary>
        /// When true, previews follow GetKeyboardLightingData and the flag is copied into every
        /// entry sent to the model; it starts true and OnNavigatedTo replaces it with the stored
        /// value.
        /// </summary>
        public bool LightingSync { get; set; } = true;

        private void BasicLightingCallback()
        {
        }

        /// <summary>
        /// Creates its own model and wires every subscription the page relies on. The stored sync
        /// flag is published before OnSyncModeChanged is subscribed, so the announcement goes out
        /// to other listeners ahead of this instance's own sync handler.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public DojoLightBarUIViewModel(Prism.Regions.IRegionManager regionManager)
        {
            _model = new DojoLightingControlModel();
            _regionManager = regionManager;

            // Every published mode change, whether from this page's menu or elsewhere, comes back
            // through this subscription to PresetChanged.
            OmenPubSubEventBase<LightBarLightingModeEvent, LightBarLightingMode>.Instance.Subscribe(PresetChanged);
            var data = _model.GetLightBarLightingData("DojoLighting");
            OmenPubSubEventBase<DojoLightingDataEvent<bool>, bool>.Instance.Publish(data.LightingSync);
            OmenPubSubEventBase<DraxLightingEvents<WindowState>, WindowState>.Instance.Subscribe(OnWindowStateChange);
            OmenPubSubEventBase<DojoLightingDataEvent<bool>, bool>.Instance.Subscribe(OnSyncModeChanged);
            // Lighting data that PresetChanged publishes is delivered here too;
            // OnLightingDataChanged acts only on unsynced Dynamic and Off data.
            OmenPubSubEventBase<DojoLightingDataEvent<LightingData>, LightingData>.Instance.Subscribe(this.OnLightingDataChanged);
            IsActiveChanged += OnActiveChanged;
            // These two subscriptions only cache the latest keyboard data; nothing is recomputed
            // until the next StartLightingPreview.
            OmenPubSubEventBase<KBLightingEvents<KBStaticModeData>, KBStaticModeData>.Instance.Subscribe(OnPerKeyStaticModeSelected);
            OmenPubSubEventBase<KBLightingEvents<KBAnimationModeData>, KBAnimationModeData>.Instance.Subscribe(OnPerKeyAnimationModeSelected);
        }

        /// <summary>
        /// Builds the three-item Static, Animation and Off menu in one radio group with Static
        /// checked. MenuData holds LightingMode names, which ModeMenuClick later parses as
        /// LightBarLightingMode names. Icons come from application resources, and FindResource
        /// throws when a key is missing.
        /// </summary>
        protected ObservableCollection<IMenuItem> GetModeMenuCollection()
        {
            string menuGroupName = "DojoLightingUILightingModeMenu";
            return new ObservableCollection<IMenuItem>()
            {
               new MenuItem(){MenuName = IXVEVO.Omen.Core.UI.Common.Properties.Resources.Text_Static1, MenuCommand = ModeMenuClickCommand,  MenuData = Core.Model.DataStructure.Enums.LightingMode.Static.ToString(),MenuStyle = Application.Current.Resources["IconMenuStyle"] as Style, MenuGroupName = menuGroupName,MenuChecked=true,
                    MenuImage  = ((ImageSource)Application.Current.FindResource("ChassisModeIcon_static_inactive")).ToString(), MenuImagePressed = ((ImageSource)Application.Current.FindResource("ChassisModeIcon_static_active")).ToString(), MenuEnabled = true, MenuVisibility = true, AutomationPropertyName = IXVEVO.Omen.Core.UI.Common.Properties.Resources.Text_Static1, MenuAutomationId="LightingStaticButton" },
               new MenuItem(){MenuName = IXVEVO.Omen.Core.UI.Common.Properties.Resources.Text_Animation1, MenuCommand = ModeMenuClickCommand, MenuData = Core.Model.DataStructure.Enums.LightingMode.Animation.ToString(), MenuStyle = Application.Current.Resources["IconMenuStyle"] as Style, MenuGroupName = menuGroupName,
                    MenuImage  = ((ImageSource)Application.Current.FindResource("ChassisModeIcon_animation_inactive")).ToString(), MenuImagePressed = ((ImageSource)Application.Current.FindResource("ChassisModeIcon_animation_active")).ToString(), MenuEnabled = true, MenuVisibility = true, AutomationPropertyName = IXVEVO.Omen.Core.UI.Common.Properties.Resources.Text_Animation1, MenuAutomationId="LightingAnimationButton" },
               new MenuItem(){MenuName = IXVEVO.Omen.Core.UI.Common.Properties.Resources.Text_Off2, MenuCommand = ModeMenuClickCommand,  MenuData = Core.Model.DataStructure.Enums.LightingMode.Off.ToString(),MenuStyle = Application.Current.Resources["IconMenuStyle"] as Style, MenuGroupName = menuGroupName,
                    MenuImage  = ((ImageSource)Application.Current.FindResource("ChassisModeIcon_off_inactive")).ToString(), MenuImagePressed = ((ImageSource)Application.Current.FindResource("ChassisModeIcon_off_active")).ToString(), MenuEnabled = true, MenuVisibility = true, AutomationPropertyName = IXVEVO.Omen.Core.UI.Common.Properties.Resources.Text_Off2, MenuAutomationId="LightingOffButton"  },
            };
        }

        /// <summary>
        /// Turns a menu item's string into a mode by enum name; Enum.Parse throws ArgumentException
        /// for a name that LightBarLightingMode lacks. The mode is stored before publishing, so
        /// OnResetToDefault's lookup right after this call reads the new mode.
        /// </summary>
        private void ModeMenuClick(string obj)
        {
            _currentMode = (LightBarLightingMode)Enum.Parse(typeof(LightBarLightingMode), obj);
            OmenPubSubEventBase<LightBarLightingModeEvent, LightBarLightingMode>.Instance.Publish(_currentMode);
        }

        /// <summary>
        /// Handles every published mode: stamps the mode and the current sync flag onto that mode's
        /// saved entry, republishes the entry, restarts the preview and writes the entry to the
        /// model, in that order.
        /// </summary>
        private void PresetChanged(LightBarLightingMode mode)
        {
            CurrentMode = mode;
            _lightingDataDictionary[mode].LightingMode = mode;
            _lightingDataDictionary[mode].LightingSync = LightingSync;
            OmenPubSubEventBase<DojoLightingDataEvent<LightingData>, LightingData>.Instance.Publish(_lightingDataDictionary[mode]);
            StartLightingPreview();
            _model.SetLightBarLighting(_lightingDataDictionary[mode]);
        }

        /// <summary>
        /// Merges data published by other views into the entry of its mode, copying only the fields
        /// that mode uses. For example, a Dynamic update copies colour, mode and brightness and
        /// leaves the saved speed and theme untouched, while Off also forces brightness to 0.
        /// </summary>
        private void ReceivedLightingData(LightingData data)
        {
            _currentMode = data.LightingMode;
            switch (data.LightingMode)
            {
                case LightBarLightingMode.Static:
                case LightBarLightingMode.StarLight:
                case LightBarLightingMode.Breathing:
                case LightBarLightingMode.Wave:
                case LightBarLightingMode.Raindrop:
                case LightBarLightingMode.Confetti:
                case LightBarLightingMode.Battlefield:
                    _lightingDataDictionary[_currentMode].LightingMode = data.LightingMode;
                    _lightingDataDictionary[_currentMode].Theme = data.Theme;
                    _lightingDataDictionary[_currentMode].SchemeTheme = data.SchemeTheme;
                    _lightingDataDictionary[_currentMode].Brightness = data.Brightness;
                    _lightingDataDictionary[_currentMode].Speed = data.Speed;
                    _lightingDataDictionary[_currentMode].Direction = data.Direction;
                    _lightingDataDictionary[_currentMode].CustomColors = data.CustomColors;
                    break;

                case LightBarLightingMode.HPAnimation:
                    _lightingDataDictionary[_currentMode].LightingMode = data.LightingMode;
                    _lightingDataDictionary[_currentMode].AudioPulse = data.AudioPulse;
                    _lightingDataDictionary[_currentMode].Theme = data.Theme;
                    _lightingDataDictionary[_currentMode].SchemeTheme = data.SchemeTheme;
                    _lightingDataDictionary[_currentMode].CustomColors = data.CustomColors;
                    _lightingDataDictionary[_currentMode].Color = data.Color;
                    break;
                case LightBarLightingMode.Windmill:
                    _lightingDataDictionary[_currentMode].LightingMode = data.LightingMode;
                    _lightingDataDictionary[_currentMode].CustomColors = data.CustomColors;
                    _lightingDataDictionary[_currentMode].Theme = data.Theme;
                    _lightingDataDictionary[_currentMode].Brightness = data.Brightness;
                    _lightingDataDictionary[_currentMode].SchemeTheme = data.SchemeTheme;
                    _lightingDataDictionary[_currentMode].Speed = data.Speed;
                    _lightingDataDictionary[_currentMode].Direction = data.Direction;
                    _lightingDataDictionary[_currentMode].Color = data.Color;
                    break;
                case LightBarLightingMode.Dynamic:
                    _lightingDataDictionary[_currentMode].Color = data.Color;
                    _lightingDataDictionary[_currentMode].LightingMode = data.LightingMode;
                    _lightingDataDictionary[_currentMode].Brightness = data.Brightness;
                    break;
                case LightBarLightingMode.Off:
                    _lightingDataDictionary[_currentMode].LightingMode = data.LightingMode;
                    _lightingDataDictionary[_currentMode].Brightness = 0;
                    break;
            }
            
            // The page's own flag overwrites whatever sync value came with the data, so a
            // published entry cannot switch sync on or off here.
            _lightingDataDictionary[_currentMode].LightingSync = LightingSync;
            StartLightingPreview();
            _model.SetLightBarLighting(_lightingDataDictionary[_currentMode]);
        }

        /// <summary>
        /// Profile-change notifications are received only while the page is active; each
        /// deactivation removes the handler added at activation.
        /// </summary>
        private void OnActiveChanged(object sender, EventArgs e)
        {
            if (IsActive)
            {
                Features.Services.Profiles.Common.ProfileService.ProfileManager.Instance.SubscribeProfileChanged(OnProfileChanged);
            }
            else
            {
                Features.Services.Profiles.Common.ProfileService.ProfileManager.Instance.UnsubscribeProfileChanged(OnProfileChanged);
            }
        }

        /// <summary>
        /// Reloads the page after a profile switch by rerunning navigation with a fresh context on
        /// the UI thread; BeginInvoke queues the work, so the profile notification does not wait
        /// for it.
        /// </summary>
        protected void OnProfileChanged()
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                // The context only carries the reloaded data to the colour picker, as in OnResetToDefault.
                OnNavigatedFrom(null);
                OnNavigatedTo(new Prism.Regions.NavigationContext(null, null));
            }));
        }

        protected LightBarLightingMode CurrentMode
        {
            get => _currentMode;
            set => _currentMode = value;
        }

        /// <summary>
        /// Key used by OnNavigatedTo and OnResetToDefault for the entry placed in a navigation
        /// context's parameters; receivers of the published context look it up under this same key.
        /// </summary>
        public string LightingData => "LightingData";

        /// <summary>
        /// Loads stored data, adopts its mode and sync flag, and stores a clone as that mode's
        /// entry. It then hands the entry to listeners through the navigation context, whose
        /// Parameters it writes, so navigationContext cannot be null. ReceivedLightingData is
        /// subscribed here and not in the constructor, so merges start only once the page has been
        /// navigated to.
        /// </summary>
        public void OnNavigatedTo(Prism.Regions.NavigationContext navigationContext)
        {
            var data = _model.GetLightBarLightingData("DojoLighting");
            CurrentMode = data.LightingMode;
            LightingSync = data.LightingSync;
            ToggleColorPickerCover(LightingSync);
            // Only the loaded mode's entry is replaced; the other modes keep the settings they
            // held before.
            _lightingDataDictionary[_currentMode] = data.Clone() as LightingData;
            
            navigationContext.Parameters.Add(LightingData, _lightingDataDictionary[_currentMode]);
            EventSubscribeHelper.Subscribe<LightingData>(OmenPubSubEventBase<DojoLightingDataEvent<LightingData>, LightingData>.Instance, ReceivedLightingData);
            OmenPubSubEventBase<DojoLightingDataEvent<Prism.Regions.NavigationContext>, Prism.Regions.NavigationContext>.Instance.Publish(navigationContext);
        }

        /// <summary>
        /// Always true, so Prism reuses this instance for every navigation to the page instead of
        /// creating a new one.
        /// </summary>
        public bool IsNavigationTarget(Prism.Regions.NavigationContext navigationContext)
        {
            return true;
        }

        /// <summary>
        /// Has no body, which is why OnProfileChanged can pass null.
        /// </summary>
        public void OnNavigatedFrom(Prism.Regions.NavigationContext navigationContext)
        {
        }

        private void OnWindowStateChange(WindowState state)
        {
            // Like the keyboard and chassis animation pages: while this page is shown, the preview
            // stops when the window is minimized and starts again when it is restored.
            if (!IsActive)
            {
                return;
            }
            if (state == WindowState.Minimized)
            {
                StopPreview();
            }
            else
            {
                StartLightingPreview();
            }
        }

        /// <summary>
        /// Builds light-bar data that mirrors the keyboard. A static keyboard becomes Dynamic with
        /// its first zone colour, off becomes Off, and an animation maps effect, theme, direction,
        /// speed and colours through the Convert methods. Any other keyboard mode returns data with
        /// only the sync flag set, and any exception is logged and answered with a fresh
        /// LightingData that carries no sync flag.
        /// </summary>
        public LightingData GetKeyboardLightingData()
        {
            LightingData data = new LightingData();
            data.LightingSync = LightingSync;

            try
            {
                var mode = StarmadeKBLightingModel.GetKeyboardMode();

                switch (mode)
                {
                    case KeyboardMode.Static:
                        var modeData = _perKeyStaticModeData;
                        data.LightingMode = LightBarLightingMode.Dynamic;
                        // Uses the first zone colour of the first mode-data entry; when that
                        // colour is null, it falls back to the default entry for the selected
                        // mode.
                        if (modeData.ModeDataList[0].MultiZones[0]?.Color != null)
                        {
                            data.Color = modeData.ModeDataList[0].MultiZones[0].Color.Color;
                        }
                        else
                        {
                            data.Color = modeData.DefaultModeDataList[modeData.Mode].BrushZone0.Color;
                        }
                        break;
                    case KeyboardMode.Off:
                        data.LightingMode = LightBarLightingMode.Off;
                        break;
                    case KeyboardMode.Animation:
                        var animationModeData = _perKeyAnimationModeData;
                        // Effect - 1 is the index, so an Effect of 3 selects entry 2.
                        var aniEffect = animationModeData.EffectList[animationModeData.Effect - 1];
                        data.LightingMode = this.ConvertKbEffect(aniEffect.Effect);
                        // Each path of ConvertScheme returns a value, so .Value always has one to
                        // read.
                        data.Theme = this.ConvertScheme(aniEffect).Value;
                        data.Direction = this.ConvertKbDirection(aniEffect.Direction);
                        // Speed is cast directly, so the keyboard's numeric speeds have to line up
                        // with LedRunSpeed's values.
                        data.Speed = (Core.Model.DataStructure.Enums.LedRunSpeed)aniEffect.Speed;
                        data.SchemeTheme = this.ConvertScheme(aniEffect);
                        data.CustomColors = this.ConvertColors(aniEffect.ColorArray);
                        break;
                }
            }
            catch (Exception ex)
            {
                this.LogError(string.Format("GetKeyboardLightingData exception: {0}", ex));
                return new LightingData();
            }

            return data;
        }

        /// <summary>
        /// Maps a keyboard effect code to a light-bar mode. The int keeps only its low 8 bits in
        /// the default unchecked context, so 263 is read as 7, and any code without a case becomes
        /// Off.
        /// </summary>
        private LightBarLightingMode ConvertKbEffect(int effect)
        {
            switch ((KbLightingEffect)(byte)(effect))
            {
                case KbLightingEffect.LIGHTING_EFFECT_STATIC_SHUFFLE:
                    return LightBarLightingMode.Static;
                case KbLightingEffect.LIGHTING_EFFECT_SPARKLE:
                    return LightBarLightingMode.StarLight;
                case KbLightingEffect.LIGHTING_EFFECT_BREATHING:
                    return LightBarLightingMode.Breathing;
                case KbLightingEffect.LIGHTING_EFFECT_SWIPE:
                    return LightBarLightingMode.Windmill;
                case KbLightingEffect.LIGHTING_EFFECT_CONFETTI:
                    return LightBarLightingMode.Confetti;
                case KbLightingEffect.LIGHTING_EFFECT_RAINDROP:
                    return LightBarLightingMode.Raindrop;
                case KbLightingEffect.LIGHTING_EFFECT_SUN:
                    return LightBarLightingMode.Battlefield;
                case KbLightingEffect.LIGHTING_EFFECT_WAVE:
                    return LightBarLightingMode.Wave;
                case KbLightingEffect.LIGHTING_EFFECT_HP_ANIMATION:
                    return LightBarLightingMode.HPAnimation;
            }

            return LightBarLightingMode.Off;
        }

        /// <summary>
        /// The Chromatic scheme maps to CustomColors, matching ConvertColors, which takes the
        /// effect's own colour list; every other scheme translates its theme through
        /// ConvertKbTheme.
        /// </summary>
        private Core.Model.DataStructure.Enums.CommonAnimationTheme? ConvertScheme(KBLightingAniEffectInfo effect)
        {
            if (effect.Scheme == KeyboardLightingConsts.KbColorScheme.Chromatic)
            {
                return Core.Model.DataStructure.Enums.CommonAnimationTheme.CustomColors;
            }

            return ConvertKbTheme(effect.Themes);
        }

        /// <summary>
        /// Unwraps brush colours in order, so the light bar gets the keyboard's custom colours in
        /// the same sequence.
        /// </summary>
        private List<Color> ConvertColors(List<SolidColorBrush> colorArray)
        {
            List<Color> colors = new List<Color>();
            colorArray.ForEach(x => colors.Add(x.Color));
            return colors;
        }

        /// <summary>
        /// INCREASING maps to RightToLeft and DECREASING to LeftToRight; any other value falls back
        /// to RightToLeft.
        /// </summary>
        private Core.Model.DataStructure.Enums.LedDirections ConvertKbDirection(KeyboardLightingConsts.Directions direction)
        {
            switch (direction)
            {
                case KeyboardLightingConsts.Directions.INCREASING: return Core.Model.DataStructure.Enums.LedDirections.RightToLeft;
                case KeyboardLightingConsts.Directions.DECREASING: return Core.Model.DataStructure.Enums.LedDirections.LeftToRight;
            }

            return Core.Model.DataStructure.Enums.LedDirections.RightToLeft;
        }

        /// <summary>
        /// Channel and Rainbow both map to Theme1, and unknown themes share Theme2 with Custom, so
        /// the mapping cannot be turned back into a keyboard theme.
        /// </summary>
        private Core.Model.DataStructure.Enums.CommonAnimationTheme ConvertKbTheme(KeyboardLightingConsts.KbThemes themes)
        {
            switch (themes)
            {
                case KeyboardLightingConsts.KbThemes.Custom: return Core.Model.DataStructure.Enums.CommonAnimationTheme.Theme2;
                case KeyboardLightingConsts.KbThemes.CustomStatic: return Core.Model.DataStructure.Enums.CommonAnimationTheme.Theme3;
                case KeyboardLightingConsts.KbThemes.Channel: return Core.Model.DataStructure.Enums.CommonAnimationTheme.Theme1;
                case KeyboardLightingConsts.KbThemes.Rainbow: return Core.Model.DataStructure.Enums.CommonAnimationTheme.Theme1;
            }

            return Core.Model.DataStructure.Enums.CommonAnimationTheme.Theme2;
        }

        /// <summary>
        /// Caches only; the value is read the next time GetKeyboardLightingData runs.
        /// </summary>
        private void OnPerKeyStaticModeSelected(KBStaticModeData data)
        {
            _perKeyStaticModeData = data;
        }

        private void OnPerKeyAnimationModeSelected(KBAnimationModeData data)
        {
            _perKeyAnimationModeData = data;
        }

        /// <summary>
        /// Applies a published sync flag to the page and the current entry, restarts the preview
        /// from the new source, writes the entry to the model and updates the colour-picker cover.
        /// </summary>
        private void OnSyncModeChanged(bool isEnabled)
        {
            LightingSync = isEnabled;
            _lightingDataDictionary[_currentMode].LightingSync = LightingSync;

            StartLightingPreview();
            _model.SetLightBarLighting(_lightingDataDictionary[_currentMode]);
            ToggleColorPickerCover(LightingSync);
        }

        /// <summary>
        /// Chooses the preview source. With sync on, it rebuilds data from the cached keyboard
        /// state on every call; otherwise it previews the current mode's entry object, which the
        /// timer callbacks then read directly.
        /// </summary>
        private void StartLightingPreview()
        {
            if (LightingSync)
            {
                var data = GetKeyboardLightingData();
                StartPreview(data);
            }
            else
            {
                StartPreview(_lightingDataDictionary[_currentMode]);
            }
        }

        /// <summary>
        /// Acts on published data only when sync is off, and only for the two modes that need no
        /// animation: Dynamic paints all zones in its colour and Off shows the grey off look. Other
        /// modes are previewed through StartPreview.
        /// </summary>
        private void OnLightingDataChanged(LightingData data)
        {
            if (!data.LightingSync)
            {
                switch (data?.LightingMode)
                {
                    case LightBarLightingMode.Dynamic:
                        this.SetPreviewStatic(data.Color);
                        break;
                    case LightBarLightingMode.Off:
                        SetPreviewOff();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Each setter runs SetProperty through the UI dispatcher with Invoke, so the change
        /// notification is raised on the UI thread whichever thread assigns it, and the caller
        /// waits until it is done.
        /// </summary>
        public SolidColorBrush LEDColor
        {
            get => _ledColor;
            set => Application.Current.Dispatcher.Invoke(() => SetProperty(ref _ledColor, value));
        }
        public SolidColorBrush LEDColor2
        {
            get => _ledColor2;
            set => Application.Current.Dispatcher.Invoke(() => SetProperty(ref _ledColor2, value));
        }
        public SolidColorBrush LEDColor3
        {
            get => _ledColor3;
            set => Application.Current.Dispatcher.Invoke(() => SetProperty(ref _ledColor3, value));
        }
        public SolidColorBrush LEDColor4
        {
            get => _ledColor4;
            set => Application.Current.Dispatcher.Invoke(() => SetProperty(ref _ledColor4, value));
        }
        public LinearGradientBrush LEDColor5
        {
            get => _ledColor5;
            set => Application.Current.Dispatcher.Invoke(() => SetProperty(ref _ledColor5, value));
        }

        public static double GetBreathingSpeed(Core.Model.DataStructure.Enums.LedRunSpeed speed)
        {
            // The High, Normal and Low speeds map to 7, 9 and 11 seconds. Any other speed returns
            // 0, which gives a zero-length breath and a zero timer interval.
            double speedInSecond = 0;
            switch (speed)
            {
                case Core.Model.DataStructure.Enums.LedRunSpeed.High:
                    speedInSecond = 7;
                    break;
                case Core.Model.DataStructure.Enums.LedRunSpeed.Normal:
                    speedInSecond = 9;
                    break;
                case Core.Model.DataStructure.Enums.LedRunSpeed.Low:
                    speedInSecond = 11;
                    break;
            }

            return speedInSecond;
        }

        /// <summary>
        /// Picks the colour list, stops whatever ran before, resets to the off look, then starts
        /// the chosen mode. Most animated modes run their first step at once and leave the rest to
        /// _previewTimer ticks. HPAnimation instead waits for audio events, and Confetti runs on
        /// its own repeating animations.
        /// </summary>
        private void StartPreview(LightingData data)
        {
            _lightingData = data;

            // Theme1 to Theme4 take fixed colour lists from the shared table, which the callbacks
            // index directly by _colorIndex.
            if (data.Theme == Core.Model.DataStructure.Enums.CommonAnimationTheme.Theme1 || 
                data.Theme == Core.Model.DataStructure.Enums.CommonAnimationTheme.Theme2 ||
                data.Theme == Core.Model.DataStructure.Enums.CommonAnimationTheme.Theme3 ||
                data.Theme == Core.Model.DataStructure.Enums.CommonAnimationTheme.Theme4)
            {
                _effectColors = Core.Model.DataStructure.Modules.OrisaLighting.LightingAniColorSpeedHelper.ThemeColorTable[data.Theme];
            }
            else if (data.Theme == Core.Model.DataStructure.Enums.CommonAnimationTheme.CustomColors)
            {
                _effectColors = data.CustomColors;
            }

            // Stopping first detaches the previous effect's Tick handler while the timer runs;
            // without it, two callbacks would drive the zones on each tick.
            StopPreview();

            // LightBarLightingMode.Off
            SetPreviewOff();

            switch (data.LightingMode)
            {
                case LightBarLightingMode.Static:
                    // The first step runs at once, so the colours change without waiting a full
                    // interval; the timer then repeats it at the same period that each colour
                    // animation lasts.
                    ColorCycleDa_Completed(null, null);
                    _previewTimer.Interval = TimeSpan.FromSeconds(Core.Model.DataStructure.Modules.OrisaLighting.LightingAniColorSpeedHelper.GetColorCycleSpeed(data.Speed));
                    _previewTimer.Tick += ColorCycleDa_Completed;
                    _previewTimer.Start();
                    break;
                case LightBarLightingMode.StarLight:
                    SetPreviewOff();

                    StarLightDa_Completed(null, null);
                    _previewTimer.Interval = TimeSpan.FromSeconds(Core.Model.DataStructure.Modules.OrisaLighting.LightingAniColorSpeedHelper.GetColorCycleSpeed(data.Speed));
                    _previewTimer.Tick += StarLightDa_Completed;
                    _previewTimer.Start();
                    break;
                case LightBarLightingMode.Breathing:
                    BreathingDa_Completed(null, null);
                    // AutoReverse doubles each breath, so the timer fires every 2 ×
                    // GetBreathingSpeed: Normal gives a 9-second fade in, a 9-second fade out and
                    // an 18-second interval.
                    _previewTimer.Interval = TimeSpan.FromSeconds(GetBreathingSpeed(data.Speed) * 2);
                    _previewTimer.Tick += BreathingDa_Completed;
                    _previewTimer.Start();
                    break;
                case LightBarLightingMode.Raindrop:
                    RaindropDa_Completed(null, null);
                    // Each drop fades in and out over half of this interval each way, so one drop
                    // ends as the next tick starts another.
                    _previewTimer.Interval = TimeSpan.FromSeconds(
                        Core.Model.DataStructure.Modules.OrisaLighting.LightingAniColorSpeedHelper.GetBreatingSpeed(data.Speed));
                    _previewTimer.Tick += RaindropDa_Completed;
                    _previewTimer.Start();
                    break;
                case LightBarLightingMode.Wave:
                    // Clearing both lists makes the first WaveDa_Completed call rebuild the
                    // colours and gradient stops for the new theme. The interval is computed after
                    // that call because GetWaveDuration divides by _waveColors.Count, which is 0
                    // until the rebuild.
                    _waveColors?.Clear();
                    _waveStops?.Clear();
                    _wavePosition = 0;
                    WaveDa_Completed(null, null);
                    var tmpSpeed = Core.Model.DataStructure.Modules.OrisaLighting.LightingAniColorSpeedHelper.GetColorCycleSpeed(_lightingData.Speed);
                    _previewTimer.Interval = GetWaveDuration(tmpSpeed);
                    _previewTimer.Tick += WaveDa_Completed;
                    _previewTimer.Start();
                    break;
                case LightBarLightingMode.HPAnimation:
                    // No timer: each audio event redraws the overlay until StopPreview
                    // unsubscribes.
                    OmenPubSubEventBase<DojoLightingDataEvent<Tuple<int, int>>, Tuple<int, int>>.Instance.Subscribe(ReceivedAudioData);
                    break;
                case LightBarLightingMode.Battlefield:
                    // The zones start orange, and the first sun step then swings them to a deep
                    // red and back.
                    SetPreviewStatic(Colors.Orange);
                    SunDa_Completed(null, null);
                    // Zones 1, 3 and 4 animate out and back in 2 × the colour-cycle speed,
                    // matching this interval; zone 2 runs at 0.8 of that and drifts out of step
                    // with them.
                    _previewTimer.Interval = TimeSpan.FromSeconds(Core.Model.DataStructure.Modules.OrisaLighting.LightingAniColorSpeedHelper.GetColorCycleSpeed(data.Speed) * 2);
                    _previewTimer.Tick += SunDa_Completed;
                    _previewTimer.Start();
                    break;
                case LightBarLightingMode.Confetti:
                    // Confetti runs on forever-repeating animations, so no timer is attached.
                    StartConfettiPreview(null, null);
                    break;
                case LightBarLightingMode.Windmill:
                    // With _swipeZone at -1, the first tick moves to zone 0 and advances
                    // _colorIndex to 1, matching the colour shown here; the [1] index needs a
                    // colour list of at least two entries.
                    _colorIndex = 0;
                    _swipeZone = -1;
                    SetPreviewStatic(_effectColors[1]);
                    // Each tick moves the sweep one zone, so a colour crosses all four zones in 4
                    // × this interval.
                    _previewTimer.Interval = TimeSpan.FromSeconds(Core.Model.DataStructure.Modules.OrisaLighting.LightingAniColorSpeedHelper.GetBreatingSpeed(data.Speed) * 0.8);
                    _previewTimer.Tick += SwipeDa_Completed;
                    _previewTimer.Start();
                    break;

                //static
                case LightBarLightingMode.Dynamic:
                    // Dynamic is a plain colour with no timer.
                    SetPreviewStatic(data.Color);
                    break;

                //off
                case LightBarLightingMode.Off:
                    // Nothing more to do: SetPreviewOff was applied above.
                    break;
            }
        }

        /// <summary>
        /// Undoes any preview. Tick handlers are detached only while the timer runs, but the audio
        /// subscription, confetti storyboard and colour index are reset on every call. Removing a
        /// handler that was never attached has no effect, so all seven are removed whichever effect
        /// ran.
        /// </summary>
        private void StopPreview()
        {
            if (_previewTimer.IsEnabled)
            {
                _previewTimer.Tick -= SwipeDa_Completed;
                _previewTimer.Tick -= SunDa_Completed;
                _previewTimer.Tick -= StarLightDa_Completed;
                _previewTimer.Tick -= ColorCycleDa_Completed;
                _previewTimer.Tick -= BreathingDa_Completed;
                _previewTimer.Tick -= RaindropDa_Completed;
                _previewTimer.Tick -= WaveDa_Completed;
                _previewTimer.Stop();
            }

            OmenPubSubEventBase<DojoLightingDataEvent<Tuple<int, int>>, Tuple<int, int>>.Instance.Unsubscribe(ReceivedAudioData);
            _confettiEffectSB.Stop();
            _colorIndex = 0;
        }

        /// <summary>
        /// Paints all four zones with one shared brush and hides the overlay with a fully
        /// transparent gradient. Because the zones share that brush, the animated effects assign a
        /// separate brush to each zone before animating it.
        /// </summary>
        private void SetPreviewStatic(Color color)
        {
            LEDColor5 = new LinearGradientBrush(Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0), 0);
            LEDColor = new SolidColorBrush(color);
            LEDColor2 = LEDColor;
            LEDColor3 = LEDColor;
            LEDColor4 = LEDColor;
        }

        /// <summary>
        /// The off look is a dark grey (50, 50, 50) and not black; starlight fades its zones to
        /// this same grey.
        /// </summary>
        private void SetPreviewOff()
        {
            LEDColor5 = new LinearGradientBrush(Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0), 0);
            LEDColor = new SolidColorBrush(Color.FromRgb(50, 50, 50));
            LEDColor2 = LEDColor;
            LEDColor3 = LEDColor;
            LEDColor4 = LEDColor;
        }

        /// <summary>
        /// One colour-cycle step: all zones show the current colour and fade to the next over the
        /// full cycle duration, which equals the timer interval, so each tick starts where the last
        /// one ended. With three colours the steps run c0→c1, c1→c2, c2→c0.
        /// </summary>
        private void ColorCycleDa_Completed(object sender, EventArgs e)
        {
            try
            {
                TimeSpan speed = TimeSpan.FromSeconds(Core.Model.DataStructure.Modules.OrisaLighting.LightingAniColorSpeedHelper.GetColorCycleSpeed(_lightingData.Speed));
                Color color = _effectColors[_colorIndex];
                _colorIndex = (_colorIndex + 1) % _effectColors.Count;
                Color rightColor = _effectColors[_colorIndex];
                ColorAnimation colorAnimation = new ColorAnimation(color, rightColor, speed);
                LEDColor = new SolidColorBrush(color);
                LEDColor2 = new SolidColorBrush(color);
                LEDColor3 = new SolidColorBrush(color);
                LEDColor4 = new SolidColorBrush(color);
                LEDColor.BeginAnimation(SolidColorBrush.ColorProperty, colorAnimation,
                    HandoffBehavior.Compose);
                LEDColor2.BeginAnimation(SolidColorBrush.ColorProperty, colorAnimation,
                    HandoffBehavior.Compose);
                LEDColor3.BeginAnimation(SolidColorBrush.ColorProperty, colorAnimation,
                    HandoffBehavior.Compose);
                LEDColor4.BeginAnimation(SolidColorBrush.ColorProperty, colorAnimation,
                    HandoffBehavior.Compose);
            }
            catch (Exception ex)
            {
                this.LogError("ColorCycleDa_Completed Exception: " + ex.Message);
            }
        }

        /// <summary>
        /// One starlight step: a random zone, never the previous one, flashes the next colour and
        /// fades to the off grey over 2.2 timer intervals, so the fades of up to three steps
        /// overlap.
        /// </summary>
        private void StarLightDa_Completed(object sender, EventArgs e)
        {
            try
            {
                Color color = _effectColors[_colorIndex];
                Color blackColor = Color.FromRgb(50, 50, 50);
                TimeSpan speed = TimeSpan.FromSeconds(Core.Model.DataStructure.Modules.OrisaLighting.LightingAniColorSpeedHelper.GetColorCycleSpeed(_lightingData.Speed) * 2.2);
                _colorIndex = (_colorIndex + 1) % _effectColors.Count;
                _colorAnimation = new ColorAnimation(color, blackColor, speed);
                Random random = new Random();
                int index = random.Next(0, 4);
                // Draws again until the zone differs from the previous step; with four zones, each
                // draw succeeds with probability 3/4.
                while (index == _preRndIndex)
                {
                    index = random.Next(0, 4);
                }
                _preRndIndex = index;

                switch (index)
                {
                    case 0:
                        LEDColor = new SolidColorBrush(color);
                        LEDColor.BeginAnimation(SolidColorBrush.ColorProperty, _colorAnimation,
                            HandoffBehavior.Compose);
                        break;
                    case 1:
                        LEDColor2 = new SolidColorBrush(color);
                        LEDColor2.BeginAnimation(SolidColorBrush.ColorProperty, _colorAnimation,
                            HandoffBehavior.Compose);
                        break;
                    case 2:
                        LEDColor3 = new SolidColorBrush(color);
                        LEDColor3.BeginAnimation(SolidColorBrush.ColorProperty, _colorAnimation,
                            HandoffBehavior.Compose);
                        break;
                    case 3:
                        LEDColor4 = new SolidColorBrush(color);
                        LEDColor4.BeginAnimation(SolidColorBrush.ColorProperty, _colorAnimation,
                            HandoffBehavior.Compose);
                        break;
                }
            }
            catch (Exception ex)
            {
                this.LogError("StarLightDa_Completed Exception: " + ex.Message);
            }
        }

        /// <summary>
        /// One breathing step: all four zones take the same colour and fade opacity 0→1→0, then the
        /// index moves on, so each breath uses the next colour.
        /// </summary>
        private void BreathingDa_Completed(object sender, EventArgs e)
        {
            try
            {
                TimeSpan speed = TimeSpan.FromSeconds(GetBreathingSpeed(_lightingData.Speed));
                _doubleAnimation = new DoubleAnimation(0, 1, speed)
                {
                    AutoReverse = true,
                };

                LEDColor = new SolidColorBrush(_effectColors[_colorIndex]);
                LEDColor2 = new SolidColorBrush(_effectColors[_colorIndex]); ;
                LEDColor3 = new SolidColorBrush(_effectColors[_colorIndex]);
                LEDColor4 = new SolidColorBrush(_effectColors[_colorIndex]);
                LEDColor.BeginAnimation(Brush.OpacityProperty, _doubleAnimation,
                    HandoffBehavior.SnapshotAndReplace);
                LEDColor2.BeginAnimation(Brush.OpacityProperty, _doubleAnimation,
                    HandoffBehavior.SnapshotAndReplace);
                LEDColor3.BeginAnimation(Brush.OpacityProperty, _doubleAnimation,
                    HandoffBehavior.SnapshotAndReplace);
                LEDColor4.BeginAnimation(Brush.OpacityProperty, _doubleAnimation,
                    HandoffBehavior.SnapshotAndReplace);

                // Advancing after the zones are set means the first breath after StopPreview uses
                // colour 0.
                _colorIndex = (_colorIndex + 1) % _effectColors.Count;
            }
            catch (Exception ex)
            {
                this.LogError("BreathingDa_Completed Exception: " + ex.Message);
            }
        }

        /// <summary>
        /// One raindrop step: a random zone, never the previous one, fades the current colour in
        /// and out, then _colorIndex advances, so successive drops cycle through the colour list.
        /// </summary>
        private void RaindropDa_Completed(object sender, EventArgs e)
        {
            TimeSpan speed = TimeSpan.FromSeconds(Core.Model.DataStructure.Modules.OrisaLighting.LightingAniColorSpeedHelper.GetBreatingSpeed(_lightingData.Speed) / 2);
            _doubleAnimation = new DoubleAnimation(0, 1, speed)
            {
                AutoReverse = true,
            };
            Random random = new Random();
            int index = random.Next(0, 4);
            while (index == _preRndIndex)
            {
                index = random.Next(0, 4);
            }
            _preRndIndex = index;
            switch (index)
            {
                case 0:
                    LEDColor = new SolidColorBrush(_effectColors[_colorIndex]);
                    LEDColor.BeginAnimation(Brush.OpacityProperty, _doubleAnimation,
                        HandoffBehavior.SnapshotAndReplace);
                    break;
                case 1:
                    LEDColor2 = new SolidColorBrush(_effectColors[_colorIndex]);
                    LEDColor2.BeginAnimation(Brush.OpacityProperty, _doubleAnimation,
                        HandoffBehavior.SnapshotAndReplace);
                    break;
                case 2:
                    LEDColor3 = new SolidColorBrush(_effectColors[_colorIndex]);
                    LEDColor3.BeginAnimation(Brush.OpacityProperty, _doubleAnimation,
                        HandoffBehavior.SnapshotAndReplace);
                    break;
                case 3:
                    LEDColor4 = new SolidColorBrush(_effectColors[_colorIndex]);
                    LEDColor4.BeginAnimation(Brush.OpacityProperty, _doubleAnimation,
                        HandoffBehavior.SnapshotAndReplace);
                    break;
            }

            _colorIndex = (_colorIndex + 1) % _effectColors.Count;
        }

        /// <summary>
        /// One battlefield step: every zone starts orange and swings to a deep red and back.
        /// </summary>
        private void SunDa_Completed(object sender, EventArgs e)
        {
            try
            {
                // speed drives zone 2 only; speed2 drives the other three zones.
                TimeSpan speed = TimeSpan.FromSeconds(Core.Model.DataStructure.Modules.OrisaLighting.LightingAniColorSpeedHelper.GetColorCycleSpeed(_lightingData.Speed) * 0.8);
                TimeSpan speed2 = TimeSpan.FromSeconds(Core.Model.DataStructure.Modules.OrisaLighting.LightingAniColorSpeedHelper.GetColorCycleSpeed(_lightingData.Speed));
                Color color = Colors.Orange;
                Color brightColor = Color.FromArgb(255, 255, 12, 0);
                var colorAnimation1 = new ColorAnimation(color, brightColor, speed)
                {
                    AutoReverse = true
                };
                var colorAnimation2 = new ColorAnimation(color, brightColor, speed2)
                {
                    AutoReverse = true
                };
                LEDColor = new SolidColorBrush(color);
                LEDColor.BeginAnimation(SolidColorBrush.ColorProperty, colorAnimation2, HandoffBehavior.Compose);

                LEDColor2 = new SolidColorBrush(color);
                LEDColor2.BeginAnimation(SolidColorBrush.ColorProperty, colorAnimation1, HandoffBehavior.Compose);

                LEDColor3 = new SolidColorBrush(color);
                LEDColor3.BeginAnimation(SolidColorBrush.ColorProperty, colorAnimation2, HandoffBehavior.Compose);

                LEDColor4 = new SolidColorBrush(color);
                LEDColor4.BeginAnimation(SolidColorBrush.ColorProperty, colorAnimation2, HandoffBehavior.Compose);
            }
            catch (Exception ex)
            {
                this.LogError("SunDa_Completed Exception: " + ex.Message);
            }
        }

        #region Wave

        /// <summary>
        /// Colour sequence for the current wave, rebuilt on the first step after StartPreview
        /// clears it.
        /// </summary>
        private List<Color> _waveColors = new List<Color>();

        /// <summary>
        /// Gradient stops reused by every wave step: each step wraps this same collection in a new
        /// LinearGradientBrush and animates the stop objects in it.
        /// </summary>
        private readonly GradientStopCollection _waveStops = new GradientStopCollection();

        #endregion

        /// <summary>
        /// Current zone, 0 to 3, of the swipe sweep; -1 means no zone has been drawn since Windmill
        /// started.
        /// </summary>
        private int _swipeZone = -1;
        /// <summary>
        /// One swipe step: the next zone in sweep order animates from the current colour to the one
        /// after it over 0.2 s. RightToLeft lights LEDColor4 first and LEDColor last, LeftToRight
        /// the reverse, and any other direction leaves the zones unchanged.
        /// </summary>
        private void SwipeDa_Completed(object sender, EventArgs e)
        {
            try
            {
                // From the Windmill start (_swipeZone -1, _colorIndex 0), the first tick gives
                // zone 0 and index 1. The next three ticks light zones 1 to 3 with that colour,
                // and the fifth wraps to zone 0 with index 2.
                _swipeZone = (_swipeZone + 1) % 4;
                if (_swipeZone == 0)
                {
                    _colorIndex = (_colorIndex + 1) % _effectColors.Count;
                }

                Color color = _effectColors[_colorIndex];
                Color rightColor = _effectColors[(_colorIndex + 1) % _effectColors.Count];
                TimeSpan speed = TimeSpan.FromSeconds(0.2);
                _colorAnimation = new ColorAnimation(color, rightColor, speed);
                if (_lightingData.Direction == Core.Model.DataStructure.Enums.LedDirections.RightToLeft)
                {
                    switch (_swipeZone)
                    {
                        case 0:
                            LEDColor4 = new SolidColorBrush(color);
                            LEDColor4.BeginAnimation(SolidColorBrush.ColorProperty, _colorAnimation, HandoffBehavior.Compose);
                            break;
                        case 1:
                            LEDColor3 = new SolidColorBrush(color);
                            LEDColor3.BeginAnimation(SolidColorBrush.ColorProperty, _colorAnimation, HandoffBehavior.Compose);
                            break;
                        case 2:
                            LEDColor2 = new SolidColorBrush(color);
                            LEDColor2.BeginAnimation(SolidColorBrush.ColorProperty, _colorAnimation, HandoffBehavior.Compose);
                            break;
                        case 3:
                            LEDColor = new SolidColorBrush(color);
                            LEDColor.BeginAnimation(SolidColorBrush.ColorProperty, _colorAnimation, HandoffBehavior.Compose);
                            break;
                    }
                }

                if (_lightingData.Direction == Core.Model.DataStructure.Enums.LedDirections.LeftToRight)
                {
                    switch (_swipeZone)
                    {
                        case 0:
                            LEDColor = new SolidColorBrush(color);
                            LEDColor.BeginAnimation(SolidColorBrush.ColorProperty, _colorAnimation,
                                HandoffBehavior.Compose);
                            break;
                        case 1:
                            LEDColor2 = new SolidColorBrush(color);
                            LEDColor2.BeginAnimation(SolidColorBrush.ColorProperty, _colorAnimation,
                                HandoffBehavior.Compose);
                            break;
                        case 2:
                            LEDColor3 = new SolidColorBrush(color);
                            LEDColor3.BeginAnimation(SolidColorBrush.ColorProperty, _colorAnimation,
                                HandoffBehavior.Compose);
                            break;
                        case 3:
                            LEDColor4 = new SolidColorBrush(color);
                            LEDColor4.BeginAnimation(SolidColorBrush.ColorProperty, _colorAnimation,
                                HandoffBehavior.Compose);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogError(string.Format("SwipeDa_Completed Exception: {0}", ex));
            }
        }

        #region IXVEVO Animation

        /// <summary>
        /// Draws the audio pulse on the overlay: bass sets the alpha of the two outer stops in
        /// colour [1], and treble the alpha of the two middle stops in colour [0]. Levels are
        /// scaled by 2.55 and truncated to a byte, so a level of 50 gives alpha 127, and the colour
        /// list needs at least two entries.
        /// </summary>
        private void StartAudioPulsePreview(int bass, int treble)
        {
            var effectColors = new List<Color>();
            effectColors.AddRange(_effectColors);

            GradientStopCollection stops = new GradientStopCollection
            {
                new GradientStop(Color.FromArgb((byte)(bass * 2.55), effectColors[1].R, effectColors[1].G, effectColors[1].B), 0.0),
                new GradientStop(Color.FromArgb((byte)(treble * 2.55), effectColors[0].R, effectColors[0].G, effectColors[0].B), 0.33),
                new GradientStop(Color.FromArgb((byte)(treble * 2.55), effectColors[0].R, effectColors[0].G, effectColors[0].B), 0.66),
                new GradientStop(Color.FromArgb((byte)(bass * 2.55), effectColors[1].R, effectColors[1].G, effectColors[1].B), 1.0),
            };

            LEDColor5 = new LinearGradientBrush(stops, new Point(0, 0.5), new Point(1, 0.5));
        }

        /// <summary>
        /// Theme1 gets four colours, a yellow inserted after its first colour followed by the
        /// second and third theme colours; other themes use the effect colours unchanged.
        /// </summary>
        private List<Color> GetWaveEffectColors()
        {
            var colors = new List<Color>();
            if (_lightingData.Theme == Core.Model.DataStructure.Enums.CommonAnimationTheme.Theme1)
            {
                colors.Add(_effectColors[0]);
                //yellow
                colors.Add(Color.FromArgb(0xee, 0xff, 0xff, 0));
                colors.Add(_effectColors[1]);
                colors.Add(_effectColors[2]);
            }
            else
            {
                colors.AddRange(_effectColors);
            }

            return colors;
        }

        /// <summary>
        /// Steps get shorter as the colour count grows, so a full pass through the colours takes a
        /// fixed time: 1.2 × speed for Theme1 and speed / 2.5 otherwise. With Theme1's four colours
        /// and a speed of 2 s, each step lasts 0.6 s.
        /// </summary>
        private TimeSpan GetWaveDuration(double speed)
        {
            if (_lightingData.Theme == Core.Model.DataStructure.Enums.CommonAnimationTheme.Theme1)
            {
                return TimeSpan.FromSeconds(speed * 1.2 / _waveColors.Count);
            }
            else
            {
                return TimeSpan.FromSeconds(speed / 2.5 / _waveColors.Count);
            }
        }

        /// <summary>
        /// Theme1 runs the galaxy wave, which recolours every stop; other themes run the
        /// single-stop wave.
        /// </summary>
        private void WaveDa_Completed(object sender, EventArgs e)
        {
            if (_lightingData.Theme == Core.Model.DataStructure.Enums.CommonAnimationTheme.Theme1)
            {
                WaveGalaxyDa_Completed(null, null);
            }
            else
            {
                WaveEffectDa_Completed(null, null);
            }
        }

        /// <summary>
        /// One step of the single-stop wave. The first step creates four dark grey stops at offsets
        /// 0.125, 0.375, 0.625 and 0.875. Each step fades every stop towards grey, then animates
        /// the stop at _wavePosition, counted from the right for RightToLeft, towards the wave
        /// colours from _colorIndex on.
        /// </summary>
        private void WaveEffectDa_Completed(object sender, EventArgs e)
        {
            try
            {
                // The count is 0 only right after StartPreview cleared the list, so this set-up
                // runs once per Wave start.
                if ( _waveColors?.Count == 0)
                {
                    double offset = 0.125;
                    double offsetIncrement = 0.25;
                    _waveColors = GetWaveEffectColors();
                    for (int i = 0; i < 4; i++)
                    {
                        _waveStops.Add(new GradientStop(Color.FromRgb(32, 32, 32), offset));
                        offset += offsetIncrement;
                    }
                }

                var speed = Core.Model.DataStructure.Modules.OrisaLighting.LightingAniColorSpeedHelper.GetColorCycleSpeed(_lightingData.Speed);
                TimeSpan duration = GetWaveDuration(speed);

                // Each step assigns a new brush over the same stops, which raises the change
                // notification for LEDColor5.
                LEDColor5 = new LinearGradientBrush(_waveStops, new Point(0, 0.5), new Point(1, 0.5));
                List<Storyboard> sbList = new List<Storyboard>();
                List<ColorAnimation> caList = new List<ColorAnimation>();

                // tmpIndex walks the colours from _colorIndex, so with four colours and
                // _colorIndex 2 the targets are colours 2, 3, 0 and 1.
                int tmpIndex = _colorIndex;
                _waveColors.ForEach(x =>
                {
                    var ca = new ColorAnimation
                    {
                        Duration = duration,
                        BeginTime = TimeSpan.FromSeconds(0.1),
                        To = _waveColors[tmpIndex],
                    };
                    tmpIndex = (tmpIndex + 1) % _waveColors.Count;
                    caList.Add(ca);

                    Storyboard sb = new Storyboard();
                    Storyboard.SetTarget(ca, LEDColor5.GradientStops[1]);
                    Storyboard.SetTargetProperty(ca, new PropertyPath(GradientStop.ColorProperty));
                    sb.Children.Add(ca);
                    sbList.Add(sb);
                });

                Storyboard sb5 = new Storyboard();

                var ca5 = new ColorAnimation
                {
                    Duration = duration,
                    BeginTime = TimeSpan.FromSeconds(0),
                    To = Colors.Gray,
                };

                // ca5 fades towards gray; the line below applies it to every stop, not only to
                // stop 0, which is named as its storyboard target.
                Storyboard.SetTarget(ca5, LEDColor5.GradientStops[0]);
                Storyboard.SetTargetProperty(ca5, new PropertyPath(GradientStop.ColorProperty));
                sb5.Children.Add(ca5);

                bool isRightToLeft = this._lightingData.Direction == Core.Model.DataStructure.Enums.LedDirections.RightToLeft;

                // Every stop, including the one about to be highlighted, first gets the fade to
                // gray.
                LEDColor5.GradientStops?.ToList()?.ForEach(x => x.BeginAnimation(GradientStop.ColorProperty, ca5));

                if (!isRightToLeft)
                {
                    caList.ForEach(x =>
                    {
                        LEDColor5.GradientStops[_wavePosition].BeginAnimation(GradientStop.ColorProperty, x);
                    });
                }
                else
                {
                    int position = LEDColor5.GradientStops.Count - 1 - _wavePosition;
                    caList.ForEach(x =>
                    {
                        LEDColor5.GradientStops[position].BeginAnimation(GradientStop.ColorProperty, x);
                    });
                }

                // When _colorIndex wraps to 0, the highlight moves one stop; with four colours
                // that is every fourth step, and after four moves it is back at the first stop.
                _colorIndex = (_colorIndex + 1) % _waveColors.Count;
                if (_colorIndex == 0)
                {
                    _wavePosition = (_wavePosition + 1) % 4;
                }
            }
            catch (Exception ex)
            {
                this.LogError("StartWavePreview Exception: " + ex.Message);
            }
        }

        /// <summary>
        /// One galaxy wave step. The first step creates one stop per wave colour at offsets 0.125,
        /// 0.375 and on in 0.25 steps, each starting in its own colour. Each step then indexes
        /// stops 0 to 3, which Theme1's four colours from GetWaveEffectColors supply, and moves
        /// every stop one colour along the sequence.
        /// </summary>
        private void WaveGalaxyDa_Completed(object sender, EventArgs e)
        {
            try
            {
                if (_waveColors?.Count == 0)
                {
                    double offset = 0.125;
                    double offsetIncrement = 0.25;
                    _waveColors = GetWaveEffectColors();
                    _waveColors.ForEach(x =>
                    {
                        _waveStops.Add(new GradientStop(x, offset));
                        offset += offsetIncrement;
                    });
                }

                var speed = Core.Model.DataStructure.Modules.OrisaLighting.LightingAniColorSpeedHelper.GetColorCycleSpeed(_lightingData.Speed);
                TimeSpan duration = GetWaveDuration(speed);

                LEDColor5 = new LinearGradientBrush(_waveStops, new Point(0, 0.5), new Point(1, 0.5));

                Storyboard sb1 = new Storyboard();
                Storyboard sb2 = new Storyboard();
                Storyboard sb3 = new Storyboard();
                Storyboard sb4 = new Storyboard();

                // ca1 to ca4 target colours _colorIndex + 0 to + 3 modulo the count, so at
                // _colorIndex 1 with four colours they head for colours 1, 2, 3 and 0.
                var ca1 = new ColorAnimation
                {
                    Duration = duration,
                    BeginTime = TimeSpan.FromSeconds(0.1),
                    To = _waveColors[_colorIndex]
                };
                Storyboard.SetTarget(ca1, LEDColor5.GradientStops[1]);
                Storyboard.SetTargetProperty(ca1, new PropertyPath(GradientStop.ColorProperty));
                sb2.Children.Add(ca1);

                var ca2 = new ColorAnimation
                {
                    Duration = duration,
                    BeginTime = TimeSpan.FromSeconds(0),
                    To = _waveColors[(_colorIndex + 1) % _waveColors.Count]
                };
                Storyboard.SetTarget(ca2, LEDColor5.GradientStops[2]);
                Storyboard.SetTargetProperty(ca2, new PropertyPath(GradientStop.ColorProperty));
                sb3.Children.Add(ca2);

                var ca3 = new ColorAnimation
                {
                    Duration = duration,
                    BeginTime = TimeSpan.FromSeconds(0.1),
                    To = _waveColors[(_colorIndex + 2) % _waveColors.Count]
                };
                Storyboard.SetTarget(ca3, LEDColor5.GradientStops[3]);
                Storyboard.SetTargetProperty(ca3, new PropertyPath(GradientStop.ColorProperty));
                sb4.Children.Add(ca3);

                var ca4 = new ColorAnimation
                {
                    Duration = duration,
                    BeginTime = TimeSpan.FromSeconds(0),
                    To = _waveColors[(_colorIndex + 3) % _waveColors.Count],
                };
                Storyboard.SetTarget(ca4, LEDColor5.GradientStops[0]);
                Storyboard.SetTargetProperty(ca4, new PropertyPath(GradientStop.ColorProperty));
                sb1.Children.Add(ca4);

                if (_lightingData.Direction == Core.Model.DataStructure.Enums.LedDirections.RightToLeft)
                {
                    // Right-to-left applies ca4 to stop 0, left-to-right to stop 3. The four
                    // storyboards begun below have their own targets set as well.
                    LEDColor5.GradientStops[0].BeginAnimation(GradientStop.ColorProperty, ca4);
                    LEDColor5.GradientStops[1].BeginAnimation(GradientStop.ColorProperty, ca1);
                    LEDColor5.GradientStops[2].BeginAnimation(GradientStop.ColorProperty, ca2);
                    LEDColor5.GradientStops[3].BeginAnimation(GradientStop.ColorProperty, ca3);
                }
                else
                {
                    LEDColor5.GradientStops[3].BeginAnimation(GradientStop.ColorProperty, ca4);
                    LEDColor5.GradientStops[2].BeginAnimation(GradientStop.ColorProperty, ca1);
                    LEDColor5.GradientStops[1].BeginAnimation(GradientStop.ColorProperty, ca2);
                    LEDColor5.GradientStops[0].BeginAnimation(GradientStop.ColorProperty, ca3);
                }

                sb1.Begin();
                sb2.Begin();
                sb3.Begin();
                sb4.Begin();

                // Advancing by one shifts every stop's target one colour along, so after as many
                // steps as there are colours the pattern is back where it began.
                _colorIndex = (_colorIndex + 1) % _waveColors.Count;
            }
            catch (Exception ex)
            {
                this.LogError("StartWavePreview Exception: " + ex.Message);
            }
        }
        #endregion

        #region Confetti
        /// <summary>
        /// Palette for the confetti effect; StartConfettiPreview seeds its four stops with the
        /// first four entries and cycles each stop's animations through all six.
        /// </summary>
        private readonly List<Color> _confettiColors = new List<Color>() {
            Color.FromRgb(255, 170, 160),
            Color.FromRgb(100, 255, 160),
            Color.FromRgb(100, 170, 255),
            Color.FromRgb(0xd9, 0xdc, 0xd8),
            Color.FromRgb(100, 0xfc, 0xf8),
            Color.FromRgb(0xd9, 0xfc, 0xa0),
        };

        /// <summary>
        /// Kept as a field so StopPreview can stop it when another effect starts.
        /// </summary>
        private readonly Storyboard _confettiEffectSB = new Storyboard();

        /// <summary>
        /// Builds the confetti overlay: four stops evenly spaced at 0, 1/3, 2/3 and 1. For each
        /// stop it creates six forever-repeating colour animations that step through consecutive
        /// palette colours from a random start. Any exception is swallowed, which leaves the off
        /// look that StartPreview set.
        /// </summary>
        private void StartConfettiPreview(object sender, EventArgs e)
        {
            try
            {
                List<Color> colorList = new List<Color>() { _confettiColors[0], _confettiColors[1], _confettiColors[2], _confettiColors[3] };
                GradientStopCollection stops = new GradientStopCollection();
                List<ColorAnimation> colorAnimations = new List<ColorAnimation>();
                // speed is 2.6 × the colour-cycle speed: each animation lasts speed / 6, and begin
                // times within a stop's group rise by speed / 4. With a cycle speed of 1 s,
                // animations last about 0.43 s and start at 0, 0.65, 1.3 s and so on.
                var speed = Core.Model.DataStructure.Modules.OrisaLighting.LightingAniColorSpeedHelper.GetColorCycleSpeed(_lightingData.Speed) * 2.6; ;
                var speedSpan = TimeSpan.FromSeconds(speed);
                var beginTime = 0d;
                var beginIncrement = (double)speedSpan.TotalSeconds / colorList.Count;
                double offset = 0;
                // Dividing by Count - 1 puts the first stop at offset 0 and the last at exactly 1.
                double offsetIncrement = 1.0 / (colorList.Count - 1);
                colorList.ForEach(x =>
                {
                    stops.Add(new GradientStop(x, offset));
                    offset += offsetIncrement;
                    Random rnd = new Random();
                    // Next(0, 5) returns 0 to 4, so a stop's first colour can be any palette entry
                    // except the sixth.
                    int index = rnd.Next(0, 5);
                    // Begin times restart at 0 for each stop, so every stop's group of six
                    // animations starts together at the first offset.
                    beginTime = 0d;
                    _confettiColors.ForEach(color =>
                    {
                        colorAnimations.Add(new ColorAnimation
                        {
                            From = _confettiColors[index],
                            To = _confettiColors[(index + 1) % _confettiColors.Count],
                            BeginTime = TimeSpan.FromSeconds(beginTime),
                            Duration = TimeSpan.FromSeconds(speed / _confettiColors.Count),
                            RepeatBehavior = RepeatBehavior.Forever
                        });
                        beginTime += beginIncrement;
                        index = (index + 1) % _confettiColors.Count;
                    });
                });

                LEDColor5 = new LinearGradientBrush(stops, new Point(0, 0.5), new Point(1, 0.5));

                int daIndex = 0;
                // Animations are applied in creation order, and the k-th goes to stop k mod 4, so
                // the 24 animations give each stop six.
                colorAnimations.ForEach(da =>
                {
                    _confettiEffectSB.Children.Add(da);
                    Storyboard.SetTarget(da, LEDColor5);
                    Storyboard.SetTargetProperty(da, new PropertyPath(GradientStop.ColorProperty));
                    LEDColor5?.GradientStops[daIndex++ % LEDColor5?.GradientStops.Count ?? 0]
                        .BeginAnimation(GradientStop.ColorProperty, da, HandoffBehavior.SnapshotAndReplace);
                });
                _confettiEffectSB.Completed += OnConfettiEffectSB_Completed;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Begins the confetti storyboard again whenever it completes.
        /// </summary>
        private void OnConfettiEffectSB_Completed(object sender, EventArgs e)
        {
            _confettiEffectSB.Begin();
        }

        #endregion

        /// <summary>
        /// Audio events carry bass in Item1 and treble in Item2; the redraw is queued on the UI
        /// dispatcher with BeginInvoke, so the publisher does not wait for it.
        /// </summary>
        private void ReceivedAudioData(Tuple<int, int> audioData)
        {
            int bass = audioData.Item1;
            int treble = audioData.Item2;
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                StartAudioPulsePreview(bass, treble);
            }));
        }
    }
}
