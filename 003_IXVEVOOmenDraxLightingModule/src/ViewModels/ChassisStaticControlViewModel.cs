/*
 * Edits one static color for the chassis lighting and shows it in a shared color picker. The
 * picker is hosted in one of two regions, chosen by the shell appearance. SelectedColorBrush is
 * kept equal to the model's LedPreview brush. The Reset, Discard and Apply buttons are enabled by
 * comparing LedPreview with the Default and UserStore sub-models. Picker events flow in through
 * ReceivedColorChanged, and button actions push the resulting brush back out as a "ColorTransfer"
 * message. OnNavigatedTo only does work after a module-navigation event has set one of the two
 * flags, and the picker subscriptions it takes are released by OnNavigatedFrom or by a
 * ModuleNavigateFrom event.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using IXVEVO.Omen.Core.Common.Events;
using IXVEVO.Omen.Core.UI.Common;
using IXVEVO.Omen.Core.UI.Common.Enums;
using IXVEVO.Omen.Core.UI.Common.Events;
using IXVEVO.Omen.Core.UI.Common.Converter;
using IXVEVO.Omen.Core.UI.Common.ViewModels;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.DraxLightingModule.Models;
using IXVEVO.Omen.DraxLightingModule.Events;
using IXVEVO.Omen.DraxLightingModule.Enums;
using IXVEVO.Omen.DraxLightingModule.Properties;
using KeyboardLightingConsts = IXVEVO.Omen.Core.UI.Common.Models.KeyboardLightingConsts;

namespace IXVEVO.Omen.DraxLightingModule.ViewModels
{
    /// <summary>
    /// Receives module-navigation and shell-appearance events from the constructor onward, but
    /// handles picker events only between OnNavigatedTo and the next navigate-away.
    /// </summary>
    public class ChassisStaticControlViewModel : BindableBase, INavigationAware, IShellChangeAware
    {
        public ObservableCollection<IMenuItem> CommonButtonCollection
        {
            get { return _commonButtonCollection; }
            set { SetProperty(ref _commonButtonCollection, value); }
        }

        /// <summary>
        /// Set in the constructor to the first item of CommonButtonCollection. Its MenuEnabled is
        /// recomputed by UpdateCommonButtonsEnableStatus.
        /// </summary>
        public IMenuItem ResetButton { get; set; }

        public IMenuItem DiscardButton { get; set; }

        public IMenuItem ApplyButton { get; set; }

        public SolidColorBrush SelectedColorBrush
        {
            get { return _selectedColorBrush; }
            set { SetProperty(ref _selectedColorBrush, value); }
        }

        /// <summary>
        /// Created lazily by CommonButtonsClickCommand, so all three common buttons share one
        /// command instance.
        /// </summary>
        private DelegateCommand<string> _commonButtonsClickCommand;

        private IChassisLightingDraxControlModel _model;
        private IRegionManager _regionManager;
        private ObservableCollection<IMenuItem> _commonButtonCollection;
        private SolidColorBrush _selectedColorBrush;
        /// <summary>
        /// Navigation parameter key. OnShellChange sets it to true, and OnNavigatedTo reads it to
        /// skip restoring the stored color.
        /// </summary>
        private const string _shellChange = "ShellChange";
        /// <summary>
        /// Last appearance received by OnShellChange. In both switches, any value other than
        /// Minimized uses the Normal picker region.
        /// </summary>
        private ShellAppearanceEnum _appearance;

        private DelegateCommand<string> CommonButtonsClickCommand => _commonButtonsClickCommand ??
            (_commonButtonsClickCommand = new DelegateCommand<string>(CommonButtonsClickCommandExecute));

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Ignores Prism navigation until OnDraxLightingModuleNavigateChange has marked the
            // module as navigated to. Without that mark, no subscriptions or picker navigation
            // happen.
            if (!_moduleNavigateToHere && !_moduleWasNavigateToHere)
                return;

            // Example: OnShellChange passes ShellChange=true, so this becomes false and the
            // unapplied preview color survives the switch between the regular and mini controls.
            // An ordinary navigation has no key, so the value stays true and the stored color is
            // restored.
            bool SyncColorToHW = true;
            try
            {
                if (navigationContext.Parameters.ContainsKey(_shellChange))
                    SyncColorToHW = !(bool)navigationContext.Parameters[_shellChange];  //This is a dirty way to get event need to be sent or not.
            }
            catch
            {
                // Reached when the parameter value is not a bool and the cast throws.
                SyncColorToHW = true;  //Force to sync color to HW.
            }

            // Command of Color Picker
            OmenPubSubEventBase<CommonColorPickerEvents<string>, string>.Instance.Subscribe(InitializeColorPicker);
            // Brushes published here come from the picker itself and from ColorButtonClick.
            OmenPubSubEventBase<CommonColorPickerEvents<SolidColorBrush>, SolidColorBrush>.Instance.Subscribe(ReceivedColorChanged);

            // The minimized shell uses the second picker region. Normal and any other appearance
            // use the first.
            switch (_appearance)
            {
                case ShellAppearanceEnum.Normal:
                default:
                    _regionManager.RequestNavigate("DraxChassisStaticBasicAdvColorPickerRegion", "BasicAdvColorPickerControl");
                    break;
                case ShellAppearanceEnum.Minimized:
                    _regionManager.RequestNavigate("DraxChassisStaticBasicAdvColorPicker2ndRegion", "BasicAdvColorPickerControl");
                    break;
            }

            if (SyncColorToHW)
            {
                // Chained assignment: the UserStore brush is copied into LedPreview and then into
                // SelectedColorBrush. Setting the mode to Static means Apply/Discard stay disabled
                // only if UserStore is also in Static mode.
                SelectedColorBrush = _model.ChassisSubModel[ChassisSubModel.LedPreview].StaticColorBrush = _model.ChassisSubModel[ChassisSubModel.UserStore].StaticColorBrush;
                _model.ChassisSubModel[ChassisSubModel.LedPreview].LightingMode = ChassisLightingMode.Static;
            }
            else
            {
                // Keeps the preview as it is, including unapplied edits, after a shell change.
                SelectedColorBrush = _model.ChassisSubModel[ChassisSubModel.LedPreview].StaticColorBrush;
            }

            // Sends the picker its initial data with the current brush. The string argument is not
            // used.
            InitializeColorPicker(string.Empty);
            UpdateCommonButtonsEnableStatus();
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        /// <summary>
        /// Drops both picker subscriptions and empties both picker regions. This is the same
        /// cleanup that ModuleNavigateFrom performs.
        /// </summary>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            OmenPubSubEventBase<CommonColorPickerEvents<string>, string>.Instance.Unsubscribe(InitializeColorPicker);
            OmenPubSubEventBase<CommonColorPickerEvents<SolidColorBrush>, SolidColorBrush>.Instance.Unsubscribe(ReceivedColorChanged);
            _regionManager.RequestNavigate("DraxChassisStaticBasicAdvColorPickerRegion", string.Empty);
            _regionManager.RequestNavigate("DraxChassisStaticBasicAdvColorPicker2ndRegion", string.Empty);
        }

        /// <summary>
        /// Writes the picked brush into LedPreview. The button states then reflect the difference
        /// from Default and UserStore.
        /// </summary>
        private void ReceivedColorChanged(SolidColorBrush colorBrush)
        {
            _model.ChassisSubModel[ChassisSubModel.LedPreview].StaticColorBrush = colorBrush;
            SelectedColorBrush = colorBrush;
            UpdateCommonButtonsEnableStatus();
        }

        /// <summary>
        /// obj is the MenuData string of the clicked button. A value that matches no action still
        /// resyncs the picker and refreshes the buttons.
        /// </summary>
        private void CommonButtonsClickCommandExecute(string obj)
        {
            if (obj == KeyboardLightingConsts.CommonButtonActions.Discard.ToString())
            {
                // After the model discards changes, the brush is read back from LedPreview so the
                // view shows whatever the model restored.
                _model.ChassisLightingDiscardChanges();
                SelectedColorBrush = _model.ChassisSubModel[ChassisSubModel.LedPreview].StaticColorBrush;
            }
            else if (obj == KeyboardLightingConsts.CommonButtonActions.Apply.ToString())
            {
                _model.ChassisApplyInStaticMode(SelectedColorBrush);
            }
            else if (obj == KeyboardLightingConsts.CommonButtonActions.Reset.ToString())
            {
                // The model returns the brush to display after the reset.
                SelectedColorBrush = _model.ChassisResetInStaticMode();
            }

            // Pushes SelectedColorBrush back into the picker, because Discard and Reset change it
            // outside the picker.
            SyncColorPicker(SelectedColorBrush);
            UpdateCommonButtonsEnableStatus();
        }

        private void SyncColorPicker(SolidColorBrush brush)
        {
            CommonColorPickerData commonColorPickerData = new CommonColorPickerData();
            commonColorPickerData.Message = "ColorTransfer";
            commonColorPickerData.Color = brush;
            OmenPubSubEventBase<CommonColorPickerEvents<CommonColorPickerData>, CommonColorPickerData>.Instance.Publish(commonColorPickerData);
        }

        /// <summary>
        /// Brushes are compared by ToString, which gives the color text (for example "#FFFF0000"),
        /// so equal colors in different brush objects count as equal. Example: Default "#FFFF0000"
        /// and LedPreview "#FFFF0000" disables Reset. Apply and Discard are enabled when LedPreview
        /// differs from UserStore in color or in mode.
        /// </summary>
        private void UpdateCommonButtonsEnableStatus()
        {
            ResetButton.MenuEnabled = !(
                _model.ChassisSubModel[ChassisSubModel.Default].StaticColorBrush.ToString() ==
                _model.ChassisSubModel[ChassisSubModel.LedPreview].StaticColorBrush.ToString());
            bool enable = !(
                _model.ChassisSubModel[ChassisSubModel.UserStore].StaticColorBrush.ToString() ==
                _model.ChassisSubModel[ChassisSubModel.LedPreview].StaticColorBrush.ToString() &&
                _model.ChassisSubModel[ChassisSubModel.LedPreview].LightingMode ==
                _model.ChassisSubModel[ChassisSubModel.UserStore].LightingMode);
            ApplyButton.MenuEnabled = enable;
            DiscardButton.MenuEnabled = enable;
        }

        /// <summary>
        /// Also subscribed to the string picker event, so the picker can ask for its setup again.
        /// The argument is ignored.
        /// </summary>
        private void InitializeColorPicker(string obj)
        {
            CommonColorPickerData data = new CommonColorPickerData
            {
                Message = "initColorPickerData",
                Color = SelectedColorBrush,
                ColorButtonCollection = Get2019ColorButtonCollection("DrxChassisBasicAdvButton"),
                ColorPickerBasicColorLabel = Resources.Text_Color,
                HueSliderImage = $"/{"IXVEVO.Omen.Core.UI.Common"};component/Assets/kb-lighting-hue-gradient.png",
                BrightSliderImage = $"/{"IXVEVO.Omen.Core.UI.Common"};component/Assets/kb-lighting-gradient.png",
                BorderWidth = 48,
                BorderHeight = 21,
                LabelHue = Resources.Text_Hue,
                LabelBright = Core.UI.Common.Properties.Resources.Text_Intensity,
                LabelBasic = Resources.Text_Basic,
                LabelAdvanced = Resources.Text_Advanced,
            };
            OmenPubSubEventBase<CommonColorPickerEvents<CommonColorPickerData>, CommonColorPickerData>.Instance.Publish(data);
        }

        /// <summary>
        /// Prefix for the second group name. For example, "DrxChassisBasicAdvButton" becomes
        /// "MiniDrxChassisBasicAdvButton".
        /// </summary>
        private string _prefixMiniGroupName = "Mini";

        public ChassisStaticControlViewModel(IChassisLightingDraxControlModel model, IRegionManager regionManager)
        {
            _model = model;
            _regionManager = regionManager;

            // Starts from the current preview color. OnNavigatedTo later replaces it with the
            // UserStore color unless a shell change is in progress.
            SelectedColorBrush = _model.ChassisSubModel[ChassisSubModel.LedPreview].StaticColorBrush;

            // init common buttons
            CommonButtonCollection = new ObservableCollection<IMenuItem>
            {
                new MenuItem
                {
                    // The Reset button is created hidden (MenuVisibility false). It still gets an
                    // enabled state like the others.
                    MenuName = Resources.Text_ResetToDefault,
                    MenuCommand = CommonButtonsClickCommand,
                    MenuData = KeyboardLightingConsts.CommonButtonActions.Reset.ToString(),
                    MenuVisibility = false,
                    MenuEnabled = false,
                    MenuImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/MiniCommonButtons/Reset.png"
                },
                new MenuItem
                {
                    MenuName = Resources.Text_DiscardChanges,
                    MenuCommand = CommonButtonsClickCommand,
                    MenuData = KeyboardLightingConsts.CommonButtonActions.Discard.ToString(),
                    MenuVisibility = true,
                    MenuEnabled = false,
                    MenuImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/MiniCommonButtons/Discard.png"
                },
                new MenuItem
                {
                    MenuName = Resources.Text_Apply,
                    MenuCommand = CommonButtonsClickCommand,
                    MenuData = KeyboardLightingConsts.CommonButtonActions.Apply.ToString(),
                    MenuVisibility = true,
                    MenuEnabled = false,
                    MenuImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/MiniCommonButtons/Apply.png"
                }
            };

            // The indexes depend on the order of the items above. Reordering the collection would
            // attach the wrong enable logic to each button.
            ResetButton = (CommonButtonCollection[0]);
            DiscardButton = CommonButtonCollection[1];
            ApplyButton = CommonButtonCollection[2];

            // Unlike the picker events, these subscriptions are made once per instance and are not
            // removed in this class.
            OmenPubSubEventBase<ShellAppearanceChangedEvent, ShellAppearanceEnum>.Instance.Subscribe(OnShellChange);
            OmenPubSubEventBase<DraxLightingEvents<DraxSwitchViews>, DraxSwitchViews>.Instance.Subscribe(OnDraxLightingModuleNavigateChange);

            // Sets the initial button states from the model before any navigation happens.
            UpdateCommonButtonsEnableStatus();
        }

        /// <summary>
        /// Records the appearance and swaps the static region between the regular and mini
        /// controls. ShellChange=true is passed so the incoming control keeps the preview color.
        /// </summary>
        public void OnShellChange(ShellAppearanceEnum args)
        {
            _appearance = args;
            NavigationParameters parameters = new NavigationParameters();
            parameters.Add(_shellChange, true);
            switch (args)
            {
                case ShellAppearanceEnum.Normal:
                default:
                    _regionManager.RequestNavigate("DraxChassisLightingStaticRegion", "ChassisStaticRegularControl", parameters);
                    _regionManager.RequestNavigate("DraxChassisStaticBasicAdvColorPickerRegion", "BasicAdvColorPickerControl");
                    break;
                case ShellAppearanceEnum.Minimized:
                    _regionManager.RequestNavigate("DraxChassisLightingStaticRegion", "ChassisStaticMiniControl", parameters);
                    _regionManager.RequestNavigate("DraxChassisStaticBasicAdvColorPicker2ndRegion", "BasicAdvColorPickerControl");
                    break;
            }

            // after shell change, update the picker here.
            if (_moduleNavigateToHere)
            {
                // Re-sends the picker data so the newly shown picker displays the current color.
                InitializeColorPicker(string.Empty);
            }
        }

        /// <summary>
        /// Builds one picker button per string in ColorPickerConsts.ColorList2019. Each string is
        /// parsed into its brush and also kept as MenuData. Every button shares
        /// ColorButtonClickCommand and carries a normal and a mini style and group name.
        /// </summary>
        protected ObservableCollection<IMenuItem> Get2019ColorButtonCollection(string groupName)
        {
            ObservableCollection<IMenuItem> menuItems = new ObservableCollection<IMenuItem>();
            foreach (var menuItem in ColorPickerConsts.ColorList2019)
                menuItems.Add(new MiniColorPickerMenuItem
                {
                    MenuColor = (SolidColorBrush)KBAdvColorConverter.conv.ConvertFromString(menuItem),
                    MenuCommand = ColorButtonClickCommand,
                    MenuData = menuItem,
                    MenuStyle = Application.Current.Resources["BorderColorButtonStyle"] as Style,
                    MenuGroupName = groupName,
                    Menu2ndStyle = Application.Current.Resources["MiniBorderColorButtonStyle"] as Style,
                    Menu2ndGroupName = _prefixMiniGroupName + groupName,
                });
            return menuItems;
        }

        private DelegateCommand<string> _colorButtonClickCommand;

        /// <summary>
        /// Lazily created and shared by every preset color button.
        /// </summary>
        private DelegateCommand<string> ColorButtonClickCommand => _colorButtonClickCommand ?? 
            (_colorButtonClickCommand = new DelegateCommand<string>(ColorButtonClick));

        protected SolidColorBrush _color;
        /// <summary>
        /// Converts the clicked preset's string back to a brush and publishes it on the same event
        /// ReceivedColorChanged listens to. The preset therefore reaches LedPreview only while that
        /// subscription is active.
        /// </summary>
        private void ColorButtonClick(string obj)
        {
            _color = (SolidColorBrush)KBAdvColorConverter.conv.ConvertFromString(obj);
            OmenPubSubEventBase<CommonColorPickerEvents<SolidColorBrush>, SolidColorBrush>.Instance.Publish(_color);
        }

        /// <summary>
        /// Both flags are cleared together on ModuleNavigateFrom. Either one lets OnNavigatedTo
        /// proceed.
        /// </summary>
        private bool _moduleNavigateToHere = false;
        private bool _moduleWasNavigateToHere = false;

        private void OnDraxLightingModuleNavigateChange(DraxSwitchViews switchViews)
        {
            // Any other view value returns without changing state.
            switch (switchViews)
            {
                default:
                    return;
                case DraxSwitchViews.ModuleNavigateTo:
                    _moduleNavigateToHere = true;
                    break;

                case DraxSwitchViews.ModuleWasNavigateTo:
                    _moduleWasNavigateToHere = true;
                    break;

                // when leave the tab
                case DraxSwitchViews.ModuleNavigateFrom:
                    // Clearing the flags makes the next OnNavigatedTo a no-op until the module is
                    // navigated to again.
                    _moduleNavigateToHere = false;
                    _moduleWasNavigateToHere = false;

                    // Unsubscribe the Events, so that the same shell in other modules won't be triggered unexpectedly.
                    OmenPubSubEventBase<CommonColorPickerEvents<string>, string>.Instance.Unsubscribe(InitializeColorPicker);
                    OmenPubSubEventBase<CommonColorPickerEvents<SolidColorBrush>, SolidColorBrush>.Instance.Unsubscribe(ReceivedColorChanged);
                    // Empties both picker regions, as OnNavigatedFrom does, since either region
                    // may be in use.
                    _regionManager.RequestNavigate("DraxChassisStaticBasicAdvColorPickerRegion", string.Empty);
                    _regionManager.RequestNavigate("DraxChassisStaticBasicAdvColorPicker2ndRegion", string.Empty);
                    break;
            }
        }
    }
}
