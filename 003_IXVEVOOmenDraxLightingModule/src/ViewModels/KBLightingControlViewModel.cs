/*
 * Drives the keyboard lighting mode page. It builds Static, Animation and Off menu items that
 * share one command. Every selection, navigation callback, mode event and power or session refresh
 * ends in KBModeMenuClick. That method checks the matching item, publishes a switch-view value for
 * the static and animation pages, and navigates "DraxKbLightingRegion" to that mode's control. The
 * mode is always read from the injected lighting model. Shell appearance events set
 * RegularViewVisibility, which gates OnNavigatedTo and module navigate events.
 */
using IXVEVO.Omen.Core.Analytics;
using IXVEVO.Omen.Core.Common;
using IXVEVO.Omen.Core.Common.Events;
using IXVEVO.Omen.Core.UI.Common.Enums;
using IXVEVO.Omen.Core.UI.Common.Events;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.Core.UI.Common.ViewModels;
using IXVEVO.Omen.DraxLightingModule.Enums;
using IXVEVO.Omen.DraxLightingModule.Events;
using IXVEVO.Omen.DraxLightingModule.Models;
using IXVEVO.Omen.DraxLightingModule.Properties;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;
using System;
using System.Collections.ObjectModel;

namespace IXVEVO.Omen.DraxLightingModule.ViewModels
{
    public class KBLightingControlViewModel : BindableBase, IViewModelBase, INavigationAware
    {
        /// <summary>
        /// Starts true so navigation works before any shell appearance event has arrived.
        /// </summary>
        private bool _regularViewVisibility = true;
        private IMenuItem _moduleHeader;

        public string BackgroundImage => "/IXVEVO.Omen.Core.UI.Common;component/Assets/omen-control-bgd-dark.png";

        public IMenuItem ModuleHeader
        {
            get => _moduleHeader;
            set => SetProperty(ref _moduleHeader, value);
        }

        private ObservableCollection<IMenuItem> _topNavMenuCollection;

        public ObservableCollection<IMenuItem> TopNavMenuCollection
        {
            get => _topNavMenuCollection;
            set => SetProperty(ref _topNavMenuCollection, value);
        }

        /// <summary>
        /// The setter is empty, so a binding that writes back is ignored and the label always comes
        /// from resources.
        /// </summary>
        public string ModeMenuLabel { get => Resources.Text_Mode; set { } }

        private ObservableCollection<IMenuItem> _modeMenuCollection;

        public ObservableCollection<IMenuItem> ModeMenuCollection
        {
            get => _modeMenuCollection;
            set => SetProperty(ref _modeMenuCollection, value);
        }

        public bool RegularViewVisibility
        {
            get => _regularViewVisibility;
            set => SetProperty(ref _regularViewVisibility, value);
        }

        protected IKBLightingDraxModel _lightingModel;

        private IRegionManager _regionManager;

        /// <summary>
        /// These names are virtual so a subclass can point the region at other views;
        /// KBModeMenuClick is the only reader.
        /// </summary>
        protected virtual string KBStaticModeControlName => "KBStaticModeControl";
        protected virtual string KBAnimationModeControlName => "KBAnimationModeControl";
        protected virtual string KBOffModeControlName => "KBOffModeControl";

        /// <summary>
        /// ModeMenuCollection is built before the subscriptions because the handlers registered
        /// next iterate it.
        /// </summary>
        public KBLightingControlViewModel(IKBLightingDraxModel lightingModel, IRegionManager regionManager)
        {
            _lightingModel = lightingModel;
            _regionManager = regionManager;
            ModeMenuCollection = GetModeMenuCollection();

            OmenPubSubEventBase<DraxLightingEvents<DraxSwitchViews>, DraxSwitchViews>.Instance.Subscribe(OnDraxLightingModuleNavigateChange);
            OmenPubSubEventBase<DraxLightingEvents<KeyboardMode>, KeyboardMode>.Instance.Subscribe(RefreshToLatestSetting);
            OmenPubSubEventBase<ShellAppearanceChangedEvent, ShellAppearanceEnum>.Instance.Subscribe(OnLocationIsDRX2ndDisplay);
            OmenHwndSourceHook.Instance.RegisterPowerEvent(PowerEventHandler);
            OmenHwndSourceHook.Instance.RegisterUserSessionChangeEvent(UserSessionChangeEventHandler);

        }

        // for test
        public KBLightingControlViewModel()
        {

        }

        /// <summary>
        /// When the view is hidden for a non-Drx appearance, nothing is re-applied. Otherwise the
        /// model's current mode drives the inner region.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            if (RegularViewVisibility == false)
            {
                return;
            }

            // Enum ToString gives the member name, such as "Static", which matches the MenuData
            // strings, so the Enum.Parse in KBModeMenuClick succeeds.
            string firstOptInKbModeData = _lightingModel.KeyboardMode.ToString();
            KBModeMenuClick(firstOptInKbModeData);
        }

        /// <summary>
        /// Returning true lets the region reuse this instance instead of creating a new one.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        /// <summary>
        /// Unlike OnNavigatedTo, this re-applies the model's mode with no visibility check.
        /// </summary>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            string firstOptInKbModeData = _lightingModel.KeyboardMode.ToString();
            KBModeMenuClick(firstOptInKbModeData);
        }

        /// <summary>
        /// The published mode is ignored; the model's current KeyboardMode is re-applied instead.
        /// </summary>
        private void RefreshToLatestSetting(KeyboardMode mode)
        {
            KBModeMenuClick(_lightingModel.KeyboardMode.ToString());
        }

        private DelegateCommand<string> _modeMenuClickCommand;

        /// <summary>
        /// Single-argument overload used as the command target and by the navigation handlers,
        /// always with refreshToCurrentEdit false.
        /// </summary>
        protected void KBModeMenuClick(string obj)
        {
            KBModeMenuClick(obj, false);
        }

        /// <summary>
        /// For KBOff mode
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="refreshToCurrentEdit">For Off mode turning ON => refresh to current edit</param>
        protected virtual void KBModeMenuClick(string obj, bool refreshToCurrentEdit)
        {
            // Only sets the matching item; other items are never unchecked here. An already
            // checked item is left alone, and a string matching no item checks nothing.
            foreach (var item in ModeMenuCollection)
            {
                if (item.MenuData == obj && item.MenuChecked == false)
                {
                    item.MenuChecked = true;
                }
            }

            // Enum.Parse is case-sensitive here and throws ArgumentException for a name that is
            // not a KeyboardMode member, before any navigation happens.
            KeyboardMode mode = (KeyboardMode)Enum.Parse(typeof(KeyboardMode), obj);
            // If a mode is added without a case below, controlName stays empty and the navigation
            // request gets an empty view name. The static and animation pages are told before they
            // are shown, so they load their data before their OnNavigatedTo reads it.
            string controlName = string.Empty;
            switch (mode)
            {
                case KeyboardMode.Animation:
                    controlName = KBAnimationModeControlName;
                    DraxLightingEvents<DraxSwitchViews>.Instance.Publish(DraxSwitchViews.EFFECT_ANIMATION);
                    break;
                case KeyboardMode.Static:
                    controlName = KBStaticModeControlName;
                    DraxLightingEvents<DraxSwitchViews>.Instance.Publish(DraxSwitchViews.StaticPanel);
                    break;
                // Off publishes no switch-view event; it only navigates.
                case KeyboardMode.Off:
                    controlName = KBOffModeControlName;
                    break;
            }

            NavigationParameters navigationParameters = new NavigationParameters();
            // The target view receives this flag under "RefreshToCurrentEdit". It is true only
            // when RefreshUserSetting calls in.
            navigationParameters.Add("RefreshToCurrentEdit", refreshToCurrentEdit);

            _regionManager.RequestNavigate("DraxKbLightingRegion", controlName, navigationParameters);
        }

        /// <summary>
        /// Created lazily once, so all three menu items share the same command instance.
        /// </summary>
        protected DelegateCommand<string> ModeMenuClickCommand => _modeMenuClickCommand ??
                                                                  (_modeMenuClickCommand = new DelegateCommand<string>(KBModeMenuClick));

        /// <summary>
        /// Each MenuData is an enum name that KBModeMenuClick parses back. The style lookup uses
        /// "as", so a missing or non-Style resource leaves MenuStyle null. All items share the
        /// group name "DraxKBMode".
        /// </summary>
        protected virtual ObservableCollection<IMenuItem> GetModeMenuCollection()
        {
            return new ObservableCollection<IMenuItem>
            {
                new MenuItem
                {
                    MenuName = Resources.Text_StaticCapital,
                    MenuCommand = ModeMenuClickCommand,
                    MenuData = KeyboardMode.Static.ToString(),
                    MenuStyle = System.Windows.Application.Current.Resources["ChassisLightingModeMenuButtonStyle"] as System.Windows.Style,
                    MenuGroupName = "DraxKBMode",
                    MenuAutomationId = "LightingStaticButton"
                },
                new MenuItem
                {
                    MenuName = Resources.Text_AnimationCapital,
                    MenuCommand = ModeMenuClickCommand,
                    MenuData = KeyboardMode.Animation.ToString(),
                    MenuStyle = System.Windows.Application.Current.Resources["ChassisLightingModeMenuButtonStyle"] as System.Windows.Style,
                    MenuGroupName = "DraxKBMode",
                    MenuAutomationId = "LightingAnimationButton"
                },
                new MenuItem
                {
                    MenuName = Resources.Text_OffCapital,
                    MenuCommand = ModeMenuClickCommand,
                    MenuData = KeyboardMode.Off.ToString(),
                    MenuStyle = System.Windows.Application.Current.Resources["ChassisLightingModeMenuButtonStyle"] as System.Windows.Style,
                    MenuGroupName = "DraxKBMode",
                    MenuAutomationId = "LightingOffButton"
                }
            };
        }

        /// <summary>
        /// Only the Drx appearance shows the regular view. Any other value hides it and makes
        /// OnNavigatedTo and OnDraxLightingModuleNavigateChange return early.
        /// </summary>
        private void OnLocationIsDRX2ndDisplay(ShellAppearanceEnum args)
        {
            RegularViewVisibility = args == ShellAppearanceEnum.Drx;
        }

        /// <summary>
        /// This handler shares the event type that KBModeMenuClick publishes. StaticPanel and
        /// EFFECT_ANIMATION match no case here, so publishing them does not loop back into
        /// navigation.
        /// </summary>
        protected virtual void OnDraxLightingModuleNavigateChange(DraxSwitchViews switchViews)
        {
            if (RegularViewVisibility == false)
            {
                return;
            }

            string currentViewModelMode = _lightingModel.KeyboardMode.ToString();
            switch (switchViews)
            {
                // Navigates only when the item for the model's mode is still unchecked. For
                // example, if the model says Animation and that item is unchecked, Animation is
                // clicked once and the loop stops.
                case DraxSwitchViews.ModuleNavigateTo:
                    foreach (var item in ModeMenuCollection)
                    {
                        if (item.MenuData == currentViewModelMode && item.MenuChecked == false)
                        {
                            KBModeMenuClick(currentViewModelMode);
                            break;
                        }
                    }

                    break;
                // Leaving the module always re-applies the model's mode, whether or not its item
                // is checked.
                case DraxSwitchViews.ModuleNavigateFrom:
                    KBModeMenuClick(currentViewModelMode);
                    break;
            }

            return;
        }

        /// <summary>
        /// Set while the session is locked so that power messages do not refresh during the lock;
        /// the unlock handler refreshes instead.
        /// </summary>
        private bool isUserLock = false;

        private void PowerEventHandler(PowerEventObject arg)
        {
            // Refreshes only for a power broadcast with this flag value while the session is
            // unlocked.
            if (arg.Payload.Msg == OmenMonitorConsts.WM_POWERBROADCAST && arg.Payload.Flags == 7 && !isUserLock)
            {
                RefreshUserSetting();
            }
        }

        private void UserSessionChangeEventHandler(UserSessionChangeEventObject obj)
        {
            // Session changes other than lock and unlock are ignored.
            switch ((SessionChange)obj.Payload.Flags)
            {
                case SessionChange.SESSION_LOCK:
                    //WTS_SESSION_LOCK
                    isUserLock = true;
                    break;
                case SessionChange.SESSION_UNLOCK:
                    //WTS_SESSION_UNLOCK
                    isUserLock = false;
                    RefreshUserSetting();
                    break;
            }
        }

        /// <summary>
        /// Replays the first checked menu item with refreshToCurrentEdit true. If Off is checked,
        /// the region navigates to KBOffModeControl with RefreshToCurrentEdit set to true. If no
        /// item is checked, nothing happens.
        /// </summary>
        private void RefreshUserSetting()
        {
            foreach (var item in ModeMenuCollection)
            {
                if (item.MenuChecked)
                {
                    KBModeMenuClick(item.MenuData, true);
                    break;
                }
            }
        }

    }
}
