/*
 * Builds and refreshes the home menu's entries for promotions, optional apps, peripheral
 * recommendations and the fixed sub-menu items, and reports menu clicks to analytics.
 * Cloud-supplied OptionalService lists go through AddOptionalMenuItems, which filters them by tile
 * type and appends one MultilevelMenuItem per service to _featureButtonCollection.
 * AddRecommendedMenuItems replaces the recommendation entries in _gearButtonCollection.
 * SendItemClickAnalytics searches the shared button collections for a clicked module's analytics
 * name, and the MenuType that GetMenuType assigned decides whether the click is reported at all.
 * The factory methods and properties wire every entry to this class's commands and to styles from
 * Application.Current's resources, so an application object must exist when they run.
 */
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Properties;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using IXVEVO.Omen.Core.Common.CloudService;
using IXVEVO.Omen.Core.Model.Device;
using IXVEVO.Omen.Core.Model.Device.Models;
using IXVEVO.Omen.Core.UI.Common;
using IXVEVO.Omen.Core.UI.Common.Enums;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.Core.Utilities;

namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Models
{
    public partial class MenuControlModel : BindableBase, IMenuControlModel
    {
        /// <summary>
        /// Maps the running device type to the analytics name constant for that PC family. Device
        /// types that share one constant are grouped in a single case. Types with an empty case
        /// body, and any type not listed, leave the result as the empty string.
        /// </summary>
        private string GetAnalyticsNameForPCType()
        {
            // Stays empty unless one of the cases below assigns a constant, so callers must accept
            // an empty name.
            var playingField = string.Empty;
            switch (DeviceModel.Instance.GetDevice())
            {
                case DeviceEnums.DeviceType.PavilionLaptopCY6:
                    playingField = DeviceAnalyticsConstants._pavilionLaptopCyprusName;
                    break;
                case DeviceEnums.DeviceType.Drags:
                    playingField = DeviceAnalyticsConstants._omenLaptopDragonsName;
                    break;
                case DeviceEnums.DeviceType.Drs:
                    playingField = DeviceAnalyticsConstants._omenLaptopDrxName;
                    break;
                case DeviceEnums.DeviceType.PavilionLaptopSK8:
                    playingField = DeviceAnalyticsConstants._pavilionLaptopDuskersName;
                    break;
                case DeviceEnums.DeviceType.Mgsf:
                case DeviceEnums.DeviceType.Mgsv:
                    playingField = DeviceAnalyticsConstants._omenLaptopGamoraName;
                    break;
                case DeviceEnums.DeviceType.PavilionDesktopHA:
                    playingField = DeviceAnalyticsConstants._pavilionDesktopHolmesName;
                    break;
                case DeviceEnums.DeviceType.Hcr:
                    playingField = DeviceAnalyticsConstants._omenDesktopHurricaineName;
                    break;
                case DeviceEnums.DeviceType.PavilionLaptopAT9:
                    playingField = DeviceAnalyticsConstants._pavilionLaptopMallorcaName;
                    break;
                case DeviceEnums.DeviceType.Mars:
                case DeviceEnums.DeviceType.Mars2:
                    playingField = DeviceAnalyticsConstants._omenLaptopMarlinsName;
                    break;
                case DeviceEnums.DeviceType.Milo:
                    playingField = DeviceAnalyticsConstants._omenLaptopMilosName;
                    break;
                case DeviceEnums.DeviceType.PavilionLaptopMS8:
                    playingField = DeviceAnalyticsConstants._pavilionLaptopNimbatusName;
                    break;
                case DeviceEnums.DeviceType.Orisa:
                case DeviceEnums.DeviceType.OrisaIntel:
                case DeviceEnums.DeviceType.OrisaQ3:
                case DeviceEnums.DeviceType.OrisaV2:
                    playingField = DeviceAnalyticsConstants._omenDesktopOrisaIaName;
                    break;
                case DeviceEnums.DeviceType.Ptcs:
                    playingField = DeviceAnalyticsConstants._omenDesktopPerseusName;
                    break;
                case DeviceEnums.DeviceType.Prts:
                case DeviceEnums.DeviceType.Prts2:
                    playingField = DeviceAnalyticsConstants._omenLaptopPiratesName;
                    break;
                case DeviceEnums.DeviceType.Plts:
                    playingField = DeviceAnalyticsConstants._omenLaptopSantoriniName;
                    break;
                case DeviceEnums.DeviceType.Valkyrie:
                    playingField = DeviceAnalyticsConstants._omenLaptopValkyrieName;
                    break;
                case DeviceEnums.DeviceType.OmenLaptopGG3:
                    playingField = DeviceAnalyticsConstants._omenLaptopStarmadeName;
                    break;
                case DeviceEnums.DeviceType.Ptsa:
                case DeviceEnums.DeviceType.Ptsv:
                case DeviceEnums.DeviceType.Ptsn:
                    playingField = DeviceAnalyticsConstants._omenDesktopTracerName;
                    break;
                case DeviceEnums.DeviceType.Ptva:
                case DeviceEnums.DeviceType.Ptvv:
                    playingField = DeviceAnalyticsConstants._omenDesktopTyphonName;
                    break;
                // These cases deliberately assign nothing, so these devices return the empty
                // string just as an unlisted type would.
                case DeviceEnums.DeviceType.GalaLaptopGalaV2:
                    break;
                case DeviceEnums.DeviceType.OmenLaptopNT2:
                    break;
                case DeviceEnums.DeviceType.OmenLaptopWD7:
                    break;
                case DeviceEnums.DeviceType.OmenLaptopWD8:
                    break;
                case DeviceEnums.DeviceType.DcysCcg:
                    break;
                case DeviceEnums.DeviceType.FosterChentai:
                    break;
                case DeviceEnums.DeviceType.OmenDesktopCarabinerSA:
                    break;
                case DeviceEnums.DeviceType.OmenDesktopCarabinerTC:
                    break;
                case DeviceEnums.DeviceType.OmenDesktopCarabinerDT:
                    break;
            }
            return playingField;
        }

        /// <summary>
        /// Finds the analytics name for a clicked module and, unless the module is still
        /// installing, passes it to SendItemClickAnalyticsHelper. It searches the top-level buttons
        /// of all four menus for one whose MenuData equals moduleName, taking that item's
        /// MenuGaData when it is non-empty. If no name is found there, it falls back to the common
        /// module screen-view table. The name is returned even when nothing is sent.
        /// </summary>
        internal virtual string SendItemClickAnalytics(string moduleName, string clickSource)
        {
            var analyticsName = string.Empty;
            // Union merges the four menus and drops repeated items, so a button that appears in
            // more than one menu is checked only once.
            var topLevelButtons = new HashSet<MultilevelMenuItem>(_gearButtonCollection
                .Union(_featureButtonCollection)
                .Union(_homeButtonCollection)
                .Union(_marketPlaceButtonCollection));
            // Stays Default when no button matches, so an unknown module is still reported.
            var menutype = MenuType.Default;
            foreach (var topLevelButton in topLevelButtons)
            {
                if (topLevelButton.TopLevelMenuItem.MenuData.Equals(moduleName))
                {
                    // Both casts assume every top-level item in these collections is a
                    // FirstLevelMenuItem; an explicit cast of any other type would throw.
                    var gaData = ((FirstLevelMenuItem)topLevelButton.TopLevelMenuItem).MenuGaData;
                    menutype = ((FirstLevelMenuItem)topLevelButton.TopLevelMenuItem).MenuType;
                    // An empty MenuGaData keeps the empty name, which sends the lookup on to the
                    // screen-view table below.
                    analyticsName = !string.IsNullOrEmpty(gaData) ? gaData : analyticsName;
                    // Only the first matching button is used.
                    break;
                }
            }

            if (string.IsNullOrEmpty(analyticsName))
            {
                CommonUIHelpers.Instance._modulesAnalyticsScreenView.TryGetValue(moduleName, out analyticsName);
            }
            // Clicks on an app that GetMenuType marked as still installing return the name without
            // sending any analytics event.
            if (menutype == MenuType.FeatureInstalling)
            {
                return analyticsName;
            }

            SendItemClickAnalyticsHelper(analyticsName, moduleName, clickSource);
            return analyticsName;
        }

        /// <summary>
        /// Resets the current module to the launch view. It changes only the field and raises no
        /// change notification.
        /// </summary>
        public void SetDefaultModule()
        {
            _currentModule = "LaunchView";
        }

        /// <summary>
        /// Sends the analytics event that matches the click source. For the card sources, the
        /// analytics name replaces the module name whenever it is non-empty. An unrecognised
        /// clickSource sends nothing.
        /// </summary>
        internal virtual void SendItemClickAnalyticsHelper(string analyticsName, string moduleName, string clickSource)
        {
            switch (clickSource)
            {
                case "MyGearCardClicked":
                    {
                        // Example: analyticsName "" and moduleName "GameBoosterControl" sends
                        // "GameBoosterControl"; a non-empty analyticsName is sent instead.
                        moduleName = !string.IsNullOrEmpty(analyticsName) ? analyticsName : moduleName;
                        MenuAnalytics.TrackMyGearCardClicked(moduleName);
                        break;
                    }
                case "InstallButtonClicked":
                    {
                        moduleName = !string.IsNullOrEmpty(analyticsName) ? analyticsName : moduleName;
                        MenuAnalytics.TrackInstallButtonClicked(moduleName);
                        break;
                    }
                case "FromMenu":
                    {
                        // Menu navigation to an install app is reported only once per parsed app
                        // name. The first click finds no entry or a false entry, sets it to true
                        // and tracks the event. Later clicks on the same app see true and send
                        // nothing for as long as this instance keeps _installGASendStatus.
                        if (IsInstallApp(moduleName) &&
                            (!_installGASendStatus.TryGetValue(PackageIdentity.ParseAppName(moduleName), out var status) || !status))
                        {
                            var appName = PackageIdentity.ParseAppName(moduleName);
                            _installGASendStatus[appName] = true;
                            // Unlike the card cases, this case passes analyticsName with no
                            // fallback to moduleName.
                            MenuAnalytics.TrackInstallNavClicked(analyticsName);
                        }
                        break;
                    }
                case "MyStuffCardClicked":
                    {
                        moduleName = !string.IsNullOrEmpty(analyticsName) ? analyticsName : moduleName;
                        MenuAnalytics.TrackMyStuffCardClicked(moduleName);
                        break;
                    }

            }
        }

        /// <summary>
        /// Returns the position just after the GameLauncherControl entry in the feature menu, or
        /// the end of the menu when that entry is absent. Example: with items [A,
        /// GameLauncherControl, B] it returns 2; with [A, B] it returns 2 as well, because that is
        /// Count.
        /// </summary>
        private int GetInsertionIndex()
        {
            int insertIndex = _featureButtonCollection.Count;
            for (int i = 0; i < _featureButtonCollection.Count; ++i)
            {
                // Only the first GameLauncherControl entry counts, because the loop returns on the
                // first match.
                if (_featureButtonCollection[i].TopLevelMenuItem.MenuData == "GameLauncherControl")
                {
                    return i + 1;
                }
            }

            return insertIndex;
        }

        /// <summary>
        /// Replaces every recommendation entry in the gear menu with fresh entries, one per
        /// peripheral recommendation, appended at the end of the menu. The removal loop walks a
        /// copy of the collection, because removing items while enumerating the live
        /// ObservableCollection would throw.
        /// </summary>
        private void AddRecommendedMenuItems(Recommended recommended)
        {
            //Check if there are items to remove
            var tempList = new ObservableCollection<MultilevelMenuItem>(_gearButtonCollection);
            foreach (var menuItem in tempList)
            {
                // Entries are recognised as recommendations only by MenuType.Recommendation, which
                // GetRecommendedMenuItem sets. Entries of any other type are kept.
                if (((FirstLevelMenuItem)menuItem.TopLevelMenuItem).MenuType == MenuType.Recommendation)
                    _gearButtonCollection.Remove(menuItem);
            }

            //Add new items
            foreach (var recommendation in recommended.PeripheralRecomendations)
            {
                // New entries go after all the existing gear items, in the order the
                // recommendations arrive.
                _gearButtonCollection.Add(GetRecommendedMenuItem(recommendation));
            }
        }

        /// <summary>
        /// Rebuilds the cloud-driven part of the feature menu. It first removes the previously
        /// cached block of items. It then appends promotions, skipping offers the user removed, but
        /// only while the deals feature is off. Optional apps follow after the promotions. This
        /// method only consumes _cachedItemStartIndex and _cachedItemsToRemove; it does not set the
        /// start index or record what it adds.
        /// </summary>
        private void AddOptionalMenuItems(List<OptionalService> optionalServices)
        {
            var optionalAppServices = GetOptionalServicesByType(optionalServices, "optionalapp");
            var savedRemovedOffers = _menuStore.RemovedOffers;

            // Each RemoveAt uses the same index because later items shift down after every
            // removal. Example: start index 5 with 3 to remove deletes the items originally at 5,
            // 6 and 7. The counter ends at zero.
            while (_cachedItemsToRemove > 0)
            {
                _featureButtonCollection.RemoveAt(_cachedItemStartIndex);
                _cachedItemsToRemove--;
            }

            // While the deals feature is enabled, promotion tiles are left out of the menu
            // entirely.
            if (!_featureToggle.ShouldEnableDealsFeature())
            {
                var optionalPromoServices = GetOptionalServicesByType(optionalServices, "promotion");
                foreach (var service in optionalPromoServices)
                {
                    if (!IsRemovedOffer(savedRemovedOffers, service.CodeName))
                    {
                        // The stopwatch measures only the build and insertion of this one card,
                        // and that time is reported with the card's code name.
                        _analyticsStopwatch.Restart();
                        _featureButtonCollection.Add(GetPromotionalMenuItem(service));
                        _analyticsStopwatch.Stop();
                        MenuAnalytics.TrackPromoCardLoaded(service.CodeName, _analyticsStopwatch.ElapsedMilliseconds);
                    }
                }
            }

            foreach (var service in optionalAppServices)
            {
                // A null result means the service has nothing to offer or is excluded by title, so
                // nothing is added for it.
                var optionalMenuItem = GetOptionalMenuItem(service);
                if (optionalMenuItem != null)
                {
                    _featureButtonCollection.Add(optionalMenuItem);
                }
            }
        }

        /// <summary>
        /// Reports whether any tracked promotion has exactly this code name. The match uses
        /// ordinal, case-sensitive string equality, and an empty list always gives false.
        /// </summary>
        private bool IsRemovedOffer(List<TrackedPromotion> tracked, string codename)
        {
            foreach (var promo in tracked)
            {
                if (promo.codename == codename)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the services whose TileType equals type exactly, which is case-sensitive,
        /// keeping their original order. A null list or null type yields a new empty list rather
        /// than null, so callers can iterate the result directly.
        /// </summary>
        private List<OptionalService> GetOptionalServicesByType(List<OptionalService> optionalServices, string type)
        {
            if (optionalServices == null || type == null)
            {
                return new List<OptionalService>();
            }
            var listOfType = new List<OptionalService>();
            foreach (var service in optionalServices)
            {
                if (service.TileType == type)
                {
                    listOfType.Add(service);
                }
            }
            return listOfType;
        }

        /// <summary>
        /// Wraps a promotion service in a top-level menu entry with one promotional action item
        /// beneath it. MenuData holds the button URL, which SendItemClickAnalytics matches on.
        /// MenuGaData holds the code name, which becomes the reported analytics name. The hidden
        /// top-level style keeps the entry out of the visible button strip. MenuType is left at its
        /// default, so AddRecommendedMenuItems never removes it. Title must be non-null for the
        /// upper-casing.
        /// </summary>
        private MultilevelMenuItem GetPromotionalMenuItem(OptionalService optionalService)
        {
            var multiLevelMenuItem = new MultilevelMenuItem();
            var firstLevelMenuItem = new FirstLevelMenuItem
            {
                MenuAutomationId = optionalService.CodeName,
                MenuName = optionalService.Title.ToUpperInvariant(),
                MenuImage = optionalService.IconUrl,
                MenuImagePressed = optionalService.IconUrl,
                HomeImage = optionalService.ImageUrl,
                MenuData = optionalService.ButtonUrl,
                MenuCommand = JoinNowCommand,
                TopLevelMenuCommand = TopPromotionalCommand,
                MenuGaData = optionalService.CodeName,
                MenuChecked = false,
                MenuStyle = Application.Current.Resources["HiddenTopLevelMenuButtonStyle"] as Style,
                MenuDescription = optionalService.Body,
                OptionalServiceInfo = optionalService
            };

            multiLevelMenuItem.TopLevelMenuItem = firstLevelMenuItem;
            multiLevelMenuItem.PromotionalCollection = GetPromotionalActionItems(optionalService);
            return multiLevelMenuItem;
        }

        /// <summary>
        /// Builds a one-item collection holding the promotion's action entry.
        /// </summary>
        private ObservableCollection<IMenuItem> GetPromotionalActionItems(OptionalService optionalService)
        {
            var promotionalItems = new ObservableCollection<IMenuItem>();
            promotionalItems.Add(PromotionItem(optionalService));
            return promotionalItems;
        }

        /// <summary>
        /// Creates the action entry for a promotion. Its automation id is the code name prefixed
        /// with "Offer:", and its MenuData is the code name itself. Remove and join commands are
        /// wired, and no login is required.
        /// </summary>
        private IMenuItem PromotionItem(OptionalService optionalService)
        {
            var promoItem = new PromotionalMenuItem();
            promoItem.MenuAutomationId = $"Offer:{ optionalService.CodeName }";
            promoItem.MenuName = optionalService.Title.ToUpperInvariant();
            promoItem.MenuImage = string.Empty;
            promoItem.MenuData = optionalService.CodeName;
            promoItem.MenuStyle = GetSubMenuStyle();
            promoItem.RemoveCommand = RemoveOfferCommand;
            promoItem.JoinCommand = JoinOfferCommand;
            promoItem.OptionalServiceInfo = optionalService;
            promoItem.MenuEnabled = true;
            promoItem.LoginRequired = false;
            promoItem.MenuType = MenuType.Promotional;
            return promoItem;
        }

        /// <summary>
        /// Builds the menu entry for an optional app from the package's installed and installing
        /// state, or returns null when there is nothing to show. The package is queried under its
        /// id with a fixed suffix appended. Both the icon and MenuData depend on state. Example:
        /// for PackageId "X", an installed app gets "[LAUNCH]X"; otherwise it gets "[INSTALL]"
        /// followed by the ButtonUrl. The item's MenuType comes from GetMenuType.
        /// installStatusNotification switches the badge, style and type to the notification
        /// variants.
        /// </summary>
        private MultilevelMenuItem GetOptionalMenuItem(OptionalService optionalService, bool installStatusNotification = false)
        {
            var appInstalled = _packageManager.IsPackageInstalled($"{optionalService.PackageId}_v10z8vjag6ke6");
            var appInstalling = _packageManager.IsPackageInstalling($"{optionalService.PackageId}_v10z8vjag6ke6");
            var isGetApp = optionalService.HasAction(OptionalService.ActionKey.GetApp);

            // Don't continue with an empty menu
            if ((!isGetApp && !appInstalled && !appInstalling) || optionalService.Title.ToUpperInvariant() == "OASIS LIVE")
            {
                return null;
            }

            // The badge resource key depends on whether the test release version is at least 9999.
            string prodFeatureBadgeKey = ((int)_featureToggle.GetTestReleaseVersion() >= 9999) ? "V4FeatureInstallBadgeIconURL" : "FeatureInstallBadgeIconURL";
            // FindResource throws when a key is missing, unlike the Resources indexer used by the
            // style helpers, so all of these resources must be defined.
            var installingImagePath = Application.Current.FindResource("FeatureInstallingMenuIcon").ToString();
            var notificationImagePath = Application.Current.FindResource("FeatureInstalledBadgeIconURL").ToString();
            var installedIconPath = Application.Current.FindResource(prodFeatureBadgeKey).ToString();

            var multiLevelMenuItem = new MultilevelMenuItem();
            var firstLevelMenuItem = new FirstLevelMenuItem
            {
                MenuAutomationId = optionalService.CodeName,
                MenuName = optionalService.Title.ToUpperInvariant(),
                MenuImage = appInstalling ? installingImagePath : optionalService.IconUrl,
                MenuImagePressed = optionalService.IconUrl,
                HomeImage = optionalService.ImageUrl,
                HomeImageHover = optionalService.HoverImageUrl,
                MenuData = appInstalled ? $"[LAUNCH]{optionalService.PackageId}" : $"[INSTALL]{optionalService.ButtonUrl}",
                MenuGaData = optionalService.Title.ToUpperInvariant(),
                MenuChecked = false,
                MenuDescription = optionalService.Body,
                MenuStyle = GetMenuStyle(installStatusNotification, appInstalling),
                MenuCommand = TopMenuHelperCommand,
                TopLevelMenuCommand = TopMenuCommand,
                BadgeImage = installStatusNotification ? notificationImagePath : installedIconPath,
                NewVisibility = !appInstalled | installStatusNotification,
                MenuType = GetMenuType(installStatusNotification, appInstalled, appInstalling, optionalService),
                OptionalServiceInfo = optionalService
            };

            // The name is already upper-cased, so this comparison matches the title in any case.
            // Light Studio then takes all four images from application resources instead of the
            // service's URLs.
            if (firstLevelMenuItem.MenuName == "LIGHT STUDIO")
            {
                // Get light studio resource images
                firstLevelMenuItem.MenuImage = Application.Current.FindResource("LightStudioMenuIcon").ToString();
                firstLevelMenuItem.MenuImagePressed = Application.Current.FindResource("LightStudioMenuIconActive").ToString();
                firstLevelMenuItem.HomeImage = Application.Current.FindResource("LightStudioTileIcon").ToString();
                firstLevelMenuItem.HomeImageHover = Application.Current.FindResource("LightStudioTileIconHover").ToString();
            }

            multiLevelMenuItem.TopLevelMenuItem = firstLevelMenuItem;
            multiLevelMenuItem.SecondLevelMenuCollection = GetOptionalInstallMenuItems(optionalService);
            return multiLevelMenuItem;
        }

        /// <summary>
        /// Wraps a peripheral recommendation in a hidden top-level entry. The entry is tagged
        /// MenuType.Recommendation so the next AddRecommendedMenuItems call can find and remove it.
        /// No MenuCommand is set; only the top-level recommended command is wired.
        /// </summary>
        private MultilevelMenuItem GetRecommendedMenuItem(PeripheralRecomendation recomendation)
        {
            var multiLevelMenuItem = new MultilevelMenuItem();
            var firstLevelMenuItem = new FirstLevelMenuItem
            {
                MenuAutomationId = recomendation.Model,
                MenuName = recomendation.Title.ToUpperInvariant(),
                MenuImage = recomendation.PeripheralImageUrl,
                MenuImagePressed = recomendation.PeripheralImageUrl,
                HomeImage = recomendation.ReasonImageUrl,
                MenuData = recomendation.ActionUrl,
                TopLevelMenuCommand = TopRecommendedCommand,
                MenuGaData = recomendation.Model,
                MenuChecked = false,
                MenuStyle = Application.Current.Resources["HiddenTopLevelMenuButtonStyle"] as Style,
                MenuDescription = recomendation.Description,
                MenuType = MenuType.Recommendation,
                PeripheralRecomendationInfo = recomendation
            };
            // Runs on the recommendation object itself once the entry is built, through the same
            // reference stored in PeripheralRecomendationInfo.
            firstLevelMenuItem.PeripheralRecomendationInfo.CheckForNewRecommendations();

            multiLevelMenuItem.TopLevelMenuItem = firstLevelMenuItem;
            return multiLevelMenuItem;
        }

        /// <summary>
        /// Chooses the menu state of an optional app, and the order of the checks matters. A
        /// service whose only action is the text "FeatureInstalled" always gets NeedToInstall,
        /// whatever the package state. Installed and installing together give FeatureInstalled.
        /// Example: not installed, installing, no notification falls through to FeatureInstalling,
        /// which makes SendItemClickAnalytics skip the click.
        /// </summary>
        private MenuType GetMenuType(bool installStatusNotification, bool appInstalled, bool appInstalling, OptionalService optionalService)
        {
            // Compares the single action against the enum member's name, so this check depends on
            // that name's spelling.
            if (optionalService.ServiceActions.Length == 1)
            {
                if (optionalService.ServiceActions[0].Equals(MenuType.FeatureInstalled.ToString()))
                {
                    return MenuType.NeedToInstall;
                }
            }

            if (appInstalled && appInstalling)
            {
                return MenuType.FeatureInstalled;
            }

            // Neither preinstall (nor theoretically reinstall) is happening right now
            if (!appInstalling)
            {
                // Not showing native install notification animation, so must be normal install flow or "installed" app
                if (!installStatusNotification)
                {
                    // Not installed at all, payload support (and script to install) are going to be available
                    if (!appInstalled)
                    {
                        return MenuType.AppReadyToInstall;
                    }
                    // App is installed, so MSI install has ran and just needs AddOn MSI install
                    else
                    {
                        return MenuType.FeatureInstalled;
                    }
                }

                // Reached only when nothing is installing and a notification is requested,
                // whatever the installed state.
                return MenuType.FeatureUpInstalling;
            }

            // At least one of the app MSI installs (app or app's addon) is currently installing/upgrading/preinstalling
            return MenuType.FeatureInstalling;
        }

        /// <summary>
        /// Opens the drawer of the top-level entry for moduleName, searching all menus through a
        /// copy of the full button collection. When no entry is found, the null-conditional check
        /// skips the call, so an unknown module does nothing.
        /// </summary>
        private void HandleExpandTopLevelMenuEvent(string moduleName)
        {
            var tempList = new ObservableCollection<MultilevelMenuItem>(GetFullButtonCollection());
            FirstLevelMenuItem topLevelItem = GetFirstLevelMenuItem(tempList, moduleName);
            // An entry with no chevron (My Games, WeGame, Deals) has no drawer to open.
            if (topLevelItem?.ChevronImage != null)
            {
                HandleChevronClickedCore(true, topLevelItem);
            }
        }

        /// <summary>
        /// The full form behind all the second-level item factories. Every item it builds is wired
        /// to the same three second-level commands, so clicks, tab navigation and left-nav
        /// selection all go through this class's handlers.
        /// </summary>
        private SecondLevelMenuItem CreateSecondLevelMenuItem(string automationId, string menuName, string menuImage, string menuData, Style menuStyle, bool requestLoadingModule)
        {
            return new SecondLevelMenuItem
            {
                MenuAutomationId = automationId,
                MenuName = menuName,
                MenuImage = menuImage,
                MenuData = menuData,
                MenuStyle = menuStyle,
                MenuCommand = SecondLevelItemClickCommand,
                MenuTabCommand = (ICommand)SecondLevelTabCommand,
                LeftNavMenuCommand = SecondLevelLeftNavItemClickCommand,
                MenuRequestLoadingModule = requestLoadingModule
            };
        }

        /// <summary>
        /// Defaults to no image and a module-loading request.
        /// </summary>
        private SecondLevelMenuItem CreateSecondLevelMenuItem(string automationId, string menuName, string menuData, Style menuStyle)
        {
            return CreateSecondLevelMenuItem(automationId, menuName, string.Empty, menuData, menuStyle, true);
        }

        /// <summary>
        /// Adds the standard sub-menu style to the defaults of the overload above.
        /// </summary>
        private SecondLevelMenuItem CreateSecondLevelMenuItem(string automationId, string menuName, string menuData)
        {
            return CreateSecondLevelMenuItem(automationId, menuName, string.Empty, menuData, GetSubMenuStyle(), true);
        }

        private SecondLevelMenuItem CreateSecondLevelMenuItem(string menuName, string menuData)
        {
            // Leaves the automation id null.
            return CreateSecondLevelMenuItem(null, menuName, menuData);
        }

        /// <summary>
        /// Builds a plain menu item wired to the second-level commands. It does not set
        /// LoginRequired or a loading request, so those keep MenuItem's defaults.
        /// </summary>
        private MenuItem CreateMenuItem(string automationId, string menuName, string menuImage, string homeImage,
            string menuData, Style menuStyle)
        {
            return new MenuItem
            {
                MenuAutomationId = automationId,
                MenuName = menuName,
                MenuImage = menuImage,
                HomeImage = homeImage,
                MenuData = menuData,
                MenuStyle = menuStyle,
                MenuCommand = SecondLevelItemClickCommand,
                MenuTabCommand = (ICommand)SecondLevelTabCommand,
                LeftNavMenuCommand = SecondLevelLeftNavItemClickCommand
            };
        }

        /// <summary>
        /// Leaves both images empty and uses the sub-menu style.
        /// </summary>
        private MenuItem CreateMenuItem(string automationId, string menuName, string menuData)
        {
            return CreateMenuItem(automationId, menuName, string.Empty, string.Empty, menuData, GetSubMenuStyle());
        }

        /// <summary>
        /// The parameter order differs from the full overload: menuData comes before homeImage
        /// here, and this overload swaps them back when forwarding.
        /// </summary>
        private MenuItem CreateMenuItem(string automationId, string menuName, string menuData, string homeImage)
        {
            return CreateMenuItem(automationId, menuName, string.Empty, homeImage, menuData, GetSubMenuStyle());
        }

        /// <summary>
        /// Uses the Resources indexer with an as cast, so a missing key or a non-Style value yields
        /// null instead of throwing.
        /// </summary>
        private Style GetSubMenuStyle()
        {
            return Application.Current.Resources["SubMenuButtonStyle"] as Style;
        }

        /// <summary>
        /// Resolves the second-level style the same way, so it can also return null.
        /// </summary>
        private Style GetSecondLevelMenuStyle()
        {
            return Application.Current.Resources["SecondLevelMenuButtonStyle"] as Style;
        }

        /// <summary>
        /// Like every sub-menu property below, each read builds a new item, so two reads never
        /// return the same instance and changes made to one item do not carry over.
        /// </summary>
        public IMenuItem GameLauncherSubMenuItem
        {
            get
            {
                return new MenuItem
                {
                    MenuAutomationId = "GameLauncherControl",
                    MenuName = Resources.Text_SubGameLauncher,
                    MenuImage = string.Empty,
                    MenuData = "GameLauncherControl",
                    MenuStyle = GetSubMenuStyle(),
                    MenuCommand = SecondLevelItemClickCommand,
                    MenuTabCommand = (ICommand)SecondLevelTabCommand,
                    LeftNavMenuCommand = SecondLevelLeftNavItemClickCommand,
                    LoginRequired = false
                };
            }
        }
        public IMenuItem VirtualCameraSubMenuItem
        {
            get
            {
                return new MenuItem
                {
                    MenuAutomationId = "VirtualCameraControl",
                    MenuName = Resources.Text_SubVirtualCamera,
                    MenuImage = string.Empty,
                    MenuData = "VirtualCameraControl",
                    MenuStyle = GetSubMenuStyle(),
                    MenuCommand = SecondLevelItemClickCommand,
                    MenuTabCommand = (ICommand)SecondLevelTabCommand,
                    LeftNavMenuCommand = SecondLevelLeftNavItemClickCommand,
                    LoginRequired = false
                };
            }
        }

        public IMenuItem VirtualAudioSubMenuItem
        {
            get
            {
                return new MenuItem
                {
                    MenuAutomationId = "VirtualAudioControl",
                    MenuName = Resources.Text_SubVirtualAudio,
                    MenuImage = string.Empty,
                    MenuData = "VirtualAudioControl",
                    MenuStyle = GetSubMenuStyle(),
                    MenuCommand = SecondLevelItemClickCommand,
                    MenuTabCommand = (ICommand)SecondLevelTabCommand,
                    LeftNavMenuCommand = SecondLevelLeftNavItemClickCommand,
                    LoginRequired = false
                };
            }
        }

        /// <summary>
        /// No automation id is set here, unlike the game launcher and virtual device items.
        /// </summary>
        public IMenuItem QuickSetupSubMenuItem
        {
            get
            {
                return new MenuItem
                {
                    MenuName = Resources.Text_SubOptimizerQuickSetup,
                    MenuImage = string.Empty,
                    MenuData = "OptimizerLauncherControl",
                    MenuStyle = GetSubMenuStyle(),
                    MenuCommand = SecondLevelItemClickCommand,
                    MenuTabCommand = (ICommand)SecondLevelTabCommand,
                    LeftNavMenuCommand = SecondLevelLeftNavItemClickCommand,
                    LoginRequired = false
                };
            }
        }
        public IMenuItem GameBoosterSubMenuItem
        {
            get
            {
                return new MenuItem
                {
                    MenuName = Resources.Text_SubOptimizerBooster,
                    MenuImage = string.Empty,
                    MenuData = "GameBoosterControl",
                    MenuStyle = GetSubMenuStyle(),
                    MenuCommand = SecondLevelItemClickCommand,
                    MenuTabCommand = (ICommand)SecondLevelTabCommand,
                    LeftNavMenuCommand = SecondLevelLeftNavItemClickCommand,
                    LoginRequired = false
                };
            }
        }

        public IMenuItem SystemCleanerSubMenuItem
        {
            get
            {
                return new MenuItem
                {
                    MenuName = Resources.Text_SubOptimizerCleaner,
                    MenuImage = string.Empty,
                    MenuData = "SystemCleanerControl",
                    MenuStyle = GetSubMenuStyle(),
                    MenuCommand = SecondLevelItemClickCommand,
                    MenuTabCommand = (ICommand)SecondLevelTabCommand,
                    LeftNavMenuCommand = SecondLevelLeftNavItemClickCommand,
                    LoginRequired = false
                };
            }
        }

        /// <summary>
        /// Picks the gallery module from the user's country and upload toggles. The country lookup
        /// blocks the calling thread until the async call completes. A "us" code, in any case,
        /// consults the US upload toggle. Every other value, including null, consults the worldwide
        /// toggle. When uploads are enabled, the V2 gallery module is used.
        /// </summary>
        public IMenuItem GallerySubMenuItem
        {
            get
            {
                var menuItem = new MenuItem
                {
                    MenuName = Resources.Text_SubImageGallery,
                    MenuImage = string.Empty,
                    MenuData = "ImageGalleryControl",
                    MenuStyle = GetSubMenuStyle(),
                    MenuCommand = SecondLevelItemClickCommand,
                    MenuTabCommand = (ICommand)SecondLevelTabCommand,
                    LeftNavMenuCommand = SecondLevelLeftNavItemClickCommand,
                    LoginRequired = false
                };

                var userCountryCode = FeatureToggle.Instance.GetCountryCodeAsync().GetAwaiter().GetResult();
                // This initial true is always overwritten by one of the two branches.
                var enableUserUploads = true;
                if (string.Equals(userCountryCode, "us", System.StringComparison.InvariantCultureIgnoreCase))
                {
                    enableUserUploads = FeatureToggle.Instance.ShouldEnableGalleryUserUploads();
                }
                else
                {
                    // possibly worldwide here
                    enableUserUploads = FeatureToggle.Instance.ShouldEnableGalleryWorldWideUserUploads();
                }

                if (enableUserUploads)
                {
                    menuItem.MenuData = "ImageGalleryControlV2";
                }

                // Set after the module choice so that the automation id always matches the module
                // that actually loads.
                menuItem.MenuAutomationId = menuItem.MenuData;

                return menuItem;
            }
        }

        /// <summary>
        /// Upload requires a signed-in user, unlike the other gallery entries apart from My Page.
        /// </summary>
        public IMenuItem GalleryUploadSubMenuItem
        {
            get
            {
                return new MenuItem
                {
                    MenuAutomationId = "ImageUploadControl",
                    MenuName = IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Properties.Resources.Text_SubGalleryUpload,
                    MenuImage = string.Empty,
                    MenuData = "ImageUploadControl",
                    MenuStyle = GetSubMenuStyle(),
                    MenuCommand = SecondLevelItemClickCommand,
                    MenuTabCommand = (ICommand)SecondLevelTabCommand,
                    LeftNavMenuCommand = SecondLevelLeftNavItemClickCommand,
                    LoginRequired = true
                };
            }
        }
        /// <summary>
        /// The automation id is left unset here.
        /// </summary>
        public IMenuItem GalleryMyScreenshotsSubMenuItem
        {
            get
            {
                return new MenuItem
                {
                    MenuName = IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Properties.Resources.Text_SubGalleryMyScreenshots,
                    MenuImage = string.Empty,
                    MenuData = "GalleryMyScreenshots",
                    MenuStyle = GetSubMenuStyle(),
                    MenuCommand = SecondLevelItemClickCommand,
                    MenuTabCommand = (ICommand)SecondLevelTabCommand,
                    LeftNavMenuCommand = SecondLevelLeftNavItemClickCommand,
                    LoginRequired = false
                };
            }
        }
        /// <summary>
        /// Requires login, like the upload entry.
        /// </summary>
        public IMenuItem GalleryMyPageSubMenuItem
        {
            get
            {
                return new MenuItem
                {
                    MenuAutomationId = "MyPageView",
                    MenuName = IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Properties.Resources.MyPageText,
                    MenuImage = string.Empty,
                    MenuData = "MyPageView",
                    MenuStyle = GetSubMenuStyle(),
                    MenuCommand = SecondLevelItemClickCommand,
                    MenuTabCommand = (ICommand)SecondLevelTabCommand,
                    LeftNavMenuCommand = SecondLevelLeftNavItemClickCommand,
                    LoginRequired = true
                };
            }
        }

        /// <summary>
        /// Builds the game store entry with its automation id copied from MenuData, as the gallery
        /// item does.
        /// </summary>
        public IMenuItem GameStoreSubMenuItem
        {
            get
            {
                var menuItem = new MenuItem
                {
                    MenuName = Resources.Text_SubImageGameStore,
                    MenuImage = string.Empty,
                    MenuData = "GameStoreControl",
                    MenuStyle = GetSubMenuStyle(),
                    MenuCommand = SecondLevelItemClickCommand,
                    MenuTabCommand = (ICommand)SecondLevelTabCommand,
                    LeftNavMenuCommand = SecondLevelLeftNavItemClickCommand,
                    LoginRequired = false
                };

                menuItem.MenuAutomationId = menuItem.MenuData;

                return menuItem;
            }
        }
    }
}
