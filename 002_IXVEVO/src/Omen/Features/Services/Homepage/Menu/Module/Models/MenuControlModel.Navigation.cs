/*
 * Turns menu clicks into view navigation for a Prism/WPF shell, keeping menu analytics and check,
 * highlight and chevron state in step. Left-nav and tab clicks send analytics first, then share
 * OnSecondLevelFeatureMenuItemClick. That method checks driver support and navigation blocks,
 * loads deferred modules on first use, tracks the current and previous top-level items, updates
 * every button collection, publishes a module change, caches the last sub-tab per top-level item
 * and calls NavigateToCommand last. Top-menu commands dispatch on a bracketed prefix in the module
 * name; promotional, recommended and offer commands open URLs through the shell. Chevron commands
 * expand or collapse submenus.
 */
#region include
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using CommonServiceLocator;
using Newtonsoft.Json;
using Prism.Commands;
using Prism.Events;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Mvvm;
using Prism.Regions;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Events;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Properties;
using System.Windows.Media.Animation;
using IXVEVO.Omen.Core.Model.Device.Models;
using IXVEVO.Omen.Core.UI.Common;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.Core.UI.Common.Enums;
using IXVEVO.Omen.Core.Utilities;
using IXVEVO.Omen.Core.Utilities.Enums;
using IXVEVO.Omen.Core.Common.Events;
using IXVEVO.Omen.Core.Common.Extensions;
using IXVEVO.Omen.Core.Analytics.Infrastructure;
using IXVEVO.Omen.Core.UI.Common.Events;
using IXVEVO.Omen.Features.Services.Supports.Module.Events;
using IXVEVO.Omen.Core.Analytics;
using IXVEVO.Omen.Core.UI.Common.Utilities;
using IXVEVO.Omen.Core.Common.Events.FeatureEvents;
using IXVEVO.Omen.Core.Common.Events.UIEvents;


#endregion


namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Models
{
    /// <summary>
    /// ControlModel that helps to navigate between views.
    /// </summary>
    public partial class MenuControlModel : BindableBase, IMenuControlModel
    {
        /// <summary>
        /// Same answer as IsDriverSupport, except that the home control always counts as supported,
        /// so the home top-level item is never routed to driver detection.
        /// </summary>
        private bool IsDriverSupportForTopMenuItem(string moduleName)
        {
            return IsDriverSupport(moduleName) || moduleName == CommonRegionConsts.HomeControl || moduleName == CommonRegionConsts.HomeControl;
        }

        /// <summary>
        /// Decides whether a module may be shown or must be routed to DriverDetectControl;
        /// OnSecondLevelFeatureMenuItemClick calls it before any navigation.
        /// </summary>
        public bool IsDriverSupport(string moduleName)
        {
            // Non-IXVEVO devices skip the driver check entirely and report every module as
            // supported.
            if (DeviceModel.IsHP)
            {
                bool isDriverSupport = false;
                // A module missing from the driver-support mapping counts as supported, so only a
                // module mapped to false is rejected.
                if (!GetDriverSupportMapping().TryGetValue(moduleName, out isDriverSupport))
                {
                    isDriverSupport = true;
                }

                return isDriverSupport;
            }

            return true;
        }

        /// <summary>
        /// Classifies menu data by its leading tag. Install and learn-more entries both count as
        /// install items; ExecuteTopMenuCommand skips the tutorial toggle for them.
        /// </summary>
        public bool IsInstallApp(string moduleName)
        {
            return moduleName.StartsWith("[INSTALL]") || moduleName.StartsWith("[LEARN]");
        }

        /// <summary>
        /// ExecuteTopMenuCommand hands items with this tag to LaunchExternalAppAsync and returns
        /// without navigating.
        /// </summary>
        public bool IsLaunchExternalApp(string moduleName)
        {
            return moduleName.StartsWith("[LAUNCH]");
        }

        /// <summary>
        /// ExecuteTopMenuCommand turns items with this tag into an OverlaysLaunchEvent instead of a
        /// navigation.
        /// </summary>
        public bool IsRunOverlays(string moduleName)
        {
            return moduleName.StartsWith("[OVERLAYS]");
        }

        /// <summary>
        /// Tab clicks record a tab event, then follow exactly the same navigation path as left-nav
        /// clicks.
        /// </summary>
        private void OnSecondLevelTabClicked(string data)
        { 
            MenuAnalytics.SendTabClickEvent(data);
            OnSecondLevelFeatureMenuItemClick(data);
        }

        /// <summary>
        /// Chooses an analytics category and action from the module name parsed out of data, then
        /// navigates through the shared second-level handler whatever the case was.
        /// </summary>
        private void OnLeftNavMenuItemClick(string data)
        {
            // If a lookup in _modulesAnalyticsScreenView fails, TryGetValue sets gaEvent to null
            // rather than leaving this empty string, so the event's label is null.
            string gaEvent = string.Empty;
            string moduleName = CommonUIHelpers.GetModuleNameFromData(data);
            switch (moduleName)
            {
                case "GameStoreControl":
                    ModuleAnalyticsBase.TrackEvent(
                        MenuAnalyticsStatics.EventCategoryNameGameStore,
                        MenuAnalyticsStatics.MyAppsClicked,
                        "NA");
                    break;
                case "WeGameView":
                    // With the game-store feature enabled this module counts as a game-store
                    // click; otherwise it is tracked like any ordinary nav module.
                    if (FeatureToggle.Instance.ShouldEnableGameStoreFeature())
                    {
                        ModuleAnalyticsBase.TrackEvent(
                                           MenuAnalyticsStatics.EventCategoryNameGameStore,
                                          MenuAnalyticsStatics.WeGameClicked,
                                           "NA");
                    }
                    else
                    {
                        CommonUIHelpers.Instance._modulesAnalyticsScreenView.TryGetValue(moduleName, out gaEvent);
                        ModuleAnalyticsBase.TrackEvent(
                                          MenuAnalyticsStatics.EventCategoryNameNav,
                                          MenuAnalyticsStatics.ModuleClicked,
                                          gaEvent);
                    }
                    break;
                case "MyPageView":
                    ModuleAnalyticsBase.TrackEvent(MenuAnalyticsStatics.EventCategoryNameMyPage, MenuAnalyticsStatics.LaunchEventAction, "NA");
                    break;
                // Every performance view variant shares one launch event; only the category
                // differs, picked by whether the device is a desktop.
                case "PerformanceControl":
                case "PerformanceControlV2":
                case "PerformanceControlV2CustomFanCurve":
                case "PerformanceControlV2Unleashed":
                case "PerformanceControlDesktop":
                case "PerformanceControlDesktopCustomFanCurve":
                case "PerformanceControlDesktopCustomFanCurveNew":
                    ModuleAnalyticsBase.TrackEvent(DeviceModel.IsDesktop ? MenuAnalyticsStatics.EventCategoryNamePerformanceControlDesktop : MenuAnalyticsStatics.EventCategoryNamePerformanceControl, MenuAnalyticsStatics.LaunchEventAction, "NA");
                    break;
                default:
                    CommonUIHelpers.Instance._modulesAnalyticsScreenView.TryGetValue(moduleName, out gaEvent);
                    ModuleAnalyticsBase.TrackEvent(
                        MenuAnalyticsStatics.EventCategoryNameNav,
                        MenuAnalyticsStatics.ModuleClicked,
                        gaEvent);
                    break;
            }

            OnSecondLevelFeatureMenuItemClick(data);
        }

        /// <summary>
        /// Core navigation for a menu click. Order matters: support and block checks, deferred
        /// module loading, top-level tracking, menu state updates, module-change publishing,
        /// sub-tab caching, and only then the actual navigation.
        /// </summary>
        private void OnSecondLevelFeatureMenuItemClick(string data)
        {
            string moduleName = CommonUIHelpers.GetModuleNameFromData(data);
            // Null or empty module names are dropped entirely: no menu state changes and no
            // navigation happen.
            if (!string.IsNullOrEmpty(moduleName))
            {
                if (IsDriverSupport(moduleName))
                {
                    // The block check runs only while CheckTheBlockNavigation is false. When
                    // IsBlockModuleNavigate returns true, the click ends here before any menu
                    // state is touched; SecondLevelItemClickCommand is passed along to that check.
                    if (!CheckTheBlockNavigation &&
                        CommonUIHelpers.Instance.IsBlockModuleNavigate(CommonRegionConsts.FeatureRegion, SecondLevelItemClickCommand, moduleName))
                    {
                        return;
                    }

                    // A deferred module is loaded at most once: only when the module needs
                    // loading, has an entry in _initializedAccessoryModule, and its flag is still
                    // false.
                    if (IsNavigateToLoadingModule(moduleName) && _initializedAccessoryModule.ContainsKey(moduleName) && !_initializedAccessoryModule[moduleName].Value)
                    {
                        using (new Core.UI.Common.Models.WaitCursor())
                        {
                            var moduleInfo = _initializedAccessoryModule[moduleName];
                            var typeStr = moduleInfo.Key.ToString();
                            // Builds an assembly-qualified name by treating the type's namespace
                            // as the assembly name. For example, type "A.B.CModule" gives
                            // "A.B.CModule,A.B".
                            var moduleType = Type.GetType($"{moduleInfo.Key},{typeStr.Substring(0, typeStr.LastIndexOf("."))}");
                            var container = ServiceLocator.Current.GetInstance<IContainerExtension>();
                            var module = container.Resolve(moduleType) as IModule;
                            // Follows Prism's module order: types are registered before
                            // OnInitialized runs against the same container.
                            module.RegisterTypes(container);
                            module.OnInitialized(container);
                            // KeyValuePair is immutable, so the entry is replaced with the flag
                            // set to true; later clicks skip loading.
                            _initializedAccessoryModule[moduleName] = new KeyValuePair<Type, bool>(_initializedAccessoryModule[moduleName].Key, true);
                        }
                    }
                }
                else
                {
                    // Only the navigation target changes here. moduleName keeps the clicked
                    // module, so the menu still highlights the item the user picked while
                    // DriverDetectControl is shown.
                    data = "DriverDetectControl";
                }

                var tempButtonCollection = new ObservableCollection<MultilevelMenuItem>(GetFullButtonCollection());
                // Moves CurrentTopLevelControl to the parent that owns this module and saves the
                // old value in _lastTopLevelControl; the returned bool is not used here.
                SetCurrentTopLevelControl(tempButtonCollection, moduleName);
                var lastTopLevelMenu = GetFirstLevelMenuItem(tempButtonCollection, _lastTopLevelControl, string.Empty);
                // The previous top-level item is unchecked only when the top-level selection
                // actually changed.
                if (lastTopLevelMenu != null && CurrentTopLevelControl != _lastTopLevelControl)
                {
                    lastTopLevelMenu.MenuChecked = false;
                }

                // Each collection is updated with the same module name, so second-level checks and
                // parent highlights are refreshed across the home, feature, gear and marketplace
                // menus.
                UpdateMultilevelMenu(_homeButtonCollection, moduleName);
                UpdateMultilevelMenu(_featureButtonCollection, moduleName);
                UpdateMultilevelMenu(_gearButtonCollection, moduleName);
                UpdateMultilevelMenu(_marketPlaceButtonCollection, moduleName);

                // OnModuleChange stores ModuleInfo.ControlName in _currentModule. Clicking the
                // module that is already open therefore skips expanding the parent, publishing
                // ModuleChangeEvent and the tutorial toggle.
                if (moduleName != _currentModule)
                {
                    var itemClicked = GetFirstLevelMenuItem(tempButtonCollection, moduleName);
                    // Chevron state is compared as the string form of the image resources. A
                    // collapsed parent is expanded so the newly selected child becomes visible.
                    if (itemClicked.ChevronImage == ((ImageSource)Application.Current.FindResource("ChevronDownMenuIcon")).ToString())
                    {
                        itemClicked.ChevronImage = ((ImageSource)Application.Current.FindResource("ChevronUpMenuIcon")).ToString();
                        itemClicked.IsSubMenuEnabled = Visibility.Visible;
                    }

                    Mediator.EventAggregator.GetEvent<ModuleChangeEvent>()
                        .Publish(new ModuleInfo(moduleName, itemClicked.MenuName));

                    HandleTutorialToggle(itemClicked.MenuName, moduleName);
                }

                if (!string.IsNullOrEmpty(CurrentTopLevelControl))
                {
                    // Caches the raw data, which may already be DriverDetectControl, under the
                    // current top-level item. TryGetCachedSubTabValue can later return the last
                    // sub-tab used there.
                    AddOrUpdateCachedSubTab(CurrentTopLevelControl, data);
                }
                // Navigation runs after all menu state is updated, so views reacting to it see the
                // final selection.
                CommonUIHelpers.Instance.NavigateToCommand.Execute(data);
            }
        }

        private bool HasCachedSubTabKey(string topLevel)
        {
            return _cachedSubTabControls.ContainsKey(topLevel);
        }

        /// <summary>
        /// Overwrites the existing value or adds a new key; each top-level item keeps only its
        /// latest sub-tab.
        /// </summary>
        private void AddOrUpdateCachedSubTab(string topLevel, string data)
        {
            if (HasCachedSubTabKey(topLevel))
            {
                _cachedSubTabControls[topLevel] = data;
                return;
            }

            _cachedSubTabControls.Add(topLevel, data);
        }

        /// <summary>
        /// Returns false with an empty string when the top-level item has never had a sub-tab
        /// cached.
        /// </summary>
        private bool TryGetCachedSubTabValue(string topLevel, out string cachedSubTabValue)
        {
            if (HasCachedSubTabKey(topLevel))
            {
                cachedSubTabValue = _cachedSubTabControls[topLevel];
                return true;
            }
            cachedSubTabValue = string.Empty;
            return false;
        }

        /// <summary>
        /// Finds the first parent whose submenu lists moduleName. It returns true when that parent
        /// is already current. If the parent differs, it shifts the current value into
        /// _lastTopLevelControl, sets the new one and returns false. A module with no parent also
        /// returns false and leaves both fields unchanged.
        /// </summary>
        private bool SetCurrentTopLevelControl(ObservableCollection<MultilevelMenuItem> tempButtonCollection, string moduleName)
        {
            foreach (var tempMultilevelMenuItem in tempButtonCollection)
            {
                if (tempMultilevelMenuItem.SecondLevelMenuCollection != null)
                {
                    foreach (var tempMenuItem in tempMultilevelMenuItem.SecondLevelMenuCollection)
                    {
                        if (moduleName == tempMenuItem.MenuData)
                        {
                            var result = tempMultilevelMenuItem.TopLevelMenuItem.MenuData == CurrentTopLevelControl;
                            if (!result)
                            {
                                _lastTopLevelControl = CurrentTopLevelControl;
                                CurrentTopLevelControl = tempMultilevelMenuItem.TopLevelMenuItem.MenuData;
                            }

                            return result;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Items with submenus match on a child's MenuData; items without submenus (none or an
        /// empty one, like a GetApp-only service) match on their own MenuData or on the current
        /// marketplace check. Returns null when nothing matches.
        /// </summary>
        private FirstLevelMenuItem GetFirstLevelMenuItem(ObservableCollection<MultilevelMenuItem> collection, string moduleName, string menuData = "")
        {
            FirstLevelMenuItem firstLevelMenuItem = null;
            foreach (var tempMultilevelMenuItem in collection)
            {
                // For parents with submenus, break only leaves the inner loop and continue keeps
                // scanning, so when several parents contain the module the last one wins. A
                // non-FirstLevelMenuItem parent yields null through the as cast.
                if (tempMultilevelMenuItem.SecondLevelMenuCollection?.Count > 0)
                {
                    foreach (var tempMenuItem in tempMultilevelMenuItem.SecondLevelMenuCollection)
                    {
                        if (tempMenuItem.MenuData == moduleName)
                        {
                            firstLevelMenuItem = tempMultilevelMenuItem.TopLevelMenuItem as FirstLevelMenuItem;
                            break;
                        }
                    }

                    continue;
                }

                // Items without submenus match on their own MenuData or through the marketplace
                // helper, and the first such match ends the search.
                if (!(tempMultilevelMenuItem.TopLevelMenuItem?.MenuData == moduleName) &&
                    !_marketPlaceNavigationHelper.IsCurrentMarketPlace(moduleName,
                        tempMultilevelMenuItem.TopLevelMenuItem?.MenuData, menuData))
                {
                    continue;
                }

                firstLevelMenuItem = tempMultilevelMenuItem.TopLevelMenuItem as FirstLevelMenuItem;
                break;
            }

            return firstLevelMenuItem;
        }

        /// <summary>
        /// Returns the first feature top-level item whose MenuData matches exactly, or null when
        /// none does.
        /// </summary>
        private IMenuItem GetFeatureItem(string menuData)
        {
            IMenuItem menuItem = null;
            foreach (var multilevelMenuItem in _featureButtonCollection)
            {
                if (multilevelMenuItem.TopLevelMenuItem.MenuData == menuData)
                {
                    return multilevelMenuItem.TopLevelMenuItem;
                }
            }

            return menuItem;
        }

        /// <summary>
        /// Same lookup as GetFeatureItem, but over the gear collection;
        /// ExecuteTopRecommendedCommand relies on it.
        /// </summary>
        private IMenuItem GetGearItem(string menuData)
        {
            IMenuItem menuItem = null;
            foreach (var multilevelMenuItem in _gearButtonCollection)
            {
                if (multilevelMenuItem.TopLevelMenuItem.MenuData == menuData)
                {
                    return multilevelMenuItem.TopLevelMenuItem;
                }
            }

            return menuItem;
        }

        private void OnModuleChange(ModuleInfo moduleInfo)
        {
            // Only place shown that sets _currentModule, which OnSecondLevelFeatureMenuItemClick
            // compares against.
            _currentModule = moduleInfo.ControlName;
        }

        /// <summary>
        /// Resets parent selection state and checks the matching child. Parents whose MenuData
        /// equals moduleName are never unchecked here, but neither branch checks them.
        /// </summary>
        private void UpdateMultilevelMenu(ObservableCollection<MultilevelMenuItem> menu, string moduleName, string menuData = "")
        {
            if (menu != null)
            {
                foreach (var multilevelMenuItem in menu)
                {
                    // First branch covers two cases. One is a parent without a chevron that is not
                    // the target; the MyStuff item is kept when its MenuData equals menuData, so
                    // it stays selected while cards are open. The other is any expanded parent
                    // (chevron up), even the target. Both are unchecked and unhighlighted.
                    if ((multilevelMenuItem.TopLevelMenuItem.ChevronImage == null &&
                          multilevelMenuItem.TopLevelMenuItem.MenuData != moduleName &&
                          (!multilevelMenuItem.Feature.Equals(FeatureServices.MyStuff) || //Keep my stuff selected when cards are open
                           multilevelMenuItem.TopLevelMenuItem.MenuData != menuData)) ||
                         multilevelMenuItem.TopLevelMenuItem.ChevronImage ==
                         string.Concat((ImageSource)Application.Current.FindResource("ChevronUpMenuIcon")))
                    {
                        var multilevelMenuItemFirstLevel = (FirstLevelMenuItem)multilevelMenuItem.TopLevelMenuItem;
                        multilevelMenuItemFirstLevel.MenuChecked = false;
                        multilevelMenuItemFirstLevel.HighlightVisibility = Visibility.Hidden;
                    }
                    else if (multilevelMenuItem.TopLevelMenuItem.MenuData != moduleName &&
                             multilevelMenuItem.TopLevelMenuItem.ChevronImage ==
                             string.Concat((ImageSource)Application.Current.FindResource("ChevronDownMenuIcon")))
                    {
                        var firstLevelMultilevelMenuItem = (FirstLevelMenuItem)multilevelMenuItem.TopLevelMenuItem;
                        firstLevelMultilevelMenuItem.MenuChecked = false;
                        HandleChevronHighlightVisibility(firstLevelMultilevelMenuItem, false);
                        firstLevelMultilevelMenuItem.HighlightVisibility = Visibility.Hidden;
                    }

                    if (multilevelMenuItem.SecondLevelMenuCollection != null &&
                        multilevelMenuItem.SecondLevelMenuCollection.Count > 0)
                    {
                        var collection = multilevelMenuItem.SecondLevelMenuCollection;

                        foreach (var tempSecondLevelMenu in collection)
                        {
                            // Each child is checked exactly when its MenuData equals moduleName,
                            // so at most the matching children stay checked.
                            tempSecondLevelMenu.MenuChecked = moduleName == tempSecondLevelMenu.MenuData;
                        }

                        // SubMenuChanged is published only for parents that contain the module,
                        // after UpdateSecondLevelCollection receives the selected index.
                        var secondLevelItemChecked = collection.FirstOrDefault(x => x.MenuData == moduleName);
                        if (secondLevelItemChecked != null)
                        {
                            var selectedMenuIndex = collection.IndexOf(secondLevelItemChecked);
                            if (selectedMenuIndex > -1)
                            {
                                UpdateSecondLevelCollection(collection, selectedMenuIndex);
                                Mediator.EventAggregator.GetEvent<SubMenuChanged>().Publish(multilevelMenuItem);
                            }
                        }
                    }
                }
            }
        }

        #region PrivacyButtonCommand

        private void ExecutePrivacyButtonCommand(string data)
        {
            // The analytics task is started without awaiting; the privacy view is opened by
            // whoever handles PrivacySelectedEvent, not by NavigateToCommand.
            MenuAnalytics.PrivacyClick("/Shell").ConfigureAwait(false);
            OmenPubSubEventBase<PrivacySelectedEvent>.Instance.Publish();
        }

        #endregion

        #region HelpButtonCommand

        private void ExecuteHelpButtonCommand(string data)
        {
            // data is the help item's MenuData, a web address, passed to the shared navigation
            // command; analytics is started afterwards without awaiting.
            CommonUIHelpers.Instance.NavigateToCommand.Execute(data);
            MenuAnalytics.HelpClick().ConfigureAwait(false);
        }

        #endregion

        #region FeedbackButtonCommand

        private void ExecuteFeedbackButtonCommand(string data)
        {
            MenuAnalytics.FeedbackClick().ConfigureAwait(false);
            // Feedback is handled by FeedbackClickEvent subscribers; the mailto MenuData is not
            // launched here.
            OmenPubSubEventBase<FeedbackClickEvent>.Instance.Publish();
        }

        #endregion

        #region SupportButtonCommand

        private void ExecuteSupportButtonCommand(string data)
        {
            MenuAnalytics.HelpNResourceClick().ConfigureAwait(false);
            // Support is handled by SupportClickEvent subscribers, which is why SupportMenuItem
            // carries empty MenuData.
            OmenPubSubEventBase<SupportClickEvent>.Instance.Publish();
        }

        #endregion

        #region OtherMenuCommand

        /// <summary>
        /// Each of these getters builds a new MenuItem on every access, so two reads return
        /// different instances. Images are stored as the string form of the resource.
        /// </summary>
        public IMenuItem HelpMenuItem => new MenuItem
        {
            MenuName = Resources.Text_Help_Upper,
            MenuImage = ((ImageSource)Application.Current.FindResource("HelpMenuIcon")).ToString(),
            MenuData = "https://support.example/document/help?openCLC=true",
            MenuStyle = Application.Current.Resources["HelpMenuButtonStyle"] as Style,
            MenuCommand = HelpClickCommand,
            MenuAutomationId = "AppHelp"
    };

        public IMenuItem FeedbackMenuItem => new MenuItem
        {
            MenuName = Resources.Text_Feedback_Upper,
            MenuImage = ((ImageSource)Application.Current.FindResource("FeedbackMenuIcon")).ToString(),
            MenuData = $"mailto:{CommonUIConsts.OmenCCFeedbackEmail}?subject={CommonUIConsts.OmenCCFeedbackEmailSubject}%20({Application.ResourceAssembly.GetName().Version})",
            MenuStyle = Application.Current.Resources["HelpMenuButtonStyle"] as Style,
            MenuCommand = FeedbackClickCommand,
            MenuAutomationId = "AppFeedback"
        };

        public IMenuItem SupportMenuItem => new MenuItem
        {
            MenuName = Resources.Text_DialogHelpNResource,
            MenuImage = ((ImageSource)Application.Current.FindResource("HelpMenuIcon")).ToString(),
            MenuData = String.Empty,
            MenuStyle = Application.Current.Resources["HelpMenuButtonStyle"] as Style,
            MenuCommand = SupportClickCommand,
            MenuAutomationId = "AppSupport"
        };

        public IMenuItem PrivacyMenuItem => new MenuItem
        {
            MenuName = Resources.Text_Privacy_Upper,
            MenuImage = ((ImageSource)Application.Current.FindResource("PrivacyMenuIcon")).ToString(),
            MenuData = "PrivacyControl",
            MenuStyle = Application.Current.Resources["HelpMenuButtonStyle"] as Style,
            MenuCommand = PrivacyButtonCommand,
            MenuAutomationId = "AppPrivacy"
        };

        #endregion

        #region TopPromotionalCommand
        /// <summary>
        /// Commands are created on first access and cached in their backing fields. The async
        /// lambda lets the promotional handler await the promo URL lookup.
        /// </summary>
        public DelegateCommand<string[]> TopPromotionalCommand => _topPromotionalCommand ?? (_topPromotionalCommand = new DelegateCommand<string[]>(async (x) => await ExecuteTopPromotionalCommand(x)));

        public DelegateCommand<string[]> TopRecommendedCommand => _topRecommendedCommand ?? (_topRecommendedCommand = new DelegateCommand<string[]>(ExecuteTopRecommendedCommand));

        /// <summary>
        /// data[0] is the feature item's MenuData, used as the URL to open, and data[1] is an
        /// optional display mode. GetFeatureItem must find an item, since its automation id drives
        /// both the promo check and analytics.
        /// </summary>
        private async Task ExecuteTopPromotionalCommand(string[] data)
        {
            var moduleUrl = data[0];

            var menuItem = GetFeatureItem(moduleUrl);
            string menuId = menuItem.MenuAutomationId;
            // For items whose automation id starts with either promo prefix, the URL is replaced
            // with the one returned by GetPromoUrl before launching.
            if (menuId.StartsWith(CommonUIConsts.GeForceNowPromo) || menuId.StartsWith(CommonUIConsts.GeForceNowPromotionalTile))
            {
                moduleUrl = await new GeForceNowDeviceToken(_configAccess).GetPromoUrl();
            }

            string displayMode = data.Count() > 1 ? data[1] : string.Empty;
            SendItemClickAnalytics(menuId, displayMode);
            ExecuteJoinNowCommand(moduleUrl);
        }

        /// <summary>
        /// data[0] is both the gear item's MenuData and the URL opened.
        /// </summary>
        private void ExecuteTopRecommendedCommand(string[] data)
        {
            var menuItem = GetGearItem(data[0]);
            var firstLevelMenuItem = menuItem as FirstLevelMenuItem;
            // Label joins the GA data and the recommendation reason with an underscore; for
            // example "mouse" and "Upgrade" give "mouse_Upgrade". The card position is sent as
            // well.
            MenuAnalytics.TrackRecommendCardClicked(firstLevelMenuItem.MenuGaData + "_" + firstLevelMenuItem.PeripheralRecomendationInfo.ReasonTitle,
                firstLevelMenuItem.PeripheralRecomendationInfo.Position);
            ExecuteJoinNowCommand(data[0]);
        }
        #endregion TopPromotionalCommand

        #region TopMenuCommand
        public DelegateCommand<string[]> TopMenuCommand => _topMenuCommand ?? (_topMenuCommand = new DelegateCommand<string[]>(ExecuteTopMenuCommand));

        public DelegateCommand<string[]> TopMenuAnalyticsCommand => _topMenuAnalyticsCommand ?? (_topMenuAnalyticsCommand = new DelegateCommand<string[]>(ExecuteAnalyticsMenuCommand));

        /// <summary>
        /// Unlike its neighbours this command is not created on access; it returns whatever
        /// _chevronClickCommand currently holds.
        /// </summary>
        public DelegateCommand<IMenuItem> ChevronClickCommand => _chevronClickCommand;

        public DelegateCommand<string> TopMenuHelperCommand => _topMenuHelperCommand ?? (_topMenuHelperCommand = new DelegateCommand<string>(ExecuteTopMenuCommand));

        public DelegateCommand<string> JoinNowCommand => _joinNowCommand ?? (_joinNowCommand = new DelegateCommand<string>(ExecuteJoinNowCommand));

        public DelegateCommand<SecondLevelMenuItem> OverflowMenuCommand => _overflowMenuCommand ?? (_overflowMenuCommand = new DelegateCommand<SecondLevelMenuItem>(ExecuteOverflowMenuCommand));

        public DelegateCommand<PromotionalMenuItem> RemoveOfferCommand => _removeOfferCommand ?? (_removeOfferCommand = new DelegateCommand<PromotionalMenuItem>(ExecuteRemoveOfferCommand));

        public DelegateCommand<PromotionalMenuItem> JoinOfferCommand => _joinOfferCommand ?? (_joinOfferCommand = new DelegateCommand<PromotionalMenuItem>(ExecuteJoinOfferCommand));

        void ExecuteJoinNowCommand(string url)
        {
            LaunchUrl(url);
        }

        /// <summary>
        /// Removes the feature item whose automation id equals the offer's code name and records
        /// the code name and expiry in RemovedOffers. The list is assigned back through the store
        /// property. Listeners then get the updated collection through ServiceListChanged.
        /// </summary>
        void ExecuteRemoveOfferCommand(PromotionalMenuItem item)
        {
            for (int i = 0; i < _featureButtonCollection.Count; i++)
            {
                if (_featureButtonCollection[i].TopLevelMenuItem.MenuAutomationId == item.OptionalServiceInfo.CodeName)
                {
                    _featureButtonCollection.RemoveAt(i);
                    var trackedPromotion =  _menuStore.RemovedOffers;
                    trackedPromotion.Add(new TrackedPromotion() { codename = item.OptionalServiceInfo.CodeName, expire_time = item.OptionalServiceInfo.ExpireTime });
                    _menuStore.RemovedOffers = trackedPromotion;
                    Mediator.EventAggregator.GetEvent<ServiceListChanged>().Publish(_featureButtonCollection);
                    MenuAnalytics.TrackRemoveOfferClicked(item.MenuName);
                }
            }
        }

        void ExecuteJoinOfferCommand(PromotionalMenuItem item)
        {
            MenuAnalytics.TrackJoinNowClicked(item.MenuName);
            LaunchUrl(item.OptionalServiceInfo.ButtonUrl);
        }

        /// <summary>
        /// UseShellExecute lets the shell open web and mailto addresses with the default handler. A
        /// failure is logged at info level and not rethrown, so a bad URL never breaks the menu.
        /// </summary>
        void LaunchUrl(string url)
        {
            try
            {
                Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                this.LogInfo("Start " + url + " " + ex.Message);
            }
        }

        /// <summary>
        /// Takes the GA data from the parent that owns the clicked child. Only install and
        /// learn-more entries send analytics; every type still navigates.
        /// </summary>
        void ExecuteOverflowMenuCommand(SecondLevelMenuItem item)
        {
            string gaData = GetFirstLevelMenuItem(_featureButtonCollection, item.MenuData).MenuGaData;
            switch (item.MenuType)
            {
                case MenuType.Install: MenuAnalytics.TrackInstallMenuClicked(gaData); break;
                case MenuType.LearnMore: MenuAnalytics.TrackLearnMoreClicked(gaData); break;
            }
            ExecuteTopMenuCommand(item.MenuData);
        }

        /// <summary>
        /// Returns false while a chevron click is being handled, so WPF can disable repeated clicks
        /// during that time.
        /// </summary>
        private bool CanExecuteChevronClick(object o)
        {
            return _canExecuteChevronCommand;
        }

        /// <summary>
        /// The flag is cleared for the duration of the handler. The analytics action depends on the
        /// state before toggling: a down chevron means expanding (ChevronClicked), an up chevron
        /// means collapsing (ChevronCollapsed).
        /// </summary>
        private void ExecuteChevronClickCommand(IMenuItem menuItemName)
        {
            _canExecuteChevronCommand = false;
            Thread.Sleep(100);
            if (menuItemName.ChevronImage.Equals(((ImageSource)Application.Current.FindResource("ChevronDownMenuIcon")).ToString()))
            {
                ModuleAnalyticsBase.TrackEvent(MenuAnalyticsStatics.EventCategoryNameNav, MenuAnalyticsStatics.ChevronClicked, menuItemName.MenuAutomationId);
            }
            else
            {
                ModuleAnalyticsBase.TrackEvent(MenuAnalyticsStatics.EventCategoryNameNav, MenuAnalyticsStatics.ChevronCollapsed, menuItemName.MenuAutomationId);
            }
            HandleChevronClicked(menuItemName);
            _canExecuteChevronCommand = true;
        }

        private void HandleChevronClicked(IMenuItem menuItemName)
        {
            var isDown = menuItemName.ChevronImage.Equals(((ImageSource)Application.Current.FindResource("ChevronDownMenuIcon")).ToString());

            HandleChevronClickedCore(isDown, menuItemName);
        }

        /// <summary>
        /// isDown true means expanding: the submenu becomes visible and the chevron flips to up.
        /// For the current top-level item, collapsing moves the selection highlight and check onto
        /// the parent because its selected child is hidden; expanding moves it back off the parent.
        /// </summary>
        private void HandleChevronClickedCore(bool isDown, IMenuItem menuItemName)
        {
            menuItemName.IsSubMenuEnabled = isDown ? Visibility.Visible : Visibility.Collapsed;
            menuItemName.ChevronImage = isDown
                ? ((ImageSource)Application.Current.FindResource("ChevronUpMenuIcon")).ToString()
                : ((ImageSource)Application.Current.FindResource("ChevronDownMenuIcon")).ToString();
            if (CurrentTopLevelControl == menuItemName.MenuData)
            {
                var multilevelMenuItemFirstLevel = (FirstLevelMenuItem)menuItemName;
                multilevelMenuItemFirstLevel.HighlightVisibility = !isDown ? Visibility.Visible : Visibility.Hidden;
                HandleChevronHighlightVisibility(multilevelMenuItemFirstLevel, !isDown);
                multilevelMenuItemFirstLevel.MenuChecked = (!isDown);
            }
        }

        /// <summary>
        /// Swaps the two chevron visibilities only when they currently differ. For example, enabled
        /// Visible and highlight Hidden with visibility true become Hidden and Visible.
        /// </summary>
        private void HandleChevronHighlightVisibility(FirstLevelMenuItem menuItem, bool visibility)
        {
            if (menuItem.IsChevronEnabled != menuItem.IsChevronHighlightEnabled)
            {
                menuItem.IsChevronEnabled = visibility ? Visibility.Hidden : Visibility.Visible;
                menuItem.IsChevronHighlightEnabled = visibility ? Visibility.Visible : Visibility.Hidden;
            }
        }

        /// <summary>
        /// Analytics is sent only when data[1] is "FromMenu" or "MyStuffCardClicked".
        /// IsInitialSignOut is cleared and navigation runs in every case.
        /// </summary>
        private void ExecuteAnalyticsMenuCommand(string[] data)
        {
            {
                string moduleName = CommonUIHelpers.GetModuleNameFromData(data[0]);
                string isFromMenu = data.Length > 1 ? data[1] : string.Empty;

                this.LogInfo($"ExecuteAnalyticsMenuCommand: ${moduleName} - ${isFromMenu}");
                if (isFromMenu == "FromMenu" || isFromMenu == "MyStuffCardClicked")
                {
                    switch (moduleName)
                    {
                        case "LaunchView":
                            // The first LaunchView click after login consumes _navigateFromLogin
                            // and is not tracked; later ones are.
                            if (_navigateFromLogin)
                            {
                                _navigateFromLogin = false;
                            }
                            else
                            {
                                MenuAnalytics.TrackHomeMenuClicked().ConfigureAwait(false);
                            }
                            break;
                        case "GameLauncherControl":
                            MenuAnalytics.MyGamesClick().ConfigureAwait(false);
                            break;
                        case "ImageGalleryControl":
                        case "ImageGalleryControlV2":
                            MenuAnalytics.GalleryClick().ConfigureAwait(false);
                            break;
                        case "OptimizerLauncherControl":
                            // Each optimizer launch is tracked with a freshly generated GUID as
                            // its first argument.
                            ModuleAnalyticsBase.TrackEvent(Guid.NewGuid().ToString(), "Optimizer", "Launch", "NA", 0L);
                            break;
                        case "DealsView":
                            MenuAnalytics.DealsClick().ConfigureAwait(false);
                            break;
                        case "GameStoreControl":
                            MenuAnalytics.GameStoreClick().ConfigureAwait(false);
                            break;
                        case "MarketPlaceView":
                            MenuAnalytics.MarketPlaceClick(_marketPlaceNavigationHelper.GetCurrentMarketPlace(data[0])).ConfigureAwait(false);
                            break;
                    }
                }

                _menuStore.IsInitialSignOut = false;
                ExecuteTopMenuCommand(data);
            }
        }

        /// <summary>
        /// Analytics is sent for every item first, and its menu id is passed to external launches.
        /// External-app and overlay items return early, so they never navigate or toggle tutorials.
        /// </summary>
        private void ExecuteTopMenuCommand(string[] data)
        {
            string menuData = CommonUIHelpers.GetModuleNameFromData(data[0]);
            string displayMode = data.Count() > 1 ? data[1] : string.Empty;
            var menuId = SendItemClickAnalytics(menuData, displayMode);
            if (IsLaunchExternalApp(menuData))
            {
                LaunchExternalAppAsync(menuData, menuId, displayMode);
                return;
            }
            if (IsRunOverlays(menuData))
            {
                // Only the first overlays entry is unchecked, and the launch event is published
                // only when that entry is non-null.
                if (_overlaysButtonCollection[0] != null)
                {
                    _overlaysButtonCollection[0].TopLevelMenuItem.MenuChecked = false;
                    OmenPubSubEventBase<OverlaysLaunchEvent>.Instance.Publish();
                }
                return;
            }
            // Ordinary items navigate through the three-argument overload, and the tutorial toggle
            // follows except for install and learn-more items.
            ExecuteTopMenuCommand(data[0], displayMode, true);

            if (!IsInstallApp(menuData))
            {
                HandleTutorialToggle(data[0], string.Empty);
            }
        }
        #endregion

    }
}
