/*
 * Drives the chassis lighting mode selector. It builds a three-item mode menu (Static, Animation,
 * Off) and keeps the checked item and the content of "DraxChassisLightingRegion" in step with the
 * lighting mode held by the shared model. It also reacts to pub/sub events. A menu click writes
 * the chosen mode into the LedPreview sub-model and navigates the region to the matching view.
 * Discard, leave and window-close events instead read the mode back from the model. _currentMode
 * is the state every path shares, and IsNavigationTarget passes a flag to OnNavigatedTo through
 * the navigation parameters.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using IXVEVO.Omen.Core.Analytics;
using IXVEVO.Omen.Core.Common.Events;
using IXVEVO.Omen.Core.UI.Common.Enums;
using IXVEVO.Omen.Core.UI.Common.Events;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.Core.UI.Common.ViewModels;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.DraxLightingModule.Events;
using IXVEVO.Omen.DraxLightingModule.Models;
using IXVEVO.Omen.DraxLightingModule.Enums;
using IXVEVO.Omen.DraxLightingModule.Properties;
using IXVEVO.Omen.Core.UI.Common.ViewModels;
using IXVEVO.Omen.Core.UI.Common.Utilities;

namespace IXVEVO.Omen.DraxLightingModule.ViewModels
{
    public class ChassisLightingControlViewModel : BindableBase, INavigationAware, IShellChangeAware
    {
         private readonly IChassisLightingDraxControlModel _model;
        private readonly IRegionManager _regionManager;
        public StartupSanityCheckControlViewModel SanityCheckVM { get; set; }

        private ObservableCollection<IMenuItem> _modeMenuCollection;
        private DelegateCommand<string> _modeMenuClickCommand;
        /// <summary>
        /// Mode last read from the model or parsed from a click; ToLightingMode and the
        /// ModuleNavigateTo event both reuse it.
        /// </summary>
        private ChassisLightingMode _currentMode;

        private static readonly Dictionary<ChassisLightingMode, string> _chassisLightingDictionary =
                    new Dictionary<ChassisLightingMode, string>
                    {
                        { ChassisLightingMode.Static, "ChassisStaticControl" },
                        { ChassisLightingMode.Animation, "ChassisAnimationControl" },
                        { ChassisLightingMode.Off, "ChassisOffControl" }
                    };

        /// <summary>
        /// Key under which IsNavigationTarget hands its result to OnNavigatedTo through the
        /// navigation parameters.
        /// </summary>
        private const string _shellChange = "ShellChange";

        public string ModeMenuLabel { get { return Resources.Text_Mode; } }
        public ObservableCollection<IMenuItem> ModeMenuCollection
        {
            get
            {
                return _modeMenuCollection;
            }
            set
            {
                SetProperty(ref _modeMenuCollection, value);
            }
        }

        /// <summary>
        /// Reloads _currentMode from the UserStore sub-model and checks each item whose MenuData
        /// equals that mode's name. This method never sets MenuChecked to false. Example: UserStore
        /// mode Animation gives MenuChecked = true on the item whose MenuData is "Animation".
        /// </summary>
        void UpdateModeCheckedStatus(ObservableCollection<IMenuItem> menuItems)
        {
            _currentMode = _model.ChassisSubModel[ChassisSubModel.UserStore].LightingMode;
            foreach (var items in menuItems)
            {
                if (items.MenuData == _currentMode.ToString())
                {
                    items.MenuChecked = true;
                }
            }
        }
        
        /// <summary>
        /// Created on first access and shared by all three menu items.
        /// </summary>
        private DelegateCommand<string> ModeMenuClickCommand => _modeMenuClickCommand ?? (_modeMenuClickCommand = new DelegateCommand<string>(ModeMenuClick));

        /// <summary>
        /// obj is the clicked item's MenuData, an enum name, and Enum.Parse throws on any string
        /// that is not a ChassisLightingMode name. Only the LedPreview sub-model is written here,
        /// not UserStore.
        /// </summary>
        private void ModeMenuClick(string obj)
        {
            _currentMode = (ChassisLightingMode)Enum.Parse(typeof(ChassisLightingMode), obj);
            _model.ChassisSubModel[ChassisSubModel.LedPreview].LightingMode = _currentMode;
            ToLightingMode(_currentMode);
        }

        /// <summary>
        /// Always returns true, so Prism reuses this instance. It first stores whether the
        /// journal's current entry is already "ChassisLightingControl". A null entry gives false
        /// through the null-conditional, and any exception also falls back to storing false.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            try
            {
                var result = navigationContext.NavigationService.Journal.CurrentEntry?.Uri.ToString() == "ChassisLightingControl" ? true : false;
                navigationContext.Parameters.Add(_shellChange, result);
            }
            catch
            {
                navigationContext.Parameters.Add(_shellChange, false);

            }
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            var isShellChange = true;
            try
            {
                // The stored flag is inverted, so true from IsNavigationTarget (already on this
                // view) means no refresh. A missing key or a non-bool value throws here and falls
                // back to refreshing.
                isShellChange = !(bool)(navigationContext.Parameters[_shellChange]);
            }
            catch
            {
                isShellChange = true;
            }

            if (isShellChange)
            {
                // Order matters: UpdateModeCheckedStatus reloads _currentMode from UserStore
                // before ToLightingMode navigates with it.
                SanityCheckUtilities.RunSanityCheck(SanityCheckVM, null);
                UpdateModeCheckedStatus(ModeMenuCollection);
                ToLightingMode(_currentMode);
            }
        }

        /// <summary>
        /// All items share the same command, style and group name, and differ only by image, label
        /// and MenuData. MenuData is the enum name that ModeMenuClick parses back. A missing style
        /// resource yields null through the as cast.
        /// </summary>
        private ObservableCollection<IMenuItem> GetModeMenuCollection()
        {
            var tmpMenuCollection = new ObservableCollection<IMenuItem>()
            {
                new MenuItem()
                {
                    MenuImage = "/IXVEVO.Omen.DraxLightingModule;component/Assets/icon_static@2x.png",
                    MenuName = Resources.Text_StaticCapital,
                    MenuCommand = ModeMenuClickCommand,
                    MenuData = ChassisLightingMode.Static.ToString(),
                    MenuStyle = Application.Current.Resources["ChassisLightingModeMenuButtonStyle"] as Style,
                    MenuGroupName = "DraxChassisNaviMode"
                },
                new MenuItem()
                {
                    MenuImage = "/IXVEVO.Omen.DraxLightingModule;component/Assets/icon_animation@2x.png",
                    MenuName = Resources.Text_AnimationCapital,
                    MenuCommand = ModeMenuClickCommand,
                    MenuData = ChassisLightingMode.Animation.ToString(),
                    MenuStyle = Application.Current.Resources["ChassisLightingModeMenuButtonStyle"] as Style,
                    MenuGroupName = "DraxChassisNaviMode"
                },
                new MenuItem()
                {
                    MenuImage = "/IXVEVO.Omen.DraxLightingModule;component/Assets/icon_off@2x.png",
                    MenuName = Resources.Text_OffCapital,
                    MenuCommand = ModeMenuClickCommand,
                    MenuData = ChassisLightingMode.Off.ToString(),
                    MenuStyle = Application.Current.Resources["ChassisLightingModeMenuButtonStyle"] as Style,
                    MenuGroupName = "DraxChassisNaviMode"
                }
            };

            // Calling this here leaves _currentMode initialised from UserStore by the time the
            // constructor finishes.
            UpdateModeCheckedStatus(tmpMenuCollection);
            return tmpMenuCollection;
        }

        /// <summary>
        /// Empties both static color-picker regions by navigating them to an empty view name. The
        /// model call comes before the LedPreview mode is read, so the menu and region follow the
        /// model's state after that call. Unlike UpdateModeCheckedStatus, this reads LedPreview and
        /// stops at the first match.
        /// </summary>
        private void OnLeaveChassisLighting()
        {
            _regionManager.RequestNavigate("DraxChassisStaticBasicAdvColorPickerRegion", string.Empty);
            _regionManager.RequestNavigate("DraxChassisStaticBasicAdvColorPicker2ndRegion", string.Empty);

            _model.DropCurrentSettingToUserStore();
            _currentMode = _model.ChassisSubModel[ChassisSubModel.LedPreview].LightingMode;
            foreach (var items in ModeMenuCollection)
            {
                if (items.MenuData == _currentMode.ToString())
                {
                    items.MenuChecked = true;
                    break;
                }
            }
            ToLightingMode(_currentMode);
        }

        /// <summary>
        /// The menu is built before the event subscriptions and before SanityCheckVM exists. The
        /// subscriptions go through the static event instances.
        /// </summary>
        public ChassisLightingControlViewModel(IChassisLightingDraxControlModel lightingModel, IRegionManager regionManager)
        {
            _model = lightingModel;
            _regionManager = regionManager;
            ModeMenuCollection = GetModeMenuCollection();
            OmenPubSubEventBase<DraxLightingEvents<DraxSwitchViews>,DraxSwitchViews>.Instance.Subscribe(OnDraxLightingModuleNavigateChange);
            OmenPubSubEventBase<ShellAppearanceChangedEvent, ShellAppearanceEnum>.Instance.Subscribe(OnShellChange);
            OmenPubSubEventBase<DraxLightingEvents<string>, string>.Instance.Subscribe(OnDiscardChange);
            SanityCheckVM = new StartupSanityCheckControlViewModel();
        }

        private bool _miniViewVisibility;

        public bool MiniViewVisiability
        {
            get { return _miniViewVisibility; }
            set {  SetProperty(ref _miniViewVisibility, value); }
        }

        private ShellAppearanceEnum _appearance;
        /// <summary>
        /// Only ShellMini shows the mini view; every other appearance hides it.
        /// </summary>
        public void OnShellChange(ShellAppearanceEnum args)
        {
            _appearance = args;
            switch (_appearance)
            {
                case ShellAppearanceEnum.ShellMini:
                    MiniViewVisiability = true;
                    break;
                default:
                    MiniViewVisiability = false;
                    break;
            }
        }

        /// <summary>
        /// ModuleNavigateTo replays ModeMenuClick with _currentMode, which copies it into
        /// LedPreview and re-navigates the region. Leaving the module and closing the window run
        /// the same cleanup. ModuleWasNavigateTo and all other values do nothing.
        /// </summary>
        private void OnDraxLightingModuleNavigateChange(DraxSwitchViews switchViews)
        {
            switch (switchViews)
            {
                case DraxSwitchViews.ModuleWasNavigateTo:
                    break;
                case DraxSwitchViews.OmenWindowClose:
                    OnLeaveChassisLighting();
                    break;
                case DraxSwitchViews.ModuleNavigateTo:
                    ModeMenuClick(_currentMode.ToString());
                    break;
                case DraxSwitchViews.ModuleNavigateFrom:
                    OnLeaveChassisLighting();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Only the exact string "DrxChassisDiscardChange" is handled. After the model call, the
        /// menu and _currentMode are reloaded from UserStore and the region is navigated to match.
        /// </summary>
        private void OnDiscardChange(string obj)
        {
            if (obj == "DrxChassisDiscardChange")
            {
                _model.DropCurrentSettingToUserStore();
                UpdateModeCheckedStatus(ModeMenuCollection);
                ToLightingMode(_currentMode);
            }
        }

        /// <summary>
        /// Each defined mode maps to its own view in DraxChassisLightingRegion; any other enum
        /// value leaves the region unchanged.
        /// </summary>
        private void ToLightingMode(ChassisLightingMode mode)
        {
            switch (mode)
            {
                case ChassisLightingMode.Static:
                    _regionManager.RequestNavigate("DraxChassisLightingRegion", "ChassisStaticControl");
                    break;
                case ChassisLightingMode.Animation:
                    _regionManager.RequestNavigate("DraxChassisLightingRegion", "ChassisAnimationControl");
                    break;
                case ChassisLightingMode.Off:
                    _regionManager.RequestNavigate("DraxChassisLightingRegion", "ChassisOffControl");
                    break;
                default:
                    break;
            }
        }
    }
}
