/*
 * Routes clicks on the top navigation menu. A click's data string becomes a module name, which
 * then goes to one of several paths: an app-store install flow, a chevron sub-menu toggle, a
 * driver-check page, an external URL launch, or a pass that checks and navigates across the button
 * collections. Five button collections (home, feature, gear, update, marketplace) are the shared
 * state. GetFullButtonCollection merges them for lookups, while UpdateCollection and
 * UpdateMenuStatus change them in place and publish events so the views refresh. Install entries
 * are polled with a timer until the package appears and are then replaced by a rebuilt menu item.
 * The feature collection is built lazily, with cached optional services appended after the
 * built-in entries.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO.Abstractions;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Events;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using Prism.Services.Dialogs;
using static IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Events.ServiceListChanged;
using IXVEVO.Omen.Core.Common;
using IXVEVO.Omen.Core.Common.CloudService;
using IXVEVO.Omen.Core.Model;
using IXVEVO.Omen.Core.Utilities;
using IXVEVO.Omen.Core.UI.Common;
using IXVEVO.Omen.Core.UI.Common.Enums;
using IXVEVO.Omen.Core.Common.Events;
using IXVEVO.Omen.Core.Common.Extensions;
using IXVEVO.Omen.Core.Analytics.Infrastructure;
using IXVEVO.Omen.Core.UI.Common.Events;
using IXVEVO.Omen.MSStoreInstall;
using IXVEVO.Omen.Core.UI.Common.Utilities;
using static IXVEVO.Omen.Core.UI.Common.CommonRegionConsts;
using IXVEVO.Omen.Core.Common.Utilities;
using IXVEVO.Omen.Core.UI.Common.Consts.AccessoryGA;
using IXVEVO.Omen.Features.Services.Gallery.Common;
using IXVEVO.Omen.Features.Services.Homepage.Prime.Module.Utilities;
using static IXVEVO.Omen.Core.UI.Common.Consts.AccessoryGA.GaConstants;


namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Models
{
    public partial class MenuControlModel : BindableBase, IMenuControlModel
    {
        /// <summary>
        /// Turns a module name into a tutorial enum value and publishes it. If the given name is
        /// not a member name of the enum, CurrentTopLevelControl is matched instead.
        /// </summary>
        private void HandleTutorialToggle(string currentModule, string subModule = "")
        {
            // Stays 0 when no case matches, and that 0 is still published.
            CommonTutorialEnum tutorialToOpen = 0;
            // Enum.IsDefined with a string compares against member names, so only a name that
            // equals a tutorial member name is kept as given.
            currentModule = Enum.IsDefined(typeof(CommonTutorialEnum), currentModule) ? currentModule : CurrentTopLevelControl;

            switch (currentModule)
            {
                case CommonUIConsts.LaunchView:
                    tutorialToOpen = CommonTutorialEnum.LaunchView;
                    break;
                case CommonUIConsts.GameLauncherControl:
                    tutorialToOpen = CommonTutorialEnum.GameLauncher;
                    break;
                case "ImageGalleryControlV2":
                    tutorialToOpen = CommonTutorialEnum.ImageGalleryIntro;
                    break;
                case CommonUIConsts.OptimizerLauncherControl:
                    tutorialToOpen = CommonTutorialEnum.OptimizerLauncher;
                    break;
                case CommonUIConsts.VirtualCameraControl:
                    tutorialToOpen = CommonTutorialEnum.VirtualCamera;
                    break;
                case CommonRegionConsts.HomeControl:
                    {
                        // The home control yields a tutorial only for the keyboard-remap
                        // sub-module. nameof produces the identifier text "KeyboardRemapControl",
                        // not the constant's value.
                        if (!String.IsNullOrEmpty(subModule) &&  subModule.Equals(nameof(CommonRegionConsts.KeyboardRemapControl)))
                            tutorialToOpen = CommonTutorialEnum.KeyboardRemap;
                        break;
                    }
            }

            TutorialButtonToggleEvent.Instance.Publish(tutorialToOpen);

        }

        /// <summary>
        /// Passes a null source, which UpdateCollection treats the same as no source, so navigation
        /// uses the plain module name.
        /// </summary>
        private void ExecuteTopMenuCommand(string data)
        {
            ExecuteTopMenuCommand(data, null);
        }

        /// <summary>
        /// Builds a new collection in a fixed order (home, feature, gear, update, marketplace) and
        /// skips null collections. The items are the same objects as in the sources, so setting
        /// MenuChecked through the result changes the originals, but adding to or removing from the
        /// result does not.
        /// </summary>
        internal ObservableCollection<MultilevelMenuItem> GetFullButtonCollection()
        {
            var buttonCollection = new ObservableCollection<MultilevelMenuItem>();

            if (_homeButtonCollection != null)
            {
                buttonCollection.AddRange(_homeButtonCollection); 
            }

            if (_featureButtonCollection != null)
            {
                buttonCollection.AddRange(_featureButtonCollection);
            }

            if (_gearButtonCollection != null)
            {
                buttonCollection.AddRange(_gearButtonCollection); 
            }

            if (_updateButtonCollection != null)
            {
                buttonCollection.AddRange(_updateButtonCollection);
            }

            if (_marketPlaceButtonCollection != null)
            {
                buttonCollection.AddRange(_marketPlaceButtonCollection);
            }

            return buttonCollection;
        }

        /// <summary>
        /// The order of steps matters: install entries end here before any navigation, chevron
        /// toggles come next, then the driver check, then URLs, then highlighting and the block
        /// check, and last the UpdateCollection passes that fire navigation commands.
        /// </summary>
        private void ExecuteTopMenuCommand(string data, string source, bool shouldNavigate = true)
        {
            #region Install OPK Apps
            string moduleName = CommonUIHelpers.GetModuleNameFromData(data);
            ObservableCollection<MultilevelMenuItem> buttonCollection = GetFullButtonCollection();
            // A true result means the data named an install entry and the install flow has already
            // been started, so the click ends here.
            if (IsModuleInstalled(moduleName, source)) return;
            #endregion

            #region Toggle sub menu
            // When SetCurrentTopLevelControl reports true, the click is handled only as a chevron
            // toggle on the matching first-level item.
            if (SetCurrentTopLevelControl(buttonCollection, moduleName))
            {
                // Chevron clicked
                var menuItem = GetFirstLevelMenuItem(buttonCollection, moduleName);
                HandleChevronClicked(menuItem);
                return;
            }

            // Driver check
            if (!IsDriverSupportForTopMenuItem(moduleName))
            {
                // With no driver support, the app shows the driver detection page and publishes a
                // module change labelled for driver update plus an empty sub-menu. Then, across
                // all merged buttons, only the clicked top item is checked.
                CommonUIHelpers.Instance.NavigateToCommand.Execute("DriverDetectControl");
                Mediator.EventAggregator.GetEvent<ModuleChangeEvent>().Publish(new ModuleInfo(moduleName, "DRIVER UPDATE"));
                Mediator.EventAggregator.GetEvent<SubMenuChanged>().Publish(new MultilevelMenuItem());
                foreach (MultilevelMenuItem child in buttonCollection)
                {
                    child.TopLevelMenuItem.MenuChecked = moduleName == child.TopLevelMenuItem.MenuData ? true : false;
                }

                return;
            }

            // If it is a well form url, use it as the execution.
            if (Uri.IsWellFormedUriString(data, UriKind.Absolute))
            {
                // An absolute, well-formed URI is opened through the shell so the system's default
                // handler runs. A start failure is only logged at info level, and the click ends
                // either way.
                try
                {
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(data.Trim()) { UseShellExecute = true });
                }
                catch (Exception e)
                {
                    this.LogInfo($"Start {data} {e.Message}");
                }

                return;
            }

            // Looks the item up by both module name and full data. A null result means there is
            // nothing to highlight or navigate to.
            var menuTarget = GetFirstLevelMenuItem(buttonCollection, moduleName, data);
            if (menuTarget == null)
            {
                this.LogError($"MenuTarget to navigate to is NULL");
                return;
            }

            // ChevronImage holds the string form of an image resource, so the open or closed state
            // is found by comparing it with the ToString of the chevron resources.
            if (menuTarget.ChevronImage != null)
            {
                // Toggles when the same module is clicked again, or when the chevron is not
                // already the up icon. A click on a different module whose chevron shows up
                // therefore leaves its sub-menu as it is.
                if (_currentModule == moduleName || !menuTarget.ChevronImage.Equals(((ImageSource)Application.Current.FindResource("ChevronUpMenuIcon")).ToString()))
                {
                    HandleChevronClicked(menuTarget);
                }

                // After any toggle, a down-icon chevron sets willOpen to true, and the highlight,
                // chevron highlight and checked state all follow that one value.
                bool willOpen = menuTarget.ChevronImage.Equals(((ImageSource)Application.Current.FindResource("ChevronDownMenuIcon")).ToString());
                menuTarget.HighlightVisibility = willOpen ? Visibility.Visible : Visibility.Hidden;
                HandleChevronHighlightVisibility(menuTarget, willOpen);
                menuTarget.MenuChecked = willOpen;
            }
            else
            {
                // An item without a chevron is always highlighted and becomes the current
                // top-level control. Four collections get UpdateMultilevelMenu; the update
                // collection is not passed here, and only the marketplace call also receives the
                // item's MenuData.
                menuTarget.HighlightVisibility = Visibility.Visible;
                HandleChevronHighlightVisibility(menuTarget, true);
                this.CurrentTopLevelControl = menuTarget.MenuData;
                UpdateMultilevelMenu(_homeButtonCollection, moduleName);
                UpdateMultilevelMenu(_featureButtonCollection, moduleName);
                UpdateMultilevelMenu(_gearButtonCollection, moduleName);
                UpdateMultilevelMenu(_marketPlaceButtonCollection, moduleName, menuTarget.MenuData);
            }
            
            // This is stored before the block check, so the next click on the same module counts
            // as a re-click in the chevron test above even if navigation gets blocked.
            _currentModule = moduleName;

            try
            {
                // If navigation into the feature region is blocked, the click stops here without
                // the UpdateCollection passes. An exception is only logged, and the method then
                // goes on to update the menus.
                if (CommonUIHelpers.Instance.IsBlockModuleNavigate(CommonRegionConsts.FeatureRegion, _topMenuHelperCommand, moduleName))
                {
                    foreach (var item in _featureButtonCollection)
                    {
                        if (moduleName == item.TopLevelMenuItem.MenuData)
                        {
                            // Inverts the checked flag of the first feature item matching the
                            // module; later matches are left alone.
                            item.TopLevelMenuItem.MenuChecked = !item.TopLevelMenuItem.MenuChecked;
                            break;
                        }
                    }
                    return;
                }
            }
            catch (Exception ex)
            {
                this.LogError($"ExecuteTopMenuCommand exception: {ex}");
            }
            #endregion

            #region Update Menu items
            // Each collection checks the items matching the data and executes their toggle
            // commands. Only the feature collection receives source and shouldNavigate; the others
            // navigate with the defaults.
            UpdateCollection(ref _homeButtonCollection, data);
            UpdateCollection(ref _featureButtonCollection, data, source, shouldNavigate);
            UpdateCollection(ref _gearButtonCollection, data);
            UpdateCollection(ref _updateButtonCollection, data);
            UpdateCollection(ref _marketPlaceButtonCollection, data);
            #endregion
        }

        #region Install OPK Apps
        /// <summary>
        /// Although named like a query, this starts the install when IsInstallApp is true, after
        /// tracking the download click. InstallAppAsync runs without being awaited, so true is
        /// returned at once.
        /// </summary>
        private bool IsModuleInstalled(string moduleName, string source)
        {
            if (IsInstallApp(moduleName))
            {
                // The install entry is looked up only in the feature collection.
                FirstLevelMenuItem itemFL = GetFirstLevelMenuItem(_featureButtonCollection, moduleName);
                MenuAnalytics.TrackDownloadClicked(itemFL.MenuGaData);
                InstallAppAsync(moduleName, itemFL.MenuGaData, source);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Strips the install marker, takes the product id, maps it to a package family name and
        /// checks the install state. A new install is throttled, confirmed, started and then polled
        /// until the package shows up.
        /// </summary>
        private async Task InstallAppAsync(string moduleName, string analyticsName, string source)
        {
            var originalModuleName = moduleName;

            moduleName = moduleName.Replace("[INSTALL]", string.Empty);
            // For example, "[INSTALL]Name=XYZ" becomes "Name=XYZ" and then "XYZ". With no "=",
            // IndexOf gives -1 and Substring(0) keeps the whole string.
            var productId = moduleName.Substring(moduleName.IndexOf("=") + 1);

            string appName = PackageIdentity.GetAppName(productId);

            // If the product id is not in the table, packageFamilyName stays null and is passed on
            // as null.
            MSStoreInstall.Constants.ProductIDToPackageFamilyName.TryGetValue(productId, out var packageFamilyName);
            
            var installed = _packageManager.IsPackageInstalled(packageFamilyName);
            var installing = _packageManager.IsPackageInstalling(packageFamilyName);
           
            if (!installed && !installing)
            {
                // Clicks are throttled per app name: a download confirmed at time t blocks a click
                // at t+3s (3 < 5), while a click at t+6s goes on.
                if (_lastDownloadTime.TryGetValue(appName, out DateTime lastDownloadTime))
                {
                    if (DateTime.Now.Subtract(lastDownloadTime).TotalSeconds < 5.0)
                    {
                        return;
                    }
                }

                if (ConfirmDownload(originalModuleName))
                {
                    // Replaces any earlier stamp with the current time, and only after the user
                    // confirms.
                    _lastDownloadTime.Remove(appName);
                    _lastDownloadTime.Add(appName, DateTime.Now);

                    var status = await _packageManager.InstallPackageFromAppStoreAsync(packageFamilyName);

                    // While processing, the menu entry is rebuilt in its installing form
                    // (notification flag false), and one poller per app is started.
                    if (status.Equals(InstallStatus.ProcessingInstall))
                    {
                        this.UpdateMenuStatus(productId);

                        // A missing entry reads as false. The flag keeps a second timer from
                        // starting for the same app while one is already polling.
                        _appsInstallingState.TryGetValue(appName, out bool value);
                        if (!value)
                        {
                            _appsInstallingState[appName] = true;

                            // Each tick checks for the installed package. Once it is found, the
                            // timer stops, the entry is rebuilt with the notification flag set,
                            // and the per-app guard is cleared.
                            OmenTimer timer = new OmenTimer(null, 3.0, 100);
                            timer.Tick += delegate (object sender, EventArgs e)
                            {
                                if (_packageManager.IsPackageInstalled(packageFamilyName))
                                {
                                    this.LogInfo($"{moduleName} is installed successfully", "MenuControl.InstallAppAsync");

                                    timer.Stop();
                                    this.UpdateMenuStatus(productId, true);

                                    _appsInstallingState[appName] = false;
                                }
                            };
                            timer.Start();
                        }
                    }
                    else if (status.Equals(InstallStatus.FailedInstall))
                    {
                        // On failure, InstallFailed is published with the marker-free module name
                        // and the guard is cleared. Cancellation uses the product id, whereas the
                        // install call used the package family name.
                        ShowInstallFailed(moduleName);

                        _appsInstallingState[appName] = false;
                        _packageManager.CancelInstallation(productId);
                    }
                }
            }
            else if (installed)
            {
                // An already installed package only refreshes the entry to its installed form. A
                // package that is still installing but not yet installed leads to no action.
                this.UpdateMenuStatus(productId, true);
                _appsInstallingState[appName] = false;
            }
        }

        /// <summary>
        /// Only one particular MenuGaData value shows a prompt; every other item counts as
        /// confirmed at once. The dialog runs through the UI dispatcher's Invoke, and because
        /// ShowDialog is modal, its callback sets confirmed before the method returns.
        /// </summary>
        private bool ConfirmDownload(string moduleName)
        {
            FirstLevelMenuItem menuItem = GetFirstLevelMenuItem(_featureButtonCollection, moduleName);
            if (menuItem.MenuGaData == "LIGHT STUDIO")
            {
                var param = new DialogParameters();
                if (menuItem.MenuGaData == "LIGHT STUDIO")
                {
                    param.Add(Core.Utilities.Constants.DOWNLOAD_DIALOG_PARAMTER_KEY, "LIGHT STUDIO");
                }

                bool confirmed = false;
                Application.Current.Dispatcher.Invoke(() =>

                _dialogService.ShowDialog("DownloadPromptDialog", param,
                    dialogResult =>
                    {
                        if (dialogResult.Result == ButtonResult.Yes)
                        {
                            confirmed = true;
                        }
                        else
                        {
                            this.LogInfo($"Download {menuItem.MenuGaData} is canceled", "ConfirmDownload");
                        }
                    }));
                return confirmed;
            }

            return true;
        }

        private void ShowInstallFailed(string moduleName)
        {
            Mediator.EventAggregator.GetEvent<InstallFailed>().Publish(moduleName);
        }

        /// <summary>
        /// Linear search returning the first feature index whose MenuData contains the given text
        /// as a substring, or -1 when none does. Callers pass a product id, which matches entries
        /// that have that id inside their data. Each comparison is logged.
        /// </summary>
        private int MenuItemIndexFromAppName(string appName)
        {
            for (var i = 0; i < _featureButtonCollection.Count; i++)
            {
                this.LogInfo($"MenuData {_featureButtonCollection[i].TopLevelMenuItem.MenuData} appName: {appName}", "MenuItemIndexFromAppName");

                if (_featureButtonCollection[i].TopLevelMenuItem.MenuData.Contains(appName))
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Swaps a feature entry in place. It reads the tab name and the optional-service info,
        /// builds a fresh item, removes the old one and inserts the new one at the same index. If
        /// the builder returns null, the entry is simply removed and no ServiceListChanged is
        /// published. Returns the tab name, or an empty string when nothing matched.
        /// </summary>
        private string UpdateMenuStatus(string appName, bool installStatusNotification = false)
        {
            int index = MenuItemIndexFromAppName(appName);

            if (index != -1)
            {
                var tabName = _featureButtonCollection[index].TopLevelMenuItem.MenuName;

                var optionalService = (_featureButtonCollection[index].TopLevelMenuItem as FirstLevelMenuItem).OptionalServiceInfo;
                MultilevelMenuItem menuItem = GetOptionalMenuItem(optionalService, installStatusNotification);
                _featureButtonCollection.RemoveAt(index);

                if (menuItem != null)
                {
                    _featureButtonCollection.Insert(index, menuItem);

                    Mediator.EventAggregator.GetEvent<ServiceListChanged>().Publish(_featureButtonCollection);
                }

                return tabName;
            }

            return string.Empty;
        }
        #endregion

        /// <summary>
        /// Shows a wait cursor, strips the launch marker to get the package name, starts the app
        /// and restores the saved cursor afterwards. A source of "FromMenu" selects SourceFromMenu,
        /// and anything else selects SourceFromTitle. Analytics are sent only for menu launches
        /// with a non-empty analytics name.
        /// </summary>
        public async Task LaunchExternalAppAsync(string key, string analyticsName, string source)
        {
            Cursor originalCursor = System.Windows.Input.Mouse.OverrideCursor;
            System.Windows.Input.Mouse.SetCursor(System.Windows.Input.Cursors.Wait);

            var packageName = key.Replace("[LAUNCH]", string.Empty);

            var result = await CommonUIHelpers.StartExternalAppAsync(packageName, "<publisher-id>", packageName, source == "FromMenu" ? SourceFromMenu : SourceFromTitle);
            if (source == "FromMenu" && !string.IsNullOrEmpty(analyticsName))
            {
                MenuAnalytics.TrackLaunchExternalAppEvent(analyticsName, result);
            }

            System.Windows.Input.Mouse.SetCursor(originalCursor);
        }

        /// <summary>
        /// Does nothing for a null collection or empty data. Otherwise, for each item that becomes
        /// checked, it publishes the module and sub-menu events, sends firmware analytics when
        /// needed, and executes the item's toggle command with a command string built from the
        /// module name.
        /// </summary>
        private void UpdateCollection(ref ObservableCollection<MultilevelMenuItem> collection, string data, string source = "", bool shouldNavigate = true)
        {
            if (collection == null || string.IsNullOrEmpty(data))
            {
                return;
            }

            string moduleName = CommonUIHelpers.GetModuleNameFromData(data);
            foreach (var item in collection)
            {
                // An item is checked when its MenuData equals the module name. Marketplace items
                // are also checked when their MenuData equals the full data string.
                item.TopLevelMenuItem.MenuChecked = moduleName == item.TopLevelMenuItem.MenuData || (item.Feature.Equals(Core.Utilities.Enums.FeatureServices.MarketPlace) && item.TopLevelMenuItem.MenuData == data);
                
                if (item.TopLevelMenuItem.MenuChecked)
                {
                    string subTab;
                    // For a chevron item with a cached sub-tab under the current top-level
                    // control, the sub-tab's module is used instead. moduleName is overwritten
                    // here, and later items in the loop are compared against the new value.
                    if (!string.IsNullOrEmpty(CurrentTopLevelControl) && TryGetCachedSubTabValue(CurrentTopLevelControl, out subTab) && item.TopLevelMenuItem.ChevronImage != null)
                    {
                        moduleName = CommonUIHelpers.GetModuleNameFromData(subTab);
                    }
                    else
                    {
                        moduleName = CommonUIHelpers.GetModuleNameFromData(data);
                    }

                    // True only when a second-level collection exists and holds at least one
                    // entry.
                    var canToggleSubMenu = (item.SecondLevelMenuCollection != null) && (item.SecondLevelMenuCollection.Count > 0);
                    Mediator.EventAggregator.GetEvent<ModuleChangeEvent>().Publish(new ModuleInfo(moduleName, item.TopLevelMenuItem.MenuName, item.TopLevelMenuItem.LoginRequired, canToggleSubMenu));
                    Mediator.EventAggregator.GetEvent<SubMenuChanged>().Publish(item);

                    // The firmware update module logs one analytics event under a fresh GUID track
                    // id. The custom dimension is set before TrackEvent so the event carries it,
                    // and the same event is also sent to the App Center logger.
                    if (moduleName.Equals("FirmwareUpdateControl"))
                    {
                        var action        = ActionUpdatesMenuItemClicked;
                        var uniqueTrackId = Guid.NewGuid().ToString();
                        ModuleAnalyticsBase.SetCustomDimension(uniqueTrackId,
                                                               MenuAnalyticsStatics.CustomDimensionModuleName,
                                                               UPDATESModuleName,
                                                               false);
                        ModuleAnalyticsBase.TrackEvent(uniqueTrackId,
                                                       CategoryUpdates,
                                                       action,
                                                       LabelNA);
                        VSAppCenterLogger.Instance.SendEvent("UIActivityEvent", $"TrackID={uniqueTrackId}, Category={CategoryUpdates}, Action={action}");
                    }

                    // For the marketplace view, the helper builds the command from the data and
                    // the current marketplace; an empty command executes nothing.
                    if (moduleName == CommonRegionConsts.MarketPlaceView)
                    {
                        var command = _marketPlaceNavigationHelper.GetExecuteCommand(data, _marketPlaceNavigationHelper.GetCurrentMarketPlace(data), item.TopLevelMenuItem.MenuDescription);
                        if (!string.IsNullOrEmpty(command))
                        {
                            item.TopLevelToggleCommand.Execute(command);
                        }
                    }
                    else if (string.IsNullOrWhiteSpace(source))
                    {
                        // Without a source, the command is the module name, with "_" plus
                        // NoNavigate appended when shouldNavigate is false. With a source, it is
                        // moduleName + "_" + source.
                        item.TopLevelToggleCommand.Execute(moduleName + (shouldNavigate ? "" : $"_{CommonUIConsts.NoNavigate}"));
                    }
                    else
                    {
                        item.TopLevelToggleCommand.Execute(moduleName + "_" + source);
                    }
                }
            }
        }

        /// <summary>
        /// Clears the first home and gear buttons and the first checked feature item, then checks
        /// the feature whose MenuName equals the event name. If there is no such feature, the first
        /// gear button is checked for the My PC label and cleared for the tutorial label. Non-null
        /// home and gear collections are indexed at 0 without a count check.
        /// </summary>
        internal void ToggleMenuButtonOn(string tutorialEventName)
        {
            if (_homeButtonCollection != null && _homeButtonCollection[0].TopLevelMenuItem.MenuChecked)
                _homeButtonCollection[0].TopLevelMenuItem.MenuChecked = false;

            if (_gearButtonCollection != null)
            {
                var gearButton = _gearButtonCollection[0];
                if (gearButton.TopLevelMenuItem.MenuChecked)
                    gearButton.TopLevelMenuItem.MenuChecked = false;
            }

            // Only the first checked feature item is cleared, because FirstOrDefault stops there.
            var currentToggleButton = _featureButtonCollection.FirstOrDefault(x => x.TopLevelMenuItem.MenuChecked);

            if (currentToggleButton != null)
            {
                currentToggleButton.TopLevelMenuItem.MenuChecked = false;
            }

            var tutorialToggleButton = _featureButtonCollection.FirstOrDefault(x => x.TopLevelMenuItem.MenuName == tutorialEventName);
            if (tutorialToggleButton != null)
            {
                tutorialToggleButton.TopLevelMenuItem.MenuChecked = true;
            }            
            else
            {
                if (tutorialEventName == PrimeModuleStatics.MyPCMenuLabel)
                {
                    _gearButtonCollection[0].TopLevelMenuItem.MenuChecked = true;
                } 
                else if (tutorialEventName == PrimeModuleStatics.TutorialButtonLabel)
                {
                    _gearButtonCollection[0].TopLevelMenuItem.MenuChecked = false;
                }
            }

        }

        /// <summary>
        /// Clears the first gear button and every feature button. Any exception, including one from
        /// a null collection, is logged and not rethrown.
        /// </summary>
        internal void ToggleHomeButtonHighlight()
        {
            try
            {
                if (_gearButtonCollection.Any())
                {
                    _gearButtonCollection[0].TopLevelMenuItem.MenuChecked = false;
                }

                ToggleAllMenuButtonsOff(_featureButtonCollection);
            }
            catch (Exception ex)
            {
                this.LogException(ex);
            }
        }

        public void ToggleAllMenuButtonsOff(ObservableCollection<MultilevelMenuItem> buttonCollection)
        {
            foreach (var menuItem in buttonCollection)
            {
                menuItem.TopLevelMenuItem.MenuChecked = false;
            }
        }

        /// <summary>
        /// Pack-style resource path into the shared UI assembly.
        /// </summary>
        public string GetLogo()
        {
            return "/IXVEVO.Omen.Core.UI.Common;component/Assets/OmenLogo.png";
        }

        /// <summary>
        /// Builds the feature collection only once, and the order of the calls sets each item's
        /// index. ServiceListChanged is published on every call, even when the collection already
        /// exists.
        /// </summary>
        public ObservableCollection<MultilevelMenuItem> GetFeatureCollection()
        {
            if (_featureButtonCollection == null)
            {
                _featureButtonCollection = new ObservableCollection<MultilevelMenuItem>();
                #region First Level Menu Items
                AddDummyMenuItem(_featureButtonCollection);
                AddWeGameMenuItem(_featureButtonCollection);
                AddGameStoreMenuItem(_featureButtonCollection);
                AddGameLauncherMenuItem(_featureButtonCollection);
                AddDealsMenuItem(_featureButtonCollection);
                AddImageGalleryMenuItem(_featureButtonCollection);
                AddSystemOptimizerMenuItem(_featureButtonCollection);
                AddOmenBroadcastMenuItem(_featureButtonCollection);
                // Cached services use the real file system and are appended after all built-in
                // items.
                AddCachedServices(_featureButtonCollection, new HomeServicesCache(new FileSystem()));
                #endregion
            }

            Mediator.EventAggregator.GetEvent<ServiceListChanged>().Publish(_featureButtonCollection);

            return _featureButtonCollection;
        }

        /// <summary>
        /// Records the current count as the index where cached items start, then loads the cached
        /// response and keeps only "optionalapp" services. Each non-null built item is appended and
        /// increments _cachedItemsToRemove. That counter is not reset here, so repeated calls add
        /// to it.
        /// </summary>
        public ObservableCollection<MultilevelMenuItem> AddCachedServices(ObservableCollection<MultilevelMenuItem> featureButtonCollection, HomeServicesCache servicesCache)
        {
            _cachedItemStartIndex = featureButtonCollection.Count;
            List<OptionalService> cachedServices = servicesCache.LoadCachedResponseIfAvailable();
            IEnumerable<OptionalService> cachedOptionalApps = GetOptionalServicesByType(cachedServices, "optionalapp");
            foreach (OptionalService service in cachedOptionalApps)
            {
                MultilevelMenuItem item = GetOptionalMenuItem(service);
                if (item != null)
                {
                    featureButtonCollection.Add(item);
                    _cachedItemsToRemove++;
                }
            }

            return featureButtonCollection;
        }

        /// <summary>
        /// Adds optional-service items to the feature collection, then publishes the whole
        /// collection so subscribers rebuild their lists.
        /// </summary>
        public ObservableCollection<MultilevelMenuItem> UpdateFeatureCollectionWithOptionalServices(List<OptionalService> serviceList)
        {
            AddOptionalMenuItems(serviceList);            
            _eventAggregator.Publish<ServiceListChanged, ObservableCollection<MultilevelMenuItem>>(_featureButtonCollection);
            return _featureButtonCollection;
        }

        /// <summary>
        /// Adds recommended items to the gear collection and publishes GearListChanged with it.
        /// </summary>
        public ObservableCollection<MultilevelMenuItem> UpdateGearCollectionWithRecommendations(Recommended recommended)
        {
            AddRecommendedMenuItems(recommended);
            _eventAggregator.GetEvent<GearListChanged>().Publish(_gearButtonCollection);

            return _gearButtonCollection;
        }
    }
}
