/*
 * Drives an on-screen static keyboard lighting editor. The user picks a template from a dropdown:
 * multizone, or one of four two-zone presets. They assign keys to zones by clicking or rubber-band
 * dragging over a key layout, color each zone, and then apply, discard or reset to defaults.
 * Stored settings arrive as a published KBStaticModeData, which RefreshLastSetting keeps in
 * staticModeData and uses to rebuild the key list and pick the template; selecting a template runs
 * TemplateChange, whose CurrentMode setter repaints every key from saved or default data. Each
 * key's MenuTag holds its zone index, with -1 meaning no zone in multizone. Most edits preview by
 * sending the whole KeysCollection to the lighting model, while SetColorToHW copies the screen
 * state back into staticModeData before sending it. Because the CurrentMode setter and most
 * handlers read staticModeData and KeysCollection, RefreshLastSetting must have run before the
 * template, navigation or mouse paths are used.
 */
using IXVEVO.Omen.Core.Analytics;
using IXVEVO.Omen.Core.Common.Events;
using IXVEVO.Omen.Core.Model.Device.Models;
using IXVEVO.Omen.Core.UI.Common.Converter;
using IXVEVO.Omen.Core.UI.Common.Events;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.Core.UI.Common.ViewModels;
using IXVEVO.Omen.DraxLightingModule.Enums;
using IXVEVO.Omen.DraxLightingModule.Events;
using IXVEVO.Omen.DraxLightingModule.Models;
using Prism;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using KeyboardLightingConsts = IXVEVO.Omen.Core.UI.Common.Models.KeyboardLightingConsts;
using MenuItem = IXVEVO.Omen.Core.UI.Common.Models.MenuItem;
using Point = System.Windows.Point;
using Thickness = System.Windows.Thickness;
using IXVEVO.Omen.DraxLightingModule.Properties;

namespace IXVEVO.Omen.DraxLightingModule.ViewModels
{
    public class KBStaticModeControlViewModel : KBLightingBaseViewModel, INavigationAware, IActiveAware
    {
        private string _templateMenuLabel;
        private IMenuItem _templateComboBox;
        private KBLightingMenuItem _applyButton;
        private KBLightingMenuItem _discardButton;
        private KBLightingMenuItem _resetDefaultButton;

        /// <summary>
        /// Two fixed zone buttons tagged 0 and 1, used by the four preset templates; the
        /// CurrentMode setter points ZoneButtonCollection at it for any non-multizone mode.
        /// </summary>
        private ObservableCollection<KBLightingInfoValue> _normalZoneButtonCollection;
        /// <summary>
        /// Created up front so that RefreshMultiZoneButtonCollection can Clear it and the
        /// CurrentMode setter can alias it before any zone is ever added. Its buttons' MenuTag
        /// values are kept equal to their positions, and key tags index into it.
        /// </summary>
        private ObservableCollection<KBLightingInfoValue> _multiZoneButtonCollection = new ObservableCollection<KBLightingInfoValue>();

        /// <summary>
        /// Toggled between 104 and 272 by the CurrentMode setter, so the zone panel grows to fit
        /// the multizone list.
        /// </summary>
        private int _zonePanelHeight;

        /// <summary>
        /// Rubber-band rectangle; its left, top, width and height are in the ListBox coordinates
        /// returned by e.GetPosition(sender), the same space as each key's MenuLeft and MenuTop.
        /// </summary>
        private IMenuItem _dragSelectionMenuItem;
        private IMenuItem _addZoneMenuItem;
        private IMenuItem _deleteAllZonesMenuItem;

        /// <summary>
        /// One entry per row of the key layout; rows that share a key name share one
        /// AllKeysKeyMenuItem, so one key item can sit behind several entries. Positions in this
        /// list are the integers stored in saved keyCollection and KeyList data.
        /// </summary>
        private ObservableCollection<KBLightingInfoValue> _keysCollection;
        private Style _kbBackgroundImageStyle;

        /// <summary>
        /// Only assign through CurrentMode, whose setter rebuilds the zone panel and recolors every
        /// key as a side effect.
        /// </summary>
        private KbStaticMode _currentMode;
        /// <summary>
        /// Index of the zone being edited; compared against each key's MenuTag and used to index
        /// ZoneButtonCollection.
        /// </summary>
        private int _currentZone;

        /// <summary>
        /// Alias for either NormalZoneButtonCollection or MultiZoneButtonCollection, swapped by the
        /// CurrentMode setter; it is never a copy.
        /// </summary>
        private ObservableCollection<KBLightingInfoValue> _zoneButtonCollection;

        protected IKBLightingDraxModel _lightingModel;

        /// <summary>
        /// Builds zone labels such as "Zone 2" from the localized zone word and a number.
        /// </summary>
        private const string ShowNameFormat = "{0} {1}";
        private const int DefaultZonePanelHeight = 104;
        private const int MultiZonePanelHeight = 272;

        private const double LabelSliderSpaceHeightStaticMode = 21;
        private const double HueBrightSpaceWidthStaticMode = 48.0;

        /// <summary>
        /// Saved mode (Mode), per-mode user data (ModeDataList) and per-mode defaults
        /// (DefaultModeDataList, indexed by mode value). It is null until RefreshLastSetting
        /// receives it, and Apply and Reset Default edit it in place.
        /// </summary>
        protected KBStaticModeData staticModeData;
        /// <summary>
        /// When true, TemplateChange skips the preview push even while the view is active; it is
        /// protected, so derived types can set it.
        /// </summary>
        protected bool _notSetLightingToHW = false;

        /// <summary>
        /// Drag distance in WPF units that must be exceeded before a press becomes a rubber-band
        /// drag; e.g. moving from (10,10) to (13,14) gives a length of exactly 5, which stays a
        /// click.
        /// </summary>
        private static readonly double DragThreshold = 5;
        /// <summary>
        /// Set on mouse down and cleared on mouse up; mouse moves only count while it is set.
        /// </summary>
        bool isLeftMouseButtonDownOnWindow = false;
        /// <summary>
        /// True once the press has moved past DragThreshold; mouse up then applies the rectangle as
        /// a selection.
        /// </summary>
        bool isDraggingSelectionRect = false;
        /// <summary>
        /// Press position in ListBox coordinates; it is the fixed corner of the rubber band.
        /// </summary>
        Point origMouseDownPoint;

        public string TemplateMenuLabel
        {
            get { return _templateMenuLabel; }
            set { SetProperty(ref _templateMenuLabel, value); }
        }

        public IMenuItem TemplateComboBox
        {
            get { return _templateComboBox; }
            set { SetProperty(ref _templateComboBox, value); }
        }

        public KBLightingMenuItem ApplyButton
        {
            get { return _applyButton; }
            set { SetProperty(ref _applyButton, value); }
        }

        public KBLightingMenuItem DiscardButton
        {
            get { return _discardButton; }
            set { SetProperty(ref _discardButton, value); }
        }

        public KBLightingMenuItem ResetDefaultButton
        {
            get { return _resetDefaultButton; }
            set { SetProperty(ref _resetDefaultButton, value); }
        }

        public ObservableCollection<KBLightingInfoValue> NormalZoneButtonCollection
        {
            get { return _normalZoneButtonCollection; }
            set { SetProperty(ref _normalZoneButtonCollection, value); }
        }
        public ObservableCollection<KBLightingInfoValue> MultiZoneButtonCollection
        {
            get { return _multiZoneButtonCollection; }
            set { SetProperty(ref _multiZoneButtonCollection, value); }
        }

        public int ZonePanelHeight
        {
            get { return _zonePanelHeight; }
            set { SetProperty(ref _zonePanelHeight, value); }
        }

        public IMenuItem DragSelectionMenuItem
        {
            get { return _dragSelectionMenuItem; }
            set { SetProperty(ref _dragSelectionMenuItem, value); }
        }
        public IMenuItem AddZoneMenuItem
        {
            get { return _addZoneMenuItem; }
            set { SetProperty(ref _addZoneMenuItem, value); }
        }
        public IMenuItem DeleteAllZonesMenuItem
        {
            get { return _deleteAllZonesMenuItem; }
            set { SetProperty(ref _deleteAllZonesMenuItem, value); }
        }
        public ObservableCollection<KBLightingInfoValue> KeysCollection
        {
            get { return _keysCollection; }
            set { SetProperty(ref _keysCollection, value); }
        }
        public Style KbBackgroundImageStyle
        {
            get { return _kbBackgroundImageStyle; }
            set { SetProperty(ref _kbBackgroundImageStyle, value); }
        }

        private KbStaticMode CurrentMode
        {
            get => _currentMode;
            // Repaints the whole editor for the new mode: saved user data for that mode wins,
            // otherwise the mode's defaults are used. Assigning the same value again is used
            // elsewhere to force this repaint.
            set
            {
                // Stored first because the rest of the setter reads CurrentMode.
                _currentMode = value;
                if (CurrentMode == KbStaticMode.Multizone)
                {
                    ZonePanelHeight = MultiZonePanelHeight;
                    ZoneButtonCollection = MultiZoneButtonCollection;
                }
                else
                {
                    ZonePanelHeight = DefaultZonePanelHeight;
                    ZoneButtonCollection = NormalZoneButtonCollection;
                }

                // Becomes true when ModeDataList holds an entry for this mode, meaning the user
                // saved something; it also decides at the end whether Reset Default is enabled.
                bool IsUserSetLastTimes = false;

                foreach (var staticModeColor in staticModeData.ModeDataList)
                {
                    // Only the first entry whose Mode matches is used, thanks to the break at the
                    // end of this branch.
                    if (staticModeColor.Mode == (int)CurrentMode)
                    {
                        IsUserSetLastTimes = true;

                        if (staticModeColor.Mode == (int)KbStaticMode.Multizone)
                        {
                            // Zone buttons are rebuilt from the saved zones before the keys are
                            // tagged, so key tags line up with button positions.
                            RefreshMultiZoneButtonCollection();
                            for (int i = 0; i < KeysCollection.Count; i++)
                            {
                                // keyCollection is keyed by position in KeysCollection, as written
                                // by UpdateMultizoneMenuItem, so a saved layout only maps
                                // correctly onto a key list built the same way.
                                if (staticModeColor.keyCollection.ContainsKey(i))
                                {
                                    var multiZoneData = new MultiZoneData();
                                    // The first saved zone whose KeyList holds this key position
                                    // supplies the key's zone index and color; if none does, the
                                    // fresh MultiZoneData is used as is.
                                    foreach (var multiZone in staticModeColor.MultiZones)
                                    {
                                        if (multiZone.KeyList.Contains(i))
                                        {
                                            multiZoneData = multiZone;
                                            break;
                                        }
                                    }                                

                                    KeysCollection[i].curKeyItem.MenuTag = multiZoneData.Index;
                                    // Only keys in zone 0 start checked, matching the first zone
                                    // button that TemplateChange and OnNavigatedTo select
                                    // afterwards.
                                    KeysCollection[i].curKeyItem.MenuChecked = ((multiZoneData.Index == 0) ? 1 : 0) != 0;
                                    UpdateSingleKeyColor(KeysCollection[i], multiZoneData.Color);
                                }
                                else
                                {
                                    // -1 marks a key that belongs to no multizone zone; it is
                                    // painted with the no-color brush, which UpdateSingleKeyColor
                                    // swaps for the model's background brush.
                                    KeysCollection[i].curKeyItem.MenuTag = -1;
                                    KeysCollection[i].curKeyItem.MenuChecked = false;
                                    UpdateSingleKeyColor(KeysCollection[i], KbLightingConst.NoColorHWBrush);
                                }
                            }
                        }
                        else
                        {
                            for (int i = 0; i < KeysCollection.Count; i++)
                            {
                                // For presets only the first zone's keys are stored (see
                                // SetColorToHW), so a missing key position means the key belongs
                                // to the second zone.
                                if (staticModeColor.keyCollection.ContainsKey(i))
                                {
                                    KeysCollection[i].curKeyItem.MenuTag = 0;
                                    KeysCollection[i].curKeyItem.MenuChecked = true;
                                    UpdateSingleKeyColor(KeysCollection[i], staticModeColor.BrushZone0);
                                }
                                else
                                {
                                    KeysCollection[i].curKeyItem.MenuTag = 1;
                                    KeysCollection[i].curKeyItem.MenuChecked = false;
                                    UpdateSingleKeyColor(KeysCollection[i], staticModeColor.BrushZone1);
                                }
                            }

                            // Zone buttons take the saved colors so the picker shows them once a
                            // zone is selected.
                            KBLightingInfoValue ZoneButton1 = ZoneButtonCollection[(int)StaticModeZoneEnum.Zone1];
                            KBLightingInfoValue ZoneButton2 = ZoneButtonCollection[(int)StaticModeZoneEnum.Zone2];
                            ZoneButton1.curcolor.MenuBackgroundBrush = staticModeColor.BrushZone0;
                            ZoneButton2.curcolor.MenuBackgroundBrush = staticModeColor.BrushZone1;
                        }
                        break;
                    }
                }

                if (!IsUserSetLastTimes)
                {
                    // Defaults are indexed by the mode's integer value, so DefaultModeDataList
                    // must be ordered like KbStaticMode and must be loaded (see
                    // OnLightingModuleNavigateChange).
                    var staticModeDefColor = staticModeData.DefaultModeDataList[(int)CurrentMode];

                    if (CurrentMode == KbStaticMode.Multizone)
                    {
                        RefreshMultiZoneButtonCollection();
                        foreach (var key in KeysCollection)
                        {
                            // A default Zone0KeyCollection listing "All" puts every key in zone 0;
                            // otherwise keys are matched by name.
                            if (staticModeDefColor.Zone0KeyCollection.Contains(key.curKeyItem.MenuName)
                                || staticModeDefColor.Zone0KeyCollection.Contains("All"))
                            {
                                key.curKeyItem.MenuTag = 0;
                                key.curKeyItem.MenuChecked = true;
                                UpdateSingleKeyColor(key, staticModeDefColor.BrushZone0);
                            }
                            else
                            {
                                key.curKeyItem.MenuTag = -1;
                                key.curKeyItem.MenuChecked = false;
                                UpdateSingleKeyColor(key, KbLightingConst.NoColorHWBrush);
                            }
                        }
                    }
                    else
                    {
                        // Preset defaults: listed key names go to the first zone and every other
                        // key to the second, so in a preset every key ends up in one of the two
                        // zones.
                        KBLightingInfoValue zoneBtn1 = ZoneButtonCollection[(int)StaticModeZoneEnum.Zone1];
                        KBLightingInfoValue zoneBtn2 = ZoneButtonCollection[(int)StaticModeZoneEnum.Zone2];
                        zoneBtn1.curcolor.MenuBackgroundBrush = staticModeDefColor.BrushZone0;
                        zoneBtn2.curcolor.MenuBackgroundBrush = staticModeDefColor.BrushZone1;

                        foreach (var key in KeysCollection)
                        {
                            if (staticModeDefColor.Zone0KeyCollection.Contains(key.curKeyItem.MenuName))
                            {
                                key.curKeyItem.MenuTag = 0;
                                key.curKeyItem.MenuChecked = true;
                                UpdateSingleKeyColor(key, staticModeDefColor.BrushZone0);
                            }
                            else
                            {
                                key.curKeyItem.MenuTag = 1;
                                key.curKeyItem.MenuChecked = false;
                                UpdateSingleKeyColor(key, staticModeDefColor.BrushZone1);
                            }
                        }
                    }
                }

                // Reset Default is only offered when there is saved user data for this mode to
                // remove.
                ResetDefaultButton.MenuEnabled = IsUserSetLastTimes;
            }
        }

        private int CurrentZone
        {
            get => _currentZone;
            set => _currentZone = value;
        }

        private ObservableCollection<KBLightingInfoValue> ZoneButtonCollection
        {
            get => _zoneButtonCollection;
            set => _zoneButtonCollection = value;
        }

        /// <summary>
        /// True when any key is checked; it scans the whole list on each read and returns false for
        /// an empty list.
        /// </summary>
        private bool IsKeySelected
        {
            get
            {
                foreach (var key in KeysCollection)
                {
                    if (key.curKeyItem.MenuChecked)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Vertical-orientation overload; it leaves the lighting model, buttons and collections
        /// unset.
        /// </summary>
        public KBStaticModeControlViewModel(IAnalyticsService analyticsService)
            :base (analyticsService, Orientation.Vertical)
        {
        }

        /// <summary>
        /// The factory calls read command properties that create their commands lazily, and
        /// NormalZoneButtonCollection is built before any mode change can alias it. KeysCollection
        /// is not built here; it waits for the first KBStaticModeData message.
        /// </summary>
        public KBStaticModeControlViewModel(IAnalyticsService analyticsService, IKBLightingDraxModel lightingModel)
            :base (analyticsService, Orientation.Horizontal)
        {
            _lightingModel = lightingModel;

            KbBackgroundImageStyle = GetKbBackgroundImageStyle();
            TemplateMenuLabel = Properties.Resources.Text_Template;
            TemplateComboBox = GetTemplateComboBox();
            ApplyButton = GetApplyButton();
            DiscardButton = GetDiscardButton();
            ResetDefaultButton = GetResetDefaultButton();
            NormalZoneButtonCollection = GetNormalZoneButtonCollection();
            ZonePanelHeight = DefaultZonePanelHeight;
            DragSelectionMenuItem = GetDragSelectionMenuItem();
            AddZoneMenuItem = GetAddZoneMenuItem();
            DeleteAllZonesMenuItem = GetDeleteAllZonesMenuItem();
            ColorPickerBasicBtn = GetColorPickerBasicBtn("DraxKbStaticBasicAdv");
            ColorPickerAdvancedBtn = GetColorPickerAdvBtn("DraxKbStaticBasicAdv");
            ColorPickerBasicColorLabel = Properties.Resources.Text_Color;
            ColorButtonCollection = GetColorButtonCollection("DraxStaticKBColorBtn");

            BorderHeight = LabelSliderSpaceHeightStaticMode;
            BorderWidth = HueBrightSpaceWidthStaticMode;
            HueSliderImage = @"/IXVEVO.Omen.Core.UI.Common;component/Assets/kb-lighting-hue-gradient.png";
            BrightSliderImage = @"/IXVEVO.Omen.Core.UI.Common;component/Assets/kb-lighting-gradient.png";
            LabelHue = Properties.Resources.Text_Hue;
            LabelBright = IXVEVO.Omen.Core.UI.Common.Properties.Resources.Text_Intensity;
            // Shows of the static panel trigger loading of the default data when it is missing.
            OmenPubSubEventBase<DraxLightingEvents<DraxSwitchViews>, DraxSwitchViews>.Instance.Subscribe(OnLightingModuleNavigateChange);
            // Mouse and key events from the keyboard view arrive through pub/sub rather than
            // direct bindings.
            OmenPubSubEventBase<KBLightingEvents<KbMouseEventObject>, KbMouseEventObject>.Instance.Subscribe(KeyboardMouseEvent);
            OmenPubSubEventBase<KBLightingEvents<KbKeyEventObject>, KbKeyEventObject>.Instance.Subscribe(KeyboardKeyEvent);
            // Each published KBStaticModeData replaces the stored data and the key layout.
            OmenPubSubEventBase<KBLightingEvents<KBStaticModeData>, KBStaticModeData>.Instance.Subscribe(RefreshLastSetting);
        }
        /// <summary>
        /// Rebuilds the key list for the data's keyboard language and selects the stored template
        /// in the dropdown, whose MenuSelectionChangedCommand is TemplateChange.
        /// </summary>
        private void RefreshLastSetting(KBStaticModeData obj)
        {
            staticModeData = obj;
            KeysCollection = GetAllKeysCollection(staticModeData.Language);
            ((ComboBoxMenuItem)TemplateComboBox).MenuSelectedIndex = staticModeData.Mode;
        }

        /// <summary>
        /// Runs when the template dropdown changes. It resets the picker to Basic, repaints through
        /// CurrentMode, previews the result, selects the first zone and sets Apply and Discard.
        /// </summary>
        private void TemplateChange(ComboBoxMenuItem obj)
        {
            ColorPickerBasicBtn.MenuChecked = true;
            ColorPickerAdvancedBtn.MenuChecked = false;
            VisibilityBasic = Visibility.Visible;

            // The dropdown index is cast directly to KbStaticMode, so the items in
            // GetTemplateComboBox must stay in enum order.
            CurrentMode = (KbStaticMode)obj.MenuSelectedIndex;

            if (!_lightingModel.IsLightingControlledByOther)
            {
                // While the main window is still loading and the keyboard is already in static
                // mode, the colors are pushed with the flag set to true; otherwise they are only
                // previewed when this view is active and not suppressed.
                if ((_lightingModel.KeyboardMode == KeyboardMode.Static) && !System.Windows.Application.Current.MainWindow.IsLoaded)
                {
                    _lightingModel.SetKeyColor(KeysCollection, true, "");
                }     
                else if (IsActive && !_notSetLightingToHW)
                {
                    _lightingModel.SetKeyColor(KeysCollection, false, "");
                }
            }
                
            // The guard is needed because a saved multizone entry with no zones leaves the list
            // empty.
            if (ZoneButtonCollection.Count > 0)
            {
                CurrentZone = 0;
                selectedZoneItem =  ZoneButtonCollection[CurrentZone].curcolor;
                selectedZoneItem.MenuChecked = true;
            }
            UpdateColorPickerValue();
            // Apply and Discard stay disabled only when the keyboard is already in static mode
            // with this same template; e.g. a stored FPS (2) with WASD (1) selected enables both.
            if ((_lightingModel.KeyboardMode == KeyboardMode.Static) && (staticModeData.Mode == (int)CurrentMode))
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
        /// Disables Apply and Discard, turns on Reset Default, switches the keyboard to static
        /// mode, and then writes and sends the on-screen state through SetColorToHW.
        /// </summary>
        public void OnApplyClick(string obj)
        {
            ApplyButton.MenuEnabled = false;
            DiscardButton.MenuEnabled = false;
            ResetDefaultButton.MenuEnabled = true;
            _lightingModel.SetMode(KeyboardMode.Static);
            SetColorToHW();
            OmenPubSubEventBase<AppRatingConditionMetEvent, AppRatingConditionType>.Instance.Publish(AppRatingConditionType.DraxStaticModeApplyClicked);
            // The profile-saved notice is published for every device type except one.
            if (DeviceModel.Instance.GetDevice() != IXVEVO.Omen.Core.Model.Device.Models.DeviceEnums.DeviceType.EllisFreyjaOssModel)
            {
                OmenPubSubEventBase<ProfileSettingsSavedEvent>.Instance.Publish();
            }
        }

        /// <summary>
        /// Returns the ModeDataList entry for the current mode, or creates an empty one and adds
        /// it. Once added, the CurrentMode setter treats the mode as user-set and enables Reset
        /// Default.
        /// </summary>
        protected KBStaticModeColorData GetStaticModeColorData()
        {
            KBStaticModeColorData staticModeColor = null;
            for (int i = 0; i < staticModeData.ModeDataList.Count; i++)
            {
                KBStaticModeColorData tempColor = staticModeData.ModeDataList[i];
                if (tempColor.Mode == (int)CurrentMode)
                {
                    staticModeColor = tempColor;
                    break;
                }
            }
            if (staticModeColor == null)
            {
                staticModeColor = new KBStaticModeColorData();
                staticModeColor.Mode = (int)CurrentMode;

                // Multizone entries also need a MultiZones list, which UpdateMultizoneMenuItem
                // clears and refills.
                staticModeColor.keyCollection = new Dictionary<int, SolidColorBrush>();
                if (CurrentMode == KbStaticMode.Multizone)
                {
                    staticModeColor.MultiZones = new List<MultiZoneData>();
                }
                staticModeData.ModeDataList.Add(staticModeColor);
            }

            return staticModeColor;
        }

        /// <summary>
        /// Copies the current screen into staticModeData and sends it to the lighting model. For
        /// presets it stores both zone colors plus the positions of first-zone keys; for multizone
        /// it rebuilds the zone list.
        /// </summary>
        protected void SetColorToHW()
        {
            // Records the shown template as the saved mode, which the Apply and Discard checks in
            // TemplateChange and OnNavigatedTo compare against.
            staticModeData.Mode = (int)CurrentMode;
            KBStaticModeColorData staticModeColor = GetStaticModeColorData();
            if (CurrentMode == KbStaticMode.Multizone)
            {
                UpdateMultizoneMenuItem(staticModeColor);
            }
            else
            {
                staticModeColor.BrushZone0 = ZoneButtonCollection[(int)StaticModeZoneEnum.Zone1].curcolor.MenuBackgroundBrush;
                staticModeColor.BrushZone1 = ZoneButtonCollection[(int)StaticModeZoneEnum.Zone2].curcolor.MenuBackgroundBrush;
                // Cleared before refilling so keys moved to the second zone don't linger from an
                // earlier apply.
                staticModeColor.keyCollection.Clear();
                for (int i = 0; i < KeysCollection.Count; i++)
                {
                    var item = KeysCollection[i];
                    if ((int)item.curKeyItem.MenuTag == (int)StaticModeZoneEnum.Zone1)
                    {
                        staticModeColor.keyCollection.Add(i,item.curKeyItem.MenuBackgroundBrush);
                    }
                }
            }
            if (!_lightingModel.IsLightingControlledByOther)
            {
                _lightingModel.SetKeyColor(staticModeColor, KeysCollection, false);
            }
        }

        /// <summary>
        /// Rebuilds the saved zones in button order, then files each key position under
        /// MultiZones[tag]. This relies on button tags equalling positions; e.g. with three zones a
        /// key tagged 2 goes to MultiZones[2], and keys tagged -1 are skipped.
        /// </summary>
        protected void UpdateMultizoneMenuItem(KBStaticModeColorData colorData)
        {
            colorData.MultiZones.Clear();           
            for (int i = 0; i < MultiZoneButtonCollection.Count; i++)
            {
                SelectedZoneMenuItem item = MultiZoneButtonCollection[i].curcolor;
                var zoneData = new MultiZoneData();
                zoneData.Index = (int)item.MenuTag;
                zoneData.Name = item.MenuName;
                zoneData.Color = item.MenuBackgroundBrush;
                zoneData.KeyList = new List<int>();
                colorData.MultiZones.Add(zoneData);
            }

            colorData.keyCollection.Clear();
            for (int i = 0; i < KeysCollection.Count; i++)
            {
                var key = KeysCollection[i].curKeyItem;
                int multiZoneIndex = (int)key.MenuTag;
                if (multiZoneIndex >= 0)
                {
                    colorData.MultiZones[multiZoneIndex].KeyList.Add(i);
                    colorData.keyCollection.Add(i, key.MenuBackgroundBrush);
                }                
            }
        }

        /// <summary>
        /// Publishes KeyboardMode.Static on the lighting channel; no local state is changed here.
        /// </summary>
        private void OnDiscardClick(string obj)
        {
            OmenPubSubEventBase<DraxLightingEvents<KeyboardMode>, KeyboardMode>.Instance.Publish(KeyboardMode.Static);
        }

        /// <summary>
        /// Removes the saved entry for the current mode, and then reassigns CurrentMode so the
        /// setter repaints from defaults and disables Reset Default because no user data remains.
        /// </summary>
        public void OnResetDefaultClick(string obj)
        {
            foreach (var color in staticModeData.ModeDataList)
            {
                if (color.Mode == (int)CurrentMode)
                {
                    staticModeData.ModeDataList.Remove(color);
                    // The break is needed: removing from ModeDataList while continuing the foreach
                    // would invalidate the enumerator.
                    break;
                }
            }
            CurrentMode = CurrentMode;
            // The defaults are pushed with the flag set to true and the mode's name.
            _lightingModel.SetKeyColor(KeysCollection, true, CurrentMode.ToString());

            if (ZoneButtonCollection.Count > 0)
            {
                CurrentZone = 0;
                selectedZoneItem = ZoneButtonCollection[CurrentZone].curcolor;
                selectedZoneItem.MenuChecked = true;
            }
            UpdateColorPickerValue();
            ApplyButton.MenuEnabled = false;
            DiscardButton.MenuEnabled = false;
            // staticModeData.Mode is not touched here, so the stored template stays what it was.
            _lightingModel.SetMode(KeyboardMode.Static);
            if (DeviceModel.Instance.GetDevice() != IXVEVO.Omen.Core.Model.Device.Models.DeviceEnums.DeviceType.EllisFreyjaOssModel)
            {
                OmenPubSubEventBase<ProfileSettingsSavedEvent>.Instance.Publish();
            }
        }

        /// <summary>
        /// Makes the clicked zone current and checks exactly the keys tagged with it; e.g. clicking
        /// the button tagged 1 checks every key with tag 1 and unchecks all others. It then syncs
        /// the picker to that zone.
        /// </summary>
        private void OnZoneButtonClick(object obj)
        {
            selectedZoneItem = (SelectedZoneMenuItem)obj;
            CurrentZone = Convert.ToInt16(selectedZoneItem.MenuTag);
            foreach (var item in KeysCollection)
            {
                if ((int)item.curKeyItem.MenuTag == CurrentZone)
                {
                    item.curKeyItem.MenuChecked = true;
                }
                else
                {
                    item.curKeyItem.MenuChecked = false;
                }
            }
            UpdateColorPickerValue();
        }

        private void AddZoneButtonClick(string obj)
        {
            // The new zone's index is the current count, which keeps tags equal to positions (e.g.
            // three zones give tag 3). An empty name makes GetMultiZoneItem pick the first free
            // "Zone n", and the zone starts with the no-color brush.
            var addZoneItem = GetMultiZoneItem(MultiZoneButtonCollection.Count, string.Empty, KbLightingConst.NoColorHWBrush);
            MultiZoneButtonCollection.Add(addZoneItem);
            addZoneItem.curcolor.MenuChecked = true;
            OnZoneButtonClick(addZoneItem.curcolor);

            ApplyButton.MenuEnabled = true;
            DiscardButton.MenuEnabled = true;
            ResetDefaultButton.MenuEnabled = true;
        }

        /// <summary>
        /// Deletes one multizone zone, found by reference to its button item; an unknown item is
        /// ignored. Keys in the deleted zone fall back to no zone, and the remaining zones and
        /// their keys are renumbered so tags again equal positions.
        /// </summary>
        protected virtual void DeleteZoneButtonClick(MenuItem obj)
        {
            KBLightingInfoValue deletedItem = null;
            foreach (var item in MultiZoneButtonCollection)
            {
                if (item.curcolor == obj)
                {
                    deletedItem = item;
                    break;
                }
            }
            if (deletedItem == null)
            {
                return;
            }
            MultiZoneButtonCollection.Remove(deletedItem);
            int deletedIndex = (int)deletedItem.curcolor.MenuTag;
            foreach (var key in KeysCollection)
            {
                if ((int)key.curKeyItem.MenuTag == deletedIndex)
                {
                    // In multizone, unselecting sets the key's tag to -1, so these keys cannot
                    // collide with the renumbering below.
                    SetKeySelectValue(false, key, false);
                }
            }

            // Renumbering in ascending order works because the old tags were increasing; e.g.
            // deleting zone 1 of [0,1,2] leaves [0,2], and zone 2 and its keys become 1.
            for (int z = 0; z < MultiZoneButtonCollection.Count; z++)
            {
                var zone = MultiZoneButtonCollection[z];
                foreach (var key in KeysCollection)
                {
                    if ((int)key.curKeyItem.MenuTag == (int)zone.curcolor.MenuTag)
                    {
                        key.curKeyItem.MenuTag = z;
                    }
                }
                zone.curcolor.MenuTag = z;
            }

            // The first remaining zone becomes current; with no zones left, CurrentZone and the
            // selected zone item are left as they were.
            if (MultiZoneButtonCollection.Count > 0)
            {
                MultiZoneButtonCollection[0].curcolor.MenuChecked = true;
                OnZoneButtonClick(MultiZoneButtonCollection[0].curcolor);
            }

            _lightingModel.SetKeyColor(KeysCollection, false, "");
            ApplyButton.MenuEnabled = true;
            DiscardButton.MenuEnabled = true;
            ResetDefaultButton.MenuEnabled = true;
        }

        /// <summary>
        /// Removes every zone and unselects every key; in multizone this tags each key -1 with the
        /// no-color brush. It then previews the result.
        /// </summary>
        protected virtual void DeleteAllZonesButtonClick(string obj)
        {
            MultiZoneButtonCollection.Clear();
            foreach (var key in KeysCollection)
            {
                SetKeySelectValue(false, key, false);
            }
            _lightingModel.SetKeyColor(KeysCollection, false, "");

            ApplyButton.MenuEnabled = true;
            DiscardButton.MenuEnabled = true;
            ResetDefaultButton.MenuEnabled = true;
        }

        /// <summary>
        /// Loads default data through the model the first time the static panel is shown;
        /// staticModeData must already be set.
        /// </summary>
        protected virtual void OnLightingModuleNavigateChange(DraxSwitchViews switchViews)
        {
            if (switchViews == DraxSwitchViews.StaticPanel && staticModeData.DefaultModeDataList == null)
            {
                _lightingModel.InitializeStaticData();
            }
        }

        /// <summary>
        /// Routes ListBox mouse events into the rubber-band logic. With no zone buttons the events
        /// are swallowed, because selecting a key indexes ZoneButtonCollection[CurrentZone].
        /// </summary>
        private void KeyboardMouseEvent(KbMouseEventObject obj)
        {
            if (ZoneButtonCollection.Count == 0)
            {
                obj.EventArgs.Handled = true;
                return;
            }
            if (obj.Sender is ListBox || obj.Sender is ListBoxItem)
            {
                // Events raised on a ListBoxItem are redirected to the enclosing ListBox, so
                // positions and capture always use the list's coordinates.
                ListBox sender = obj.Sender is ListBoxItem ? FindAncestor<ListBox>(obj.Sender as ListBoxItem) : obj.Sender as ListBox;
                switch (obj.Type)
                {
                    case KbMouseEventType.Unknown:
                        break;
                    case KbMouseEventType.MouseDown:
                        sender.Focus();
                        DragMouseDown(sender, obj.EventArgs);
                        break;
                    case KbMouseEventType.MouseMove:
                        DragMouseMove(sender, obj.EventArgs);
                        break;
                    case KbMouseEventType.MouseUp:
                        DragMouseUp(sender, obj.EventArgs);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Walks up the visual tree starting with the given element itself; it returns null when no
        /// ancestor of type T exists.
        /// </summary>
        public static T FindAncestor<T>(DependencyObject from) where T : class
        {
            if (from == null)
                return null;
            if (from is T)
                return from as T;
            return FindAncestor<T>(VisualTreeHelper.GetParent(from));
        }

        /// <summary>
        /// Starts a press: it records the anchor point and captures the mouse so moves and the
        /// release still arrive if the pointer leaves the list.
        /// </summary>
        private void DragMouseDown(ListBox sender,System.Windows.Input.MouseEventArgs e)
        {
            isLeftMouseButtonDownOnWindow = true;
            origMouseDownPoint = e.GetPosition(sender);
            sender.CaptureMouse();

            // A press without Ctrl while some key is checked previews the current colors and marks
            // the edit as unsaved.
            if (!(Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)))
            {
                if (IsKeySelected)
                {
                    _lightingModel.SetKeyColor(KeysCollection, false, "");
                    ApplyButton.MenuEnabled = true;
                    DiscardButton.MenuEnabled = true;
                    ResetDefaultButton.MenuEnabled = true;
                }
            }

            // Marking the event handled keeps the ListBox's own click selection from running,
            // because selection is driven through SetKeySelectValue instead.
            e.Handled = true;
        }

        /// <summary>
        /// Finishes a press. A drag applies its rectangle as a toggle. A Ctrl-click without
        /// movement toggles the key under the point through a zero-size rectangle. A plain release
        /// first unselects the ListBox's selected items and then applies the rectangle from the
        /// anchor to the release point.
        /// </summary>
        protected virtual void DragMouseUp(ListBox sender, System.Windows.Input.MouseEventArgs e)
        {
            if (isDraggingSelectionRect)
            {
                isDraggingSelectionRect = false;

                ApplyDragSelectionRect(sender);

                e.Handled = true;
            }

            if (isLeftMouseButtonDownOnWindow)
            {
                isLeftMouseButtonDownOnWindow = false;
                if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                {
                    Point curMouseDownPoint = e.GetPosition(sender);
                    if (origMouseDownPoint == curMouseDownPoint)
                    {
                        UpdateDragSelectionRect(origMouseDownPoint, curMouseDownPoint);
                        ApplyDragSelectionRect(sender);
                    }
                }
                else
                {
                    // The loop ends only once unselecting a key removes it from SelectedItems.
                    while (sender.SelectedItems.Count > 0)
                    {
                        SetKeySelectValue(false, sender.SelectedItems[0] as KBLightingInfoValue, false);
                    }
                    
                    // Without Ctrl this runs after a drag as well, so the rectangle is applied a
                    // second time after the selection has been cleared.
                    Point curMouseDownPoint = e.GetPosition(sender);
                    UpdateDragSelectionRect(origMouseDownPoint, curMouseDownPoint);
                    ApplyDragSelectionRect(sender);
                }

                // The capture taken in DragMouseDown is released here.
                sender.ReleaseMouseCapture();
                e.Handled = true;
            }
        }

        private void DragMouseMove(ListBox sender,System.Windows.Input.MouseEventArgs e)
        {
            if (isDraggingSelectionRect)
            {
                // Update the shape of the selection rubber band.
                Point curMouseDownPoint = e.GetPosition(sender);
                UpdateDragSelectionRect(origMouseDownPoint, curMouseDownPoint);
                e.Handled = true;
                return;
            }

            if (isLeftMouseButtonDownOnWindow)
            {
                // When the mouse has been down for a different of at least threshold dist, 
                // start dragging a selection rectangle.
                Point curMouseDownPoint = e.GetPosition(sender);
                // The length of a vector is never negative; e.g. a move from (0,0) to (3,4) gives
                // 5, which does not exceed DragThreshold.
                double dragDelta = (curMouseDownPoint - origMouseDownPoint).Length;
                if (Math.Abs(dragDelta) > DragThreshold)
                {
                    isDraggingSelectionRect = true;
                    InitDragSelectionRect(origMouseDownPoint, curMouseDownPoint);
                }

                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// The rectangle's bounds are set before it is shown, so it never appears at a stale
        /// position.
        /// </summary>
        private void InitDragSelectionRect(Point pt1, Point pt2)
        {
            UpdateDragSelectionRect(pt1, pt2);
            DragSelectionMenuItem.MenuVisibility = true;
        }

        /// <summary>
        /// Normalizes two corners into a top-left point and a non-negative size; e.g. (50,40) and
        /// (20,10) give x 20, y 10, width 30, height 30.
        /// </summary>
        private void UpdateDragSelectionRect(Point pt1, Point pt2)
        {
            double x, y, width, height;

            if (pt2.X < pt1.X)
            {
                x = pt2.X;
                width = pt1.X - pt2.X;
            }
            else
            {
                x = pt1.X;
                width = pt2.X - pt1.X;
            }

            if (pt2.Y < pt1.Y)
            {
                y = pt2.Y;
                height = pt1.Y - pt2.Y;
            }
            else
            {
                y = pt1.Y;
                height = pt2.Y - pt1.Y;
            }

            KBLightingMenuItem dragSel = (KBLightingMenuItem)DragSelectionMenuItem;
            dragSel.MenuLeft = x;
            dragSel.MenuTop = y;
            dragSel.MenuWidth = width;
            dragSel.MenuHeight = height;
        }

        /// <summary>
        /// Hides the rubber band and toggles every key whose rectangle intersects it, then previews
        /// all keys. A zero-size rectangle from a click still intersects the key under that point.
        /// </summary>
        private void ApplyDragSelectionRect(ListBox sender)
        {
            KBLightingMenuItem dragSel = (KBLightingMenuItem)DragSelectionMenuItem;

            dragSel.MenuVisibility = false;

            // Find the bounding box of the selection (in sCanvas coords).
            Rect dragSelectionBounds = new Rect(dragSel.MenuLeft, dragSel.MenuTop, dragSel.MenuWidth, dragSel.MenuHeight);

            // Find all items that intersect with the selection.
            List<AllKeysKeyMenuItem> sectionKeys = new List<AllKeysKeyMenuItem>();
            // sectionKeys holds key items already handled, so a key item shared by several layout
            // rows is toggled only once. The inner loop always finds at least the entry itself.
            for (int i = 0; i < KeysCollection.Count; i++)
            {
                KBLightingInfoValue kbInfo = KeysCollection[i];
                if (sectionKeys.Contains(kbInfo.curKeyItem))
                {
                    continue;
                }

                for (int j = 0; j < KeysCollection.Count; j++)
                {
                    KBLightingInfoValue kbLightInfo = KeysCollection[j];
                    if (kbLightInfo.curKeyItem == kbInfo.curKeyItem)
                    {
                        sectionKeys.Add(kbLightInfo.curKeyItem);
                        break;
                    }
                }

                // Only the shared item's geometry is tested, and it comes from the first layout
                // row with that name.
                double left = kbInfo.curKeyItem.MenuLeft;
                double top = kbInfo.curKeyItem.MenuTop;
                double width = kbInfo.curKeyItem.MenuWidth;
                double height = kbInfo.curKeyItem.MenuHeight;
                Rect curKeyRect = new Rect(left, top, width, height);
                if (dragSelectionBounds.IntersectsWith(curKeyRect))
                {
                    // Membership in the ListBox selection decides the direction of the toggle.
                    if (sender.SelectedItems.Contains((KBLightingInfoValue)kbInfo))
                    {
                        SetKeySelectValue(false, kbInfo, false);
                    }
                    else
                    {
                        SetKeySelectValue(true, kbInfo, false);
                    }
                }
            }
            _lightingModel.SetKeyColor(KeysCollection, false, "");
        }

        /// <summary>
        /// Multizone: the key leaves all zones and shows no color. Preset: the key moves to the
        /// other zone; e.g. with CurrentZone 0 it gets tag 1 and the second zone's color.
        /// </summary>
        private void UnselectedKey(KBLightingInfoValue item)
        {
            if (CurrentMode == KbStaticMode.Multizone)
            {
                UpdateSingleKeyColor(item, KbLightingConst.NoColorHWBrush);
                item.curKeyItem.MenuTag = -1;
            }
            else
            {
                int tagIndex = ((CurrentZone + 1) % 2);
                UpdateSingleKeyColor(item, ZoneButtonCollection[tagIndex].curcolor.MenuBackgroundBrush);
                item.curKeyItem.MenuTag = tagIndex;
            }               
            item.curKeyItem.MenuChecked = false;
        }

        /// <summary>
        /// A multizone key already tagged with any zone is only unchecked, never moved, so it must
        /// leave its zone first. Otherwise the key joins the current zone with its color.
        /// </summary>
        private void SelectedKey(KBLightingInfoValue item)
        {
            if ((CurrentMode == KbStaticMode.Multizone) && ((int)item.curKeyItem.MenuTag != -1))
            {
                item.curKeyItem.MenuChecked = false;
                return;
            }
            UpdateSingleKeyColor(item, ZoneButtonCollection[CurrentZone].curcolor.MenuBackgroundBrush);
            item.curKeyItem.MenuTag = CurrentZone;
            item.curKeyItem.MenuChecked = true;
        }

        /// <summary>
        /// All callers in this class pass isSetKeyColor false and send the colors themselves
        /// afterwards.
        /// </summary>
        private void SetKeySelectValue(bool isSelected, KBLightingInfoValue item, bool isSetKeyColor)
        {
            if (isSelected)
            {
                SelectedKey(item);
            }
            else
            {
                UnselectedKey(item);
            }

            if (isSetKeyColor)
            {
                if (!_lightingModel.IsLightingControlledByOther)
                {
                    _lightingModel.SetKeyColor(KeysCollection, false, "");
                }
            }

            // The first change after a clean state enables Apply, Discard and Reset Default
            // together.
            if (!ApplyButton.MenuEnabled)
            {
                ApplyButton.MenuEnabled = true;
                DiscardButton.MenuEnabled = true;
                ResetDefaultButton.MenuEnabled = true;
            }
        }

        /// <summary>
        /// Pressing Return in a TextBox moves focus to the previous element.
        /// </summary>
        private void KeyboardKeyEvent(KbKeyEventObject obj)
        {
            if (obj.EventArgs.Key == Key.Return)
            {
                TextBox sender = obj.Sender as TextBox;
                sender.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
            }
        }

        private void KBColorButtonClick(string obj)
        {
            // MenuData carries the color string from ColorPickerConsts.ColorList2019 (see
            // GetColorButtonCollection), which is parsed back into a brush.
            SolidColorBrush colorBrush = (SolidColorBrush)KBAdvColorConverter.conv.ConvertFromString(obj);
            UpdateColors(colorBrush, true);
        }

        /// <summary>
        /// After the base handler runs, HueThumbColor is applied to the current zone without
        /// setting the lighting flag.
        /// </summary>
        protected override void OnHueValueChanged(RoutedPropertyChangedEventArgs<double> obj)
        {
            base.OnHueValueChanged(obj);

            UpdateColors(HueThumbColor, false);
        }

        protected override void OnBrightValueChanged(RoutedPropertyChangedEventArgs<double> obj)
        {
            base.OnBrightValueChanged(obj);

            UpdateColors(BrightThumbColor, false);
        }

        /// <summary>
        /// After the base switches between the basic and advanced pickers, the picker values are
        /// synced to the selected zone.
        /// </summary>
        protected override void ColorPickerSelChanged(KeyboardLightingConsts.ColorPicker obj)
        {
            base.ColorPickerSelChanged(obj);

            UpdateColorPickerValue();
        }

        /// <summary>
        /// Paints the selected zone button and every key tagged with CurrentZone. It then marks the
        /// edit unsaved and previews unless another controller owns the lighting. Palette clicks
        /// pass true for the flag; slider changes pass false.
        /// </summary>
        protected virtual void UpdateColors(SolidColorBrush brush, bool isSetLightingOn)
        {
            selectedZoneItem.MenuBackgroundBrush = brush;
            foreach (var key in KeysCollection)
            {
                if ((int)key.curKeyItem.MenuTag == CurrentZone)
                {
                    UpdateSingleKeyColor(key, brush);
                }
            }

            ApplyButton.MenuEnabled = true;
            DiscardButton.MenuEnabled = true;
            ResetDefaultButton.MenuEnabled = true;

            if (!_lightingModel.IsLightingControlledByOther)
            {
                _lightingModel.SetKeyColor(KeysCollection, isSetLightingOn, "");
            }
        }

        /// <summary>
        /// The no-color brush is recognized by its color string rather than by reference, so any
        /// brush with the same color counts; such keys show the model's NoColorBackgroundBrush
        /// instead.
        /// </summary>
        private void UpdateSingleKeyColor(KBLightingInfoValue item, SolidColorBrush brush)
        {
            SolidColorBrush keyBrush = brush;
            if ((brush.ToString() == KbLightingConst.NoColorHWBrush.ToString()))
            {
                keyBrush = _lightingModel.NoColorBackgroundBrush;
            }
            item.curKeyItem.MenuBackgroundBrush = keyBrush;
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // The "RefreshToCurrentEdit" parameter must be present and hold a bool, or the cast
            // throws. When it is false the view reloads from stored data; when it is true it only
            // resends the edits in progress.
            if (!(bool)navigationContext.Parameters["RefreshToCurrentEdit"])
            {
                // Reassigning the same mode re-runs the setter's repaint.
                CurrentMode = CurrentMode;
                ((ComboBoxMenuItem)TemplateComboBox).MenuSelectedIndex = staticModeData.Mode;
                if (!_lightingModel.IsLightingControlledByOther)
                {
                    _lightingModel.SetKeyColor(KeysCollection, true, "");
                }

                if (ZoneButtonCollection.Count > 0)
                {
                    CurrentZone = 0;
                    selectedZoneItem = ZoneButtonCollection[CurrentZone].curcolor;
                    selectedZoneItem.MenuChecked = true;
                }
                UpdateColorPickerValue();
                ApplyButton.MenuEnabled = false;
                DiscardButton.MenuEnabled = false;
                // Apply and Discard stay disabled only when the keyboard is already in static mode
                // with the stored template shown.
                if ((_lightingModel.KeyboardMode != KeyboardMode.Static) || staticModeData.Mode != (int)CurrentMode)
                {
                    ApplyButton.MenuEnabled = true;
                    DiscardButton.MenuEnabled = true;
                }
            }
            else
            {
                if(!_lightingModel.IsLightingControlledByOther)
                {
                    _lightingModel.SetKeyColor(KeysCollection, true, "");
                }
            }
        }

        /// <summary>
        /// Returning true makes Prism reuse this instance for every navigation to the view.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        bool _isActive = false;
        public event EventHandler IsActiveChanged;

        /// <summary>
        /// Prism sets this for IActiveAware views; TemplateChange previews only while it is true.
        /// The event fires only on an actual change.
        /// </summary>
        public bool IsActive
        {
            get => _isActive;
            set
            {
                if (_isActive != value)
                {
                    _isActive = value;
                    IsActiveChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Each command is created on first read and then cached, so the factories called in the
        /// constructor can attach them and every later read returns the same instance.
        /// </summary>
        public DelegateCommand<ComboBoxMenuItem> ComboBoxSelectedChangeCommand => _comboBoxSelectedChangeCommand ?? (_comboBoxSelectedChangeCommand = new DelegateCommand<ComboBoxMenuItem>(TemplateChange));
        public DelegateCommand<string> ApplyCommand => _applyCommand ?? (_applyCommand = new DelegateCommand<string>(OnApplyClick));

        public DelegateCommand<string> DiscardCommand => _discardCommand ?? (_discardCommand = new DelegateCommand<string>(OnDiscardClick));

        public DelegateCommand<string> ResetDefaultCommand => _resetDefaultCommand ?? (_resetDefaultCommand = new DelegateCommand<string>(OnResetDefaultClick));

        public DelegateCommand<object> Zone_ClickedCommand => _zone_ClickedCommand ?? (_zone_ClickedCommand = new DelegateCommand<object>(OnZoneButtonClick));

        public DelegateCommand<string> AddZoneButtonClickCommand => _addZoneButtonClickCommand ?? (_addZoneButtonClickCommand = new DelegateCommand<string>(AddZoneButtonClick));
        public DelegateCommand<MenuItem> DeleteZoneButtonClickCommand => _deleteZoneButtonClickCommand ?? (_deleteZoneButtonClickCommand = new DelegateCommand<MenuItem>(DeleteZoneButtonClick));
        public DelegateCommand<string> DeleteAllZoneButtonClickCommand => _deleteAllZoneButtonClickCommand ?? (_deleteAllZoneButtonClickCommand = new DelegateCommand<string>(DeleteAllZonesButtonClick));

        public DelegateCommand<string> ColorPickerClickCommand => _colorPickerClickCommand ?? (_colorPickerClickCommand = new DelegateCommand<string>(ColorPickerSelChanged));

        public DelegateCommand<string> KBColorButtonClickCommand => _kBColorButtonClickCommand ?? (_kBColorButtonClickCommand = new DelegateCommand<string>(KBColorButtonClick));

        private DelegateCommand<ComboBoxMenuItem> _comboBoxSelectedChangeCommand;
        private DelegateCommand<string> _applyCommand;
        private DelegateCommand<string> _discardCommand;
        private DelegateCommand<string> _resetDefaultCommand;
        private DelegateCommand<object> _zone_ClickedCommand;
        private DelegateCommand<string> _addZoneButtonClickCommand;
        private DelegateCommand<MenuItem> _deleteZoneButtonClickCommand;
        private DelegateCommand<string> _deleteAllZoneButtonClickCommand;
        private DelegateCommand<string> _colorPickerClickCommand;
        private DelegateCommand<string> _kBColorButtonClickCommand;

        #region Initialization
        /// <summary>
        /// Item order matters: TemplateChange casts the selected index to KbStaticMode, so
        /// Multizone must stay at index 0, followed by WASD, FPS, MOBA and MMO in enum order.
        /// </summary>
        public IMenuItem GetTemplateComboBox()
        {
            return new ComboBoxMenuItem
            {
                MenuStyle = Application.Current.Resources["ComboBoxDropDownNoMarginWithCustomContainerStyle"] as Style,
                MenuItemContainerStyle = Application.Current.Resources["ComboBoxItemStyle3"] as Style,
                MenuSelectionChangedCommand = ComboBoxSelectedChangeCommand,
                MenuAutomationId = "LightingStaticTemplateDropdownlist", 
                MenuItemsSource = new ObservableCollection<IMenuItem>()
                {
                    new MenuItem { MenuName = Resources.Text_Multizone, MenuAutomationId = "LightingStaticTemplateDropdownlistMultizone" },
                    new MenuItem { MenuName = Resources.Text_WASD, MenuAutomationId = "LightingStaticTemplateDropdownlistWasd" },
                    new MenuItem { MenuName = Resources.Text_FPS, MenuAutomationId = "LightingStaticTemplateDropdownlistFps" },
                    new MenuItem { MenuName = Resources.Text_MOBA, MenuAutomationId = "LightingStaticTemplateDropdownlistMoba" },
                    new MenuItem { MenuName = Resources.Text_MMO, MenuAutomationId = "LightingStaticTemplateDropdownlistMmo" }
                }
            };

        }

        /// <summary>
        /// Apply, Discard and Reset Default all start visible and disabled; later edits enable
        /// them.
        /// </summary>
        public KBLightingMenuItem GetApplyButton()
        {
            return new KBLightingMenuItem
            {
                MenuCommand = ApplyCommand,
                MenuVisibility = true,
                MenuEnabled = false
            };
        }
        public KBLightingMenuItem GetDiscardButton()
        {
            return new KBLightingMenuItem
            {
                MenuCommand = DiscardCommand,
                MenuVisibility = true,
                MenuEnabled = false,
            };
        }
        public KBLightingMenuItem GetResetDefaultButton()
        {
            return new KBLightingMenuItem
            {
                MenuCommand = ResetDefaultCommand,
                MenuVisibility = true,
                MenuEnabled = false
            };
        }

        /// <summary>
        /// The buttons are tagged 0 and 1 and share a group name; the first starts checked,
        /// matching CurrentZone 0.
        /// </summary>
        private ObservableCollection<KBLightingInfoValue> GetNormalZoneButtonCollection()
        {
            return new ObservableCollection<KBLightingInfoValue>()
            {
                new KBLightingInfoValue{ curcolor = new SelectedZoneMenuItem{
                    MenuLightingCommand = Zone_ClickedCommand,
                    MenuTag = 0,
                    MenuStyle = Application.Current.Resources["AccessoryZoneButtonStyle"] as Style,
                    MenuName = string.Format(ShowNameFormat,Resources.Text_Zone,1),
                    MenuGroupName = "DraxKbZoneButton",
                    MenuChecked = true}
                },
                new KBLightingInfoValue{ curcolor = new SelectedZoneMenuItem{
                    MenuLightingCommand = Zone_ClickedCommand,
                    MenuTag = 1,
                    MenuStyle = Application.Current.Resources["AccessoryZoneButtonStyle"] as Style,
                    MenuName = string.Format(ShowNameFormat,Resources.Text_Zone,2),
                    MenuGroupName = "DraxKbZoneButton",
                    MenuChecked = false}
                }
            };
        }

        /// <summary>
        /// Rebuilds the zone buttons from the saved multizone entry. If such an entry exists it
        /// returns even when the entry has no zones; only without one does it add a single default
        /// zone with the default first-zone color.
        /// </summary>
        private void RefreshMultiZoneButtonCollection()
        {
            MultiZoneButtonCollection.Clear();
            foreach (var color in staticModeData.ModeDataList)
            {
                if (color.Mode == (int)KbStaticMode.Multizone)
                {
                    foreach (var m in color.MultiZones)
                    {
                        MultiZoneButtonCollection.Add(GetMultiZoneItem(m.Index, m.Name, m.Color));
                    }
                    return;
                }
            }
            if (MultiZoneButtonCollection.Count == 0)
            {
                var m = staticModeData.DefaultModeDataList[(int)KbStaticMode.Multizone];
                MultiZoneButtonCollection.Add(GetMultiZoneItem(0, string.Empty, m.BrushZone0));
            }            
        }

        /// <summary>
        /// Builds a multizone button and makes its label unique in the current list. An empty name
        /// starts at "Zone 1", and each collision rescans with the next number; e.g. with "Zone 1"
        /// and "Zone 2" present the label becomes "Zone 3". A given name that collides also
        /// switches to "Zone n" numbering.
        /// </summary>
        private KBLightingInfoValue GetMultiZoneItem(int zoneIndex, string name, SolidColorBrush brush)
        {
            string itemName = string.IsNullOrEmpty(name) ? string.Format(ShowNameFormat, Resources.Text_Zone, "1") : name;

            bool found = true;
            int increaseStep = 1;
            while (found)
            {
                found = false;
                foreach (var item in MultiZoneButtonCollection)
                {
                    if (item.curcolor.MenuName == itemName)
                    {
                        increaseStep++;
                        found = true;
                        itemName = string.Format(ShowNameFormat, Resources.Text_Zone, increaseStep);
                        break;
                    }
                }
            }
            return new KBLightingInfoValue
            {
                curcolor = new SelectedZoneMenuItem
                {
                    MenuLightingCommand = Zone_ClickedCommand,
                    MenuItemCommand = DeleteZoneButtonClickCommand,
                    MenuTag = zoneIndex,
                    MenuStyle = Application.Current.Resources["AccessoryMultiZoneButtonStyle"] as Style,
                    MenuName = itemName,
                    MenuGroupName = "DraxKbMultiZoneButton",
                    MenuChecked = false,
                    MenuBackgroundBrush = brush
                }
            };
        }

        /// <summary>
        /// The rubber band starts hidden; InitDragSelectionRect shows it and ApplyDragSelectionRect
        /// hides it.
        /// </summary>
        private IMenuItem GetDragSelectionMenuItem()
        {
            return new KBLightingMenuItem { MenuVisibility = false };
        }

        private IMenuItem GetAddZoneMenuItem()
        {
            return new MenuItem
            {
                MenuName = Resources.Text_AddZone,
                MenuCommand = AddZoneButtonClickCommand,
                MenuAutomationId = "LightingStaticMultizoneAddButton"
            };
        }

        private IMenuItem GetDeleteAllZonesMenuItem()
        {
            return new MenuItem
            {
                MenuName = Resources.Text_DeleteAllZone,
                MenuCommand = DeleteAllZoneButtonClickCommand,
                MenuAutomationId = "LightingStaticMultizoneRemoveallButton"
            };
        }

        private IMenuItem GetColorPickerBasicBtn(string groupName)
        {
            return new MenuItem
            {
                MenuName = Properties.Resources.Text_Basic,
                MenuCommand = ColorPickerClickCommand,
                MenuData = KeyboardLightingConsts.ColorPicker.ColorPickerBasic.ToString(),
                MenuChecked = true,
                MenuGroupName = groupName,
                MenuAutomationId = "LightingColorBasicButton"
            };
        }

        private IMenuItem GetColorPickerAdvBtn(string groupName)
        {
            return new MenuItem
            {
                MenuName = Properties.Resources.Text_Advanced,
                MenuCommand = ColorPickerClickCommand,
                MenuData = KeyboardLightingConsts.ColorPicker.ColorPickerAdvanced.ToString(),
                MenuChecked = false,
                MenuGroupName = groupName,
                MenuAutomationId = "LightingColorAdvancedButton"
            };
        }

        /// <summary>
        /// Makes one palette button per color string; the same string goes into MenuData so
        /// KBColorButtonClick can parse it back.
        /// </summary>
        private ObservableCollection<IMenuItem> GetColorButtonCollection(string groupName)
        {
            var ColorButtonCollection = new ObservableCollection<IMenuItem>();
            foreach (var colorConst in ColorPickerConsts.ColorList2019)
            {
                ColorButtonCollection.Add(new ColorPickerMenuItem
                {
                    MenuColor = (SolidColorBrush)KBAdvColorConverter.conv.ConvertFromString(colorConst),
                    MenuCommand = KBColorButtonClickCommand,
                    MenuData = colorConst,
                    MenuStyle = Application.Current.Resources["BorderColorButtonStyle"] as Style,
                    MenuGroupName = groupName
                });
            }
            return ColorButtonCollection;
        }

        protected virtual Style GetKbBackgroundImageStyle()
        {
            string defColorData = "DraxStaticKbBgImageStyle";
            return KbLightingConst.ResourceDictionary[defColorData] as Style;
        }

        /// <summary>
        /// Each layout row holds left, top, width, height (parsed with
        /// KeyboardLightingConsts.Numberformat) and a key name. A repeated name reuses the first
        /// item, so one physical key is one selectable item; e.g. two "KeyEnter" rows give two
        /// entries sharing one item with the first row's geometry. The initial Blue is replaced
        /// once the CurrentMode setter paints the keys.
        /// </summary>
        protected virtual ObservableCollection<KBLightingInfoValue> GetAllKeysCollection(KeyboardLang keyboardLang)
        {
            var KeyCollection = new ObservableCollection<KBLightingInfoValue>();

            List<string[]> allKeyPositionData = _lightingModel.GetKeyLayout(keyboardLang);
            foreach (var item in allKeyPositionData)
            {
                AllKeysKeyMenuItem allLightingMenuItem = GetSameNameKeyItem(KeyCollection, item[4]);
                if (allLightingMenuItem == null)
                {
                    allLightingMenuItem = new AllKeysKeyMenuItem
                    {
                        MenuEnabled = true,

                        MenuLeft = Convert.ToDouble(item[0], KeyboardLightingConsts.Numberformat),
                        MenuTop = Convert.ToDouble(item[1], KeyboardLightingConsts.Numberformat),
                        MenuWidth = Convert.ToDouble(item[2], KeyboardLightingConsts.Numberformat),
                        MenuHeight = Convert.ToDouble(item[3], KeyboardLightingConsts.Numberformat),
                        MenuName = item[4],
                        MenuBackgroundBrush = (SolidColorBrush)KBAdvColorConverter.conv.ConvertFromString("Blue")
                    };
                    string style = GetKeyStyle(keyboardLang, allLightingMenuItem.MenuName);
                    allLightingMenuItem.MenuStyle = KbLightingConst.ResourceDictionary[style] as Style;
                   
                }
                KeyCollection.Add(new KBLightingInfoValue { curKeyItem = allLightingMenuItem });
            }
            return KeyCollection;
        }

        /// <summary>
        /// Every key uses the regular style except Enter on the JP layout, which has its own shape.
        /// </summary>
        protected virtual string GetKeyStyle(KeyboardLang keyboardLang, string keyName)
        {
            string style = "DraxKeyRegularStyle";
            if ((keyboardLang == KeyboardLang.JP) && (keyName == "KeyEnter"))
            {
                style = "DraxJPKeyEnterStyle";
            }
            return style;
        }

        /// <summary>
        /// Linear search returning the first key item with that name, or null when there is none.
        /// </summary>
        protected AllKeysKeyMenuItem GetSameNameKeyItem(ObservableCollection<KBLightingInfoValue> itemList, string name)
        {
            foreach (var item in itemList)
            {
                if (item.curKeyItem.MenuName == name)
                {
                    return item.curKeyItem;
                }
            }
            return null;
        }
        #endregion Initialization
    }
}
