/*
 * Drives a lighting colour picker for several animation effects. For Sound it is a two-zone
 * bass/treble picker, for Starlight a list of up to four colour slots, and it also shows live
 * CPU/GPU readings. Assigning CurrentAniData picks the effect branch that reshapes the visible
 * button sets. Picker colour changes come in through CustomColor_ColorChangedEvent and are written
 * into CurrentAniData.CustomColors at the selected zone or slot index, followed by
 * SendColorDataChangedEvent. Performance messages fill two static caches shared by every instance
 * and then relabel the four vitals items. CurrentAniData must be set before any colour or
 * add/delete event arrives, because those handlers read its Effect without a null check.
 */
using IXVEVO.Omen.Core.Analytics;
using IXVEVO.Omen.Core.Common;
using IXVEVO.Omen.Core.Common.PipeUtility;
using IXVEVO.Omen.Core.Common.Utilities;
using IXVEVO.Omen.Core.Model.DataStructure.Enums;
using IXVEVO.Omen.Core.Model.DataStructure.Structs;
using IXVEVO.Omen.Core.UI.Common.Converter;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.Core.UI.Common.Properties;
using IXVEVO.Omen.Core.UI.Common.ViewModels;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Prism.Commands;

namespace IXVEVO.Omen.DraxLightingModule.ViewModels
{
    /// <summary>
    /// Adds two extra controls to the shared picker: the V2 bass/treble zone toggles and the V2
    /// add/delete colour slots, both created lazily. It also keeps a slider drag flag that lets a
    /// caller tell a finished drag from one still in progress.
    /// </summary>
    public class DojoAnimationColorPickerViewModel : AnimationColorPickerViewModel
    {
        #region Initialization : SystemVitals Display & Bass / Treble 2 Zone Control V2

        /// <summary>
        /// Set only by the first constructor; when the other constructor is used it stays null and
        /// MouseLeftButtonUp has no callback to run.
        /// </summary>
        private readonly System.Action _sliderChangedCompletedAction;
        /// <summary>
        /// Set on mouse down and cleared on mouse up, so it is true only while the left button is
        /// held on the slider.
        /// </summary>
        private bool _isSliderDragging;

        private DelegateCommand _mouseLeftButtonDownCommand;
        public bool IsSliderDragging => _isSliderDragging;
        public DelegateCommand MouseLeftButtonDownCommand => _mouseLeftButtonDownCommand ??= new DelegateCommand(MouseLeftButtonDown);

        private DelegateCommand _mouseLeftButtonUpCommand;
        public DelegateCommand MouseLeftButtonUpCommand => _mouseLeftButtonUpCommand ??= new DelegateCommand(MouseLeftButtonUp);


        /// <summary>
        /// Maps each vital to a format string holding one {0} placeholder, which receives the
        /// reading with its unit or "N/A". The vitals labelling code indexes it directly, so a
        /// vital missing from it throws.
        /// </summary>
        private readonly Dictionary<SystemVitals, string> _systemVitalsString = new Dictionary<SystemVitals, string>();

        private ObservableCollection<IMenuItem> _systemVitalsDisplayCollection;
        /// <summary>
        /// Static, so every instance reads and writes the same GPU and CPU snapshots. A message for
        /// one device updates only its own cache, and the labels for the other device keep its last
        /// values.
        /// </summary>
        private static PerformanceMonitorData_Simple _gpu_Perf_Data;
        private static PerformanceMonitorData_Simple _cpu_Perf_Data;

        private void MouseLeftButtonDown()
        {
            _isSliderDragging = true;
        }

        /// <summary>
        /// Ends a drag by clearing the flag and pushing the whole CurrentAniData through
        /// SendColorDataChangedEvent once. The optional callback runs after that send.
        /// </summary>
        private void MouseLeftButtonUp()
        {
            _isSliderDragging = false;
            SendColorDataChangedEvent(CurrentAniData);
            _sliderChangedCompletedAction?.Invoke();
        }

        public ObservableCollection<IMenuItem> SystemVitalsDisplayCollection
        {
            get { return _systemVitalsDisplayCollection; }
            set { SetProperty(ref _systemVitalsDisplayCollection, value); }
        }

        /// <summary>
        /// The value flows down into CurrentAniData only when data is present and the value
        /// differs. The backing field is always updated, so with no data the property still
        /// notifies.
        /// </summary>
        public override int Brightness
        {
            get { return _brightness; }
            set
            {
                if (CurrentAniData != null)
                {
                    if (CurrentAniData.Brightness != value)
                    {
                        CurrentAniData.Brightness = value;
                    }

                }
                SetProperty(ref _brightness, value);
            }
        }

        /// <summary>
        /// Every assignment reaches RegisterSystemVitalsCallback, including one that repeats the
        /// current value. true subscribes to performance updates and false dismisses them.
        /// </summary>
        public override bool SystemVitalsModeVisible
        {
            get { return _systemVitalsModeVisible; }
            set
            {
                SetProperty(ref _systemVitalsModeVisible, value);
                RegisterSystemVitalsCallback(value);
            }
        }

        /// <summary>
        /// Starts visible. SwitchThemeButtonCollection hides it only for WavingFlag and Starlight.
        /// </summary>
        private bool _colorSchemeVisible = true;
        public bool ColorSchemeVisible

        {
            get { return _colorSchemeVisible; }
            set { SetProperty(ref _colorSchemeVisible, value); }
        }

        /// <summary>
        /// This overload keeps the release callback; like the one below, it fills the vitals
        /// format strings and the vitals list and subscribes to ColorChangedEvent.
        /// </summary>
        public DojoAnimationColorPickerViewModel(System.Action sliderChangedCompletedAction, string groupNamePrefix, System.Windows.Controls.Orientation orientation = System.Windows.Controls.Orientation.Vertical)
            : this(groupNamePrefix, orientation)
        {
            _sliderChangedCompletedAction = sliderChangedCompletedAction;
        }


        /// <summary>
        /// This overload fills the vitals format table and subscribes to colour changes, but has no
        /// slider release callback.
        /// </summary>
        public DojoAnimationColorPickerViewModel(string groupNamePrefix, System.Windows.Controls.Orientation orientation = System.Windows.Controls.Orientation.Vertical)
            : base(groupNamePrefix, orientation)
        {
            _systemVitalsString = new Dictionary<SystemVitals, string>();
            // Label plus ": {0}" gives, for example, the CPU temperature text followed by ": 55℃"
            // once the placeholder is filled.
            string part = ": {0}";
            _systemVitalsString.Add(SystemVitals.CPU_Utilization, Resources.Text_CPU_Utilization + part);
            _systemVitalsString.Add(SystemVitals.CPU_Temperature, Resources.Text_CPU_Temperature + part);
            _systemVitalsString.Add(SystemVitals.GPU_Utilization, Resources.Text_GPU_Utilization + part);
            _systemVitalsString.Add(SystemVitals.GPU_Temperature, Resources.Text_GPU_Temperature + part);

            // Its MenuData strings are the enum names. The vitals code parses them back with
            // Enum.Parse, so they must stay exact SystemVitals names.
            SystemVitalsDisplayCollection = GetSystemVitalsDisplayCollection();

            // Reading the property builds the two bass/treble toggles now. The Sound branch of the
            // colour handler indexes [0] and writes by position, and that needs the items to
            // exist.
            _ = BassTrebleButtonCollectionV2;

            // Routes picker colour changes to this class's override, which is chosen by effect.
            ColorChangedEvent += CustomColor_ColorChangedEvent;
        }

        /// <summary>
        /// Lists the four vitals in a fixed order. Only MenuData is filled here; MenuName gets its
        /// text once readings arrive.
        /// </summary>
        private ObservableCollection<IMenuItem> GetSystemVitalsDisplayCollection()
        {
            ObservableCollection<IMenuItem> systemVitalsDisplayCollection = new ObservableCollection<IMenuItem>()
            {
                new MenuItem { MenuData = SystemVitals.CPU_Utilization.ToString()},
                new MenuItem { MenuData = SystemVitals.CPU_Temperature.ToString()},
                new MenuItem { MenuData = SystemVitals.GPU_Utilization.ToString()},
                new MenuItem { MenuData = SystemVitals.GPU_Temperature.ToString()}
            };
            return systemVitalsDisplayCollection;
        }

        /// <summary>
        /// Subscribes this instance with ReceiveMsg_PerformanceMonitor as its handler, or dismisses
        /// it. Both calls go through the same SystemVitalsInfoUtility singleton.
        /// </summary>
        public void RegisterSystemVitalsCallback(bool needMonitoring)
        {
            if (needMonitoring)
            {
                SystemVitalsInfoUtility.Instance.AddPerformanceMonitorCallback(this, ReceiveMsg_PerformanceMonitor);
            }
            else
            {
                SystemVitalsInfoUtility.Instance.DismissPerformanceMonitorCallback(this);
            }
        }

        /// <summary>
        /// Labels every vitals item from a dictionary of readings. Each vital in the display list
        /// must be a key, or the indexer throws. A reading of -1 shows "N/A"; otherwise
        /// temperatures get ℃ and utilisations get %. For example, GPU_Utilization 42 becomes "…:
        /// 42%".
        /// </summary>
        private void UpdateSystemVitalsInfo(Dictionary<SystemVitals, double> systemDatas)
        {
            foreach (var item in SystemVitalsDisplayCollection)
            {
                var systemVital = (SystemVitals)Enum.Parse(typeof(SystemVitals), item.MenuData.ToString());
                string value = systemDatas[systemVital].ToString();
                string valueString = systemDatas[systemVital] != -1 ? string.Empty : "N/A";
                if (valueString == string.Empty)
                {
                    valueString = (systemVital == (SystemVitals.CPU_Temperature))
                        || systemVital == (SystemVitals.GPU_Temperature) ? value + "℃" : value + "%";
                }
                item.MenuName = string.Format(_systemVitalsString[systemVital], valueString);
            }

        }


        /// <summary>
        /// Expects a PerseusRevMsg whose SendParameter holds JSON for one device. Only GPU and CPU
        /// perf function types update a cache; any other type leaves both caches alone, but the
        /// labels are still rebuilt below.
        /// </summary>
        private void ReceiveMsg_PerformanceMonitor(object obj)
        {

            PerseusRevMsg message = (PerseusRevMsg)obj;
            if (message.FuncType == (int)FuncType.GET_GPU_PERF_DATA)
            {

                // Dispatcher.Invoke is synchronous, so the cache copy finishes before the label
                // loop below reads it. The deserialise and copy run on the UI thread.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    var data = JsonConvert.DeserializeObject<PerformanceMonitorData_Simple>(message.SendParameter as string);
                    PerformanceMonitorHelper.Copy_PerformanceMonitorData_Simple(ref _gpu_Perf_Data, data);
                });

            }
            else if (message.FuncType == (int)FuncType.GET_CPU_PERF_DATA)
            {

                Application.Current.Dispatcher.Invoke(() =>
                {
                    var data = JsonConvert.DeserializeObject<PerformanceMonitorData_Simple>(message.SendParameter as string);
                    PerformanceMonitorHelper.Copy_PerformanceMonitorData_Simple(ref _cpu_Perf_Data, data);
                });

            }
            //update system vitals
            foreach (var item in SystemVitalsDisplayCollection)
            {
                var systemVital = (SystemVitals)Enum.Parse(typeof(SystemVitals), item.MenuData.ToString());
                // Stays 0 for a vital with no case, so such an item would read "0%".
                int value = 0;
                switch (systemVital)
                {
                    case SystemVitals.CPU_Utilization:
                        value = _cpu_Perf_Data.UsageInt;

                        break;
                    case SystemVitals.GPU_Utilization:
                        value = _gpu_Perf_Data.UsageInt;
                        break;
                    case SystemVitals.CPU_Temperature:
                        value = _cpu_Perf_Data.TemperatureInt;
                        break;
                    case SystemVitals.GPU_Temperature:
                        value = _gpu_Perf_Data.TemperatureInt;
                        break;
                    default:
                        break;
                }
                string text = value.ToString();
                var valueString = value != -1 ? string.Empty : "N/A";
                if (valueString == string.Empty)
                {
                    valueString = (systemVital == (SystemVitals.CPU_Temperature))
                        || systemVital == (SystemVitals.GPU_Temperature) ? text + "℃" : text + "%";
                }
                item.MenuName = string.Format(_systemVitalsString[systemVital], valueString);


            }
        }



        #endregion

        #region Initialization : Color Scheme
        /// <summary>
        /// Takes an int that is compared against LightingAniMode values. SystemVitals rebuilds the
        /// theme items with all four themes. Sound only shows the scheme area and leaves the theme
        /// items as they are. WavingFlag and Starlight hide it. Any other mode rebuilds the themes
        /// without Theme1.
        /// </summary>
        public void SwitchThemeButtonCollection(int mode)
        {
            switch (mode)
            {
                case (int)LightingAniMode.SytemVitals:
                    CreateThemeItems(
                        themeList: new List<CommonAnimationTheme> { CommonAnimationTheme.Theme1, CommonAnimationTheme.Theme2, CommonAnimationTheme.Theme3, CommonAnimationTheme.Theme4 },
                        MenuStyle: null);
                    ColorSchemeVisible = true;
                    break;
                case (int)LightingAniMode.WavingFlag:
                case (int)LightingAniMode.Starlight:
                    ColorSchemeVisible = false;
                    break;
                case (int)LightingAniMode.Sound:
                    ColorSchemeVisible = true;
                    break;
                default:
                    CreateThemeItems(
                        themeList: new List<CommonAnimationTheme> { CommonAnimationTheme.Theme2, CommonAnimationTheme.Theme3, CommonAnimationTheme.Theme4 },
                        MenuStyle: null);
                    ColorSchemeVisible = true;
                    break;
            }
        }
        #endregion

        #region Common Animation UpdateInfo
        /// <summary>
        /// The bass/treble item chosen last. Colour changes in Sound mode repaint it, and it drives
        /// the picker in UpdateColorPickerValue.
        /// </summary>
        protected SelectedZoneMenuItem _selectedZoneItem;
        protected int _currentEffectIndex = -1;
        /// <summary>
        /// -1 until a bass/treble toggle is matched. While it stays -1, a Sound colour change seeds
        /// the toggles from CustomColors instead of writing a colour.
        /// </summary>
        protected int _selectedZoneItemIndex = -1;
        /// <summary>
        /// The base setter stores the value, and then the new Effect picks how the V2 controls
        /// look. A null data object gives a null Effect, which lands in the default branch.
        /// </summary>
        public override LightingAnimationData CurrentAniData
        {
            get { return _currentAniData; }
            protected set
            {
                base.CurrentAniData = value;
                switch (_currentAniData?.Effect)
                {

                    case (int)LightingAniMode.Sound:
                        {
                            UpdateDirectionButtonCollection();
                            // Fills the V2 slots from CustomColors and checks slot 0.
                            UpdateSelectedEditColorV2(0);
                            AddDelColorButtonsVisibleV2 = false;
                            break;
                        }
                    case (int)LightingAniMode.WavingFlag:
                        {
                            UpdateDirectionButtonCollection();
                            AddDelColorButtonsVisibleV2 = false;

                            break;
                        }
                    case (int)LightingAniMode.Starlight:
                        {
                            SchemeButtonsVisible = false;
                            ThemeButtonsVisible = false;
                            // Starlight is the only effect that shows the V2 add/delete slots, and
                            // it hides the scheme, theme, older add/delete and audio controls.
                            AddDelColorButtonsVisibleV2 = true;
                            AddDelColorButtonsVisible = false;
                            AudioModeVisble = false;
                            UpdateDirectionButtonCollection();
                            // Runs before UpdateSelectedEditColorV2 so that slot colours and
                            // visibility are set from the new CustomColors before slot 0 is
                            // checked.
                            UpdateAddDelColorButtonCollectionV2();
                            UpdateSelectedEditColorV2(0);
                        }
                        break;

                    default:
                        // The assignment inside Any evaluates to false, so Any never stops early
                        // and every V2 slot ends up unchecked.
                        AddDelColorButtonCollectionV2?.Any(x => x.MenuChecked = false);
                        AddDelColorButtonsVisibleV2 = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Expects CurrentAniData to be set. Sound writes the colour to the selected bass/treble
        /// zone, and Starlight writes it to the checked slot. Any other effect falls back to the
        /// base handling.
        /// </summary>
        protected override void CustomColor_ColorChangedEvent(System.Windows.Media.SolidColorBrush obj)
        {
            switch (_currentAniData.Effect)
            {
                case (int)LightingAniMode.Sound:
                    if (_selectedZoneItem != null)
                    {
                        _selectedZoneItem.MenuBackgroundBrush = obj;
                    }

                    // Once a zone is selected, the zone click runs again to sync the picker. The
                    // colour then goes into CustomColors at that zone's index (0 bass, 1 treble)
                    // and is sent on.
                    if (_selectedZoneItemIndex > -1)
                    {
                        BassTrebleButtonClickV2(_selectedZoneItem);
                        CurrentAniData.CustomColors[_selectedZoneItemIndex] = obj;
                        SendColorDataChangedEvent(CurrentAniData);
                    }
                    else
                    {
                        // With no zone chosen yet, the stored colours are copied onto the toggles
                        // by position, and then bass is selected. That selection sets the index,
                        // so later changes go down the branch above.
                        int _idx = 0;
                        CurrentAniData.CustomColors?.ForEach(x => BassTrebleButtonCollectionV2[_idx++].curcolor.MenuBackgroundBrush = x);
                        BassTrebleButtonClickV2(BassTrebleButtonCollectionV2[0].curcolor);
                    }

                    break;
                case (int)LightingAniMode.Starlight:

                    // The checked V2 slot's position in the collection is the CustomColors index
                    // it edits. With no slot checked the change is dropped.
                    var selectItem = (KBLightingAniMenuItem)AddDelColorButtonCollectionV2.FirstOrDefault(x => x.MenuChecked);
                    if (selectItem != null)
                    {
                        var selectedIndex = AddDelColorButtonCollectionV2.IndexOf(selectItem);
                        selectItem.MenuBackgroundBrush = obj;
                        CurrentAniData.CustomColors[selectedIndex] = obj;
                        SendColorDataChangedEvent(CurrentAniData);
                    }

                    break;
                default:
                    base.CustomColor_ColorChangedEvent(obj);

                    break;
            }
        }

        /// <summary>
        /// Copies CustomColors onto the V2 slots by position, but only while no slot is checked.
        /// RedrawAddDelColorButtonsV2 unchecks every slot first so this copy runs.
        /// </summary>
        private void InitAddDelColorButtonCollectionV2()
        {
            int _idx = 0;
            {
                if (AddDelColorButtonCollectionV2.FirstOrDefault(x => x.MenuChecked) == null)
                {
                    CurrentAniData.CustomColors?.ForEach(x => ((KBLightingAniMenuItem)AddDelColorButtonCollectionV2[_idx++]).MenuBackgroundBrush = x);

                }
            }
        }
        #endregion

        #region Common Animation Direction Button V2
        public const string DIRECTION_LEFT_DEFAULT_IMAGE = "/IXVEVO.Omen.Core.UI.Common;component/Assets/KBLightingDirection/left-default.png";
        public const string DIRECTION_LEFT_HOVER_IMAGE = "/IXVEVO.Omen.Core.UI.Common;component/Assets/KBLightingDirection/left-hover.png";
        public const string DIRECTION_LEFT_ACTIVE_IMAGE = "/IXVEVO.Omen.Core.UI.Common;component/Assets/KBLightingDirection/left-active.png";

        public const string DIRECTION_RIGHT_DEFAULT_IMAGE = "/IXVEVO.Omen.Core.UI.Common;component/Assets/KBLightingDirection/right-default.png";
        public const string DIRECTION_RIGHT_HOVER_IMAGE = "/IXVEVO.Omen.Core.UI.Common;component/Assets/KBLightingDirection/right-hover.png";
        public const string DIRECTION_RIGHT_ACTIVE_IMAGE = "/IXVEVO.Omen.Core.UI.Common;component/Assets/KBLightingDirection/right-active.png";

        /// <summary>
        /// Expects DirectionButtonCollection to hold KBLightingMenuItem entries, left at index 0
        /// and right at 1. It gives both the V2 arrow images and the shared direction style.
        /// </summary>
        private void UpdateDirectionButtonCollection()
        {
            var kbDirectLeftNew = (KBLightingMenuItem)DirectionButtonCollection[0];
            kbDirectLeftNew.MenuImage = DIRECTION_LEFT_DEFAULT_IMAGE;
            kbDirectLeftNew.MenuImageOver = DIRECTION_LEFT_HOVER_IMAGE;
            kbDirectLeftNew.MenuImagePressed = DIRECTION_LEFT_ACTIVE_IMAGE;
            kbDirectLeftNew.MenuStyle = System.Windows.Application.Current.Resources["AniAniDirectionButtonStyle2B"] as Style;

            var kbDirectRightNew = (KBLightingMenuItem)DirectionButtonCollection[1];
            kbDirectRightNew.MenuImage = DIRECTION_RIGHT_DEFAULT_IMAGE;
            kbDirectRightNew.MenuImageOver = DIRECTION_RIGHT_HOVER_IMAGE;
            kbDirectRightNew.MenuImagePressed = DIRECTION_RIGHT_ACTIVE_IMAGE;
            kbDirectRightNew.MenuStyle = System.Windows.Application.Current.Resources["AniAniDirectionButtonStyle2B"] as Style;
        }

        #endregion

        #region Common Animation Zone Bass/Treble Control V2

        /// <summary>
        /// A plain field wrapper with no change notification, so bindings don't see writes made
        /// through it.
        /// </summary>
        public int SelectedZoneItemIndex
        {
            get { return _selectedZoneItemIndex; }
            set { _selectedZoneItemIndex = value; }
        }


        private ObservableCollection<KBLightingInfoValue> _bassTrebleButtonCollectionV2;
        private ObservableCollection<KBLightingInfoValue> _bassTrebleButtonCollection;

        /// <summary>
        /// Built once on first read. Bass sits at index 0 and treble at 1, which are the
        /// CustomColors indices the Sound branch writes. Both share one group name and the same
        /// click command.
        /// </summary>
        public ObservableCollection<KBLightingInfoValue> BassTrebleButtonCollectionV2
        {
            get
            {
                if (_bassTrebleButtonCollectionV2 == null)
                {
                    _bassTrebleButtonCollectionV2 = new ObservableCollection<KBLightingInfoValue>
                    {
                        new KBLightingInfoValue
                        {
                        curcolor = new SelectedZoneMenuItem
                            {
                                MenuAutomationId = "LightingAnimationColorschemeBassButton",
                                MenuLightingCommand = BassTrebleClickedCommandV2,
                                MenuTag = 0,
                                MenuStyle = System.Windows
                                .Application
                                .Current
                                .Resources["ToggleCurColor"] as Style,
                                MenuWidth = 130,
                                MenuName = Resources.Text_BassCapital,
                                MenuGroupName = "DraxKbBassTreble",
                                MenuChecked = false
                            }
                        },
                        new KBLightingInfoValue
                        {
                        curcolor = new SelectedZoneMenuItem
                            {
                                MenuAutomationId = "LightingAnimationColorschemeTrebleButton",
                                MenuLightingCommand = BassTrebleClickedCommandV2,
                                MenuTag = 0,
                                MenuStyle = System.Windows.Application
                                .Current
                                .Resources["ToggleCurColor"] as Style,
                                MenuWidth = 130,
                                MenuName = Resources.Text_TrebleCapital,
                                MenuGroupName = "DraxKbBassTreble",
                                MenuChecked = false
                            }
                        }
                    };
                }
                return _bassTrebleButtonCollectionV2;
            }
        }

        /// <summary>
        /// Backed by its own field, apart from the V2 collection, and filled only through its
        /// setter.
        /// </summary>
        public ObservableCollection<KBLightingInfoValue> SelectionButtonCollection
        {
            get { return _bassTrebleButtonCollection; }
            set { SetProperty(ref _bassTrebleButtonCollection, value); }
        }

        private DelegateCommand<object> _bassTrebleClickedCommandV2;
        public DelegateCommand<object> BassTrebleClickedCommandV2 => _bassTrebleClickedCommandV2 ??= new
                    DelegateCommand<object>(BassTrebleButtonClickV2);
        /// <summary>
        /// Finds the clicked item by reference among the two toggles, then records its index and
        /// checks it. An object that matches neither leaves the previous index in place, but it
        /// still becomes the selected zone.
        /// </summary>
        private void BassTrebleButtonClickV2(object obj)
        {
            _selectedZoneItem = obj as SelectedZoneMenuItem;
            for (int i = 0; i < BassTrebleButtonCollectionV2.Count; i++)
            {
                if (BassTrebleButtonCollectionV2[i].curcolor == _selectedZoneItem)
                {
                    _selectedZoneItemIndex = i;
                    BassTrebleButtonCollectionV2[i].curcolor.MenuChecked = true;
                    break;
                }
            }

            UpdateColorPickerValue();
        }

        /// <summary>
        /// Passes the zone's brush as a string, for example "#FFFF0000" for opaque red. A zone with
        /// no brush passes null.
        /// </summary>
        protected void UpdateColorPickerValue()
        {
            if (!_selectedZoneItem.IsNull())
                UpdateColorPickerValue(_selectedZoneItem.MenuBackgroundBrush?.ToString());
        }

        protected void UpdateColorPickerValue(string colorStr)
        {

            // In basic mode the swatch whose colour string equals the zone's is checked and all
            // others are unchecked. No match leaves every swatch unchecked.
            if (VisibilityBasic == Visibility.Visible)
            {
                foreach (ColorPickerMenuItem menuItem in ColorButtonCollection)
                {
                    menuItem.MenuChecked = (menuItem.MenuColor.ToString().Equals(colorStr));
                }
            }
            else if (colorStr != null)//Visibility.Collapsed - Advanced mode
            {
                // A zone without a brush gives a null string, which leaves the sliders as they are.
                HueThumbColor = BrightThumbColor = (SolidColorBrush)KBAdvColorConverter.conv.ConvertFromString(colorStr);
                // The parsed colour is split into HSL parts through the shared converter.
                // Saturation goes into its field, and hue and brightness go through their
                // properties.
                var rgb = HueThumbColor.Color;
                _saturationValue = (int)KBAdvColorConverter.ConvertRGBtoHSL(rgb.R, rgb.G, rgb.B, SharedLightingConsts.HSL.Saturation);
                HueValue = (int)KBAdvColorConverter.ConvertRGBtoHSL(rgb.R, rgb.G, rgb.B, SharedLightingConsts.HSL.Hue);
                BrightValue = (int)KBAdvColorConverter.ConvertRGBtoHSL(rgb.R, rgb.G, rgb.B, SharedLightingConsts.HSL.Brightness);
                // Replaces the zone's brush with a new one parsed from the same string, but only
                // when the zone already had a brush.
                if (_selectedZoneItem?.MenuBackgroundBrush != null)
                {
                    _selectedZoneItem.MenuBackgroundBrush = (SolidColorBrush)KBAdvColorConverter.conv.ConvertFromString(colorStr);
                }
            }
        }


        #endregion

        #region Common Animation Add/Del Color Control V2

        /// <summary>
        /// Four slots named and tagged "1" to "4". Only the first starts visible, and all start
        /// disabled until colours are laid out over them.
        /// </summary>
        private ObservableCollection<IMenuItem> _addDelColorButtonCollectionV2;
        public ObservableCollection<IMenuItem> AddDelColorButtonCollectionV2

        {
            get
            {
                if (_addDelColorButtonCollectionV2 == null)
                {
                    _addDelColorButtonCollectionV2 = new ObservableCollection<IMenuItem>();
                    for (int i = 1; i <= 4; i++)
                    {
                        KBLightingAniMenuItem kbAddDel = new KBLightingAniMenuItem
                        {
                            MenuName = i.ToString(),
                            MenuCommand = AniAddDeleteColorCheckedCommandV2,
                            MenuAddCommand = AniAddColorClickCommand,
                            MenuDeleteCommand = AniDeleteColorClickCommand,
                            MenuData = i.ToString(),
                            MenuVisibility = i == 1,
                            MenuEnabled = false,
                            MenuGroupName = groupNamePrefix + "AniDelColor",
                            MenuImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/kb-lighting-delete-icon.png",
                            MenuImage2 = "/IXVEVO.Omen.Core.UI.Common;component/Assets/kb-lighting-add-color.png"
                        };

                        _addDelColorButtonCollectionV2.Add(kbAddDel);
                    }
                }
                return _addDelColorButtonCollectionV2;
            }
            set { SetProperty(ref _addDelColorButtonCollectionV2, value); }
        }

        private bool _addDelColorButtonsVisibleV2 = true;
        public bool AddDelColorButtonsVisibleV2
        {
            get { return _addDelColorButtonsVisibleV2; }
            set
            {
                SetProperty(ref _addDelColorButtonsVisibleV2, value);
            }
        }

        private DelegateCommand<string> _aniAddDeleteColorCheckedCommandV2;
        public DelegateCommand<string> AniAddDeleteColorCheckedCommandV2 => _aniAddDeleteColorCheckedCommandV2 ??= new DelegateCommand<string>(OnAniAddDeleteColorCheckedV2);

        /// <summary>
        /// Receives the 1-based slot text and subtracts one, so "2" addresses slot 1. Non-numeric
        /// text makes int.Parse throw. The call acts only in Starlight: it checks the slot and
        /// marks the swatch with the same colour.
        /// </summary>
        private void OnAniAddDeleteColorCheckedV2(string obj)
        {
            var idx = int.Parse(obj.ToString());
            idx--;
            //idx equas button index - 1
            if (CurrentAniData.Effect == (int)LightingAniMode.Starlight)
            {
                var kbAddDel = (KBLightingAniMenuItem)AddDelColorButtonCollectionV2[idx];
                if (kbAddDel != null)
                {
                    kbAddDel.MenuChecked = true;
                    foreach (ColorPickerMenuItem menuItem in ColorButtonCollection)
                    {
                        var color = kbAddDel.MenuBackgroundBrush.Color.ToString();
                        menuItem.MenuChecked = menuItem.MenuColor.ToString().Equals(color);
                    }
                }
            }
        }

        /// <summary>
        /// Starlight's "+" adds a colour while a slot is free; the slots are then redrawn, as for a
        /// new effect, with the new colour selected.
        /// </summary>
        protected override void OnAddColorClick(string obj)
        {
            // The "+" works only while CustomColors has fewer entries than the four slots. With 3
            // colours it adds a fourth, and at 4 it is ignored.
            if (CurrentAniData.CustomColors.Count < AddDelColorButtonCollectionV2.Count)
            {
                base.OnAddColorClick(obj);
                RedrawAddDelColorButtonsV2();
            }
        }

        /// <summary>"−" deletes its own slot's colour; the slots are redrawn with the last colour selected.</summary>
        protected override void OnDeleteColorClick(string obj)
        {
            base.OnDeleteColorClick(obj);
            RedrawAddDelColorButtonsV2();
        }

        /// <summary>
        /// Unchecks every slot so InitAddDelColorButtonCollectionV2 will copy colours, lays out
        /// visibility, then selects the last colour. With 3 colours slot 2 is checked. With none
        /// the index is -1 and nothing is checked.
        /// </summary>
        private void RedrawAddDelColorButtonsV2()
        {
            foreach (var item in AddDelColorButtonCollectionV2)
            {
                item.MenuChecked = false;
            }
            UpdateAddDelColorButtonCollectionV2();
            UpdateSelectedEditColorV2(CurrentAniData.CustomColors.Count - 1);
        }

        /// <summary>
        /// Slots below the colour count are shown and enabled. Higher slots are hidden, disabled
        /// and have their add/delete control hidden. Every delete button starts hidden here.
        /// </summary>
        private void UpdateAddDelColorButtonCollectionV2()
        {
            InitAddDelColorButtonCollectionV2();
            for (int i = 0; i < AddDelColorButtonCollectionV2.Count; i++)
            {
                var kbAddDel = (KBLightingAniMenuItem)AddDelColorButtonCollectionV2[i];
                if (i >= CurrentAniData.CustomColors.Count)
                {
                    kbAddDel.MenuVisibility = false;
                    kbAddDel.MenuEnabled = false;
                    kbAddDel.MenuAniAddDelButtonVisibility = false;
                }
                else
                {
                    kbAddDel.MenuVisibility = true;
                    kbAddDel.MenuEnabled = true;
                }
                kbAddDel.MenuDeleteBtnVisibility = false;

            }
        }

        /// <summary>
        /// Gives slots below the colour count their colours. The slot right after the last colour
        /// is hidden but left enabled, and slots past it are hidden and disabled. With 2 colours:
        /// slots 0 and 1 coloured, slot 2 hidden and enabled, slot 3 hidden and disabled.
        /// </summary>
        private void UpdateSelectedEditColorV2(int selectedIdx)
        {
            var checkCount = CurrentAniData.CustomColors.Count;


            for (int i = 0; i < AddDelColorButtonCollectionV2.Count; i++)
            {
                var menuItem = (KBLightingAniMenuItem)AddDelColorButtonCollectionV2[i];

                menuItem.MenuEnabled = true;
                menuItem.MenuVisibility = true;
                if (i < checkCount)
                {
                    menuItem.MenuBackgroundBrush = CurrentAniData.CustomColors[i];

                }
                else if (i == checkCount)
                {
                    menuItem.MenuVisibility = false;
                }
                else
                {
                    menuItem.MenuVisibility = false;
                    menuItem.MenuEnabled = false;
                }

                // Only the slot at selectedIdx is checked here, and it is handed with its index to
                // UpdateDeleteBtnVisibility. Other slots keep their checked state.
                if (i == selectedIdx)
                {
                    ((MenuItem)menuItem).MenuChecked = true;
                    UpdateDeleteBtnVisibility(menuItem, i);
                }
            }
        }
        #endregion
    }
}
