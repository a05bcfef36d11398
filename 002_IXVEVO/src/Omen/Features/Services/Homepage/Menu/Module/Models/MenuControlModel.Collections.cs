/*
 * Builds the homepage menu's collections (gear, home, overlays, marketplace, update and helpers)
 * and the two-level entries that fill them for accessories, optional devices and feature services.
 * The gear, home, overlays and update collections live in fields and are created on first request,
 * so later calls hand back the same instances that bound views already observe. Feature-service
 * entries pass through IsFeatureServiceEnabled, which mixes feature toggles, platform checks and
 * hardware support, and the Add...MenuItem helpers then ask GetFeatureServiceMenuItem for a fresh
 * entry and append it to the collection passed in. Optional services get an install entry whose
 * text, data and enabled state follow the package manager's state.
 */
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Events;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Properties;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Views;
using Microsoft.Win32;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using IXVEVO.Omen.Core.Common;
using IXVEVO.Omen.Core.Common.CloudService;
using IXVEVO.Omen.Core.Model.Device.Enums;
using IXVEVO.Omen.Core.Model.Device.Models;
using static IXVEVO.Omen.Core.Model.Device.Models.AccessoryEnums;
using IXVEVO.Omen.Core.UI.Common.Enums;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.Core.Utilities;
using IXVEVO.Omen.Core.Utilities.Enums;
using IXVEVO.Omen.Core.Common.Events;
using IXVEVO.Omen.Core.Common.Extensions;
using IXVEVO.Omen.Core.UI.Common.Utilities;
using IXVEVO.Omen.Core.Model.Device.Helpers;

namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Models
{
    /// <summary>
    /// Model to store all the transient data and interactions with business logic.
    /// </summary>
    public partial class MenuControlModel : BindableBase, IMenuControlModel
    {
        #region My Gear

        /// <summary>
        /// Returns the cached gear list, building it only when the field is still null. Unlike the
        /// home and overlays collections, an existing but emptied gear collection is not refilled
        /// here. GearListChanged is published on every call, including calls that return the cached
        /// list, so subscribers are notified even when nothing was rebuilt.
        /// </summary>
        public ObservableCollection<MultilevelMenuItem> GetGearCollection()
        {
            if (_gearButtonCollection == null)
            {
                _gearButtonCollection = new ObservableCollection<MultilevelMenuItem>();

                // The stopwatch covers only the first build, so the analytics figure is the
                // one-time cost of adding the device entry and every accessory entry.
                Stopwatch elapsedTimer = new Stopwatch();
                elapsedTimer.Start();

                // The device entry is added before any accessory, so it comes first among whatever
                // AddDeviceMenuItem and AddAccessoryMenuItem choose to add.
                AddDeviceMenuItem(_gearButtonCollection, true);

                // Accessories are requested in a fixed sequence, and any entries added appear in
                // that order; moving a call here moves that accessory's card in the gear list.
                AddAccessoryMenuItem(_gearButtonCollection, AccessoryType.Display, true);
                AddAccessoryMenuItem(_gearButtonCollection, AccessoryType.Turbulence, true);
                AddAccessoryMenuItem(_gearButtonCollection, AccessoryType.Jawa, true);
                AddAccessoryMenuItem(_gearButtonCollection, AccessoryType.Ewok, true);
                AddAccessoryMenuItem(_gearButtonCollection, AccessoryType.Cirrus, true);
                AddAccessoryMenuItem(_gearButtonCollection, AccessoryType.Rath, true);
                AddAccessoryMenuItem(_gearButtonCollection, AccessoryType.Hypno, true);
                AddAccessoryMenuItem(_gearButtonCollection, AccessoryType.Redd, true);
                AddAccessoryMenuItem(_gearButtonCollection, AccessoryType.Nook, true);
                AddAccessoryMenuItem(_gearButtonCollection, AccessoryType.KKSlider, true);
                AddAccessoryMenuItem(_gearButtonCollection, AccessoryType.KeyboardGulliverLighting, true);
                AddAccessoryMenuItem(_gearButtonCollection, AccessoryType.KeyboardIsabelleLighting, true);
                AddAccessoryMenuItem(_gearButtonCollection, AccessoryType.KeyboardBlathersLighting, true);
                AddAccessoryMenuItem(_gearButtonCollection, AccessoryType.KeyboardResettiLighting, true);
                AddAccessoryMenuItem(_gearButtonCollection, AccessoryType.KeyboardJynxLighting, true);
                AddAccessoryMenuItem(_gearButtonCollection, AccessoryType.KeyboardMewLighting, true);
                AddAccessoryMenuItem(_gearButtonCollection, AccessoryType.KeyboardRaidenLighting, true);
                AddAccessoryMenuItem(_gearButtonCollection, AccessoryType.KeyboardSpyroLighting, true);
                AddAccessoryMenuItem(_gearButtonCollection, AccessoryType.KeyboardPaRappaLighting, true);
                AddAccessoryMenuItem(_gearButtonCollection, AccessoryType.KeyboardRatchetLighting, true);
                AddAccessoryMenuItem(_gearButtonCollection, AccessoryType.KeyboardClankLighting, true);
                AddAccessoryMenuItem(_gearButtonCollection, AccessoryType.KeyboardDrakeLighting, true);
                AddAccessoryMenuItem(_gearButtonCollection, AccessoryType.KeyboardCrashLighting, true);
                AddAccessoryMenuItem(_gearButtonCollection, AccessoryType.KeyboardSpikeLighting, true);
                AddAccessoryMenuItem(_gearButtonCollection, AccessoryType.KeyboardSlyLighting, true);
                AddAccessoryMenuItem(_gearButtonCollection, AccessoryType.KeyboardMegadriveLighting, true);
                AddAccessoryMenuItem(_gearButtonCollection, AccessoryType.KeyboardSackboyLighting, true);
                AddAccessoryMenuItem(_gearButtonCollection, AccessoryType.Headset, true);
                AddAccessoryMenuItem(_gearButtonCollection, AccessoryType.HeadsetZazu, true);
                AddAccessoryMenuItem(_gearButtonCollection, AccessoryType.HeadsetSombra, true);
                AddAccessoryMenuItem(_gearButtonCollection, AccessoryType.SpeakerViper, true);
                AddAccessoryMenuItem(_gearButtonCollection, AccessoryType.HeadsetFoghorn, true);
                AddAccessoryMenuItem(_gearButtonCollection, AccessoryType.Hyena, true);
                AddAccessoryMenuItem(_gearButtonCollection, AccessoryType.Woodstock, true);
                AddAccessoryMenuItem(_gearButtonCollection, AccessoryType.Woody2, true);
                AddAccessoryMenuItem(_gearButtonCollection, AccessoryType.Winston, true);
                AddAccessoryMenuItem(_gearButtonCollection, AccessoryType.Daisy, true);
                AddAccessoryMenuItem(_gearButtonCollection, AccessoryType.McCree, true);
                AddAccessoryMenuItem(_gearButtonCollection, AccessoryType.Daffy2, true);
                AddAccessoryMenuItem(_gearButtonCollection, AccessoryType.Drake2, true);
                AddAccessoryMenuItem(_gearButtonCollection, AccessoryType.Jolteon, true);
                AddAccessoryMenuItem(_gearButtonCollection, AccessoryType.MonitorOmenSheerHaven, true);
                
                // The mouse pad accessory is requested last, after the monitor, so its card is the
                // final one added.
                AddAccessoryMenuItem(_gearButtonCollection, AccessoryType.MousePadMouse2, true);

                elapsedTimer.Stop();
                // Elapsed time is reported in whole milliseconds; a build under one millisecond
                // reports 0.
                MenuAnalytics.TrackMyGearAllCardsLoaded(elapsedTimer.ElapsedMilliseconds);
            }
            // Publishing after the build means subscribers always receive a fully populated
            // collection on the first call.
            Mediator.EventAggregator.GetEvent<GearListChanged>().Publish(_gearButtonCollection);
            return _gearButtonCollection;
        }

        /// <summary>
        /// Creates the home collection on first use and fills it whenever it is empty, so a caller
        /// that clears it gets it repopulated on the next call. A non-empty collection is returned
        /// untouched, which means a change to the Omen AI toggle after the first fill has no effect
        /// until the collection is emptied.
        /// </summary>
        public ObservableCollection<MultilevelMenuItem> GetHomeCollection()
        {
            if (_homeButtonCollection == null)
            {
                _homeButtonCollection = new ObservableCollection<MultilevelMenuItem>();
            }

            if (!_homeButtonCollection.Any())
            {
                AddHomeMenuItem(_homeButtonCollection);

                // The performance page entry is added after whatever AddHomeMenuItem appends, and
                // only while the Omen AI MVP toggle is on.
                if (_featureToggle.ShouldEnableOmenAIMvp())
                {
                    _homeButtonCollection.Add(new MultilevelMenuItem { TopLevelMenuItem = PerformancePageMenuItem });
                }
            }
            return _homeButtonCollection;
        }

        #endregion My Gear

        /// <summary>
        /// Same lazy-create and refill-when-empty pattern as the home collection: a populated
        /// overlays collection is returned as is.
        /// </summary>
        public ObservableCollection<MultilevelMenuItem> GetOverlaysCollection()
        {
            if (_overlaysButtonCollection == null)
            {
                _overlaysButtonCollection = new ObservableCollection<MultilevelMenuItem>();
            }

            if (!_overlaysButtonCollection.Any())
            {
                AddOverlaysMenuItem(_overlaysButtonCollection);
            }

            return _overlaysButtonCollection;
        }

        /// <summary>
        /// Clears and repopulates the marketplace collection on every call, reusing the same field
        /// instance so bindings stay attached. The field is not created here, so it must already be
        /// non-null. The fill runs asynchronously and is not awaited, so the caller usually
        /// receives an empty collection that gains items later through the collection's change
        /// notifications.
        /// </summary>
        public ObservableCollection<MultilevelMenuItem> GetMarketPlaceCollection()
        {
            _marketPlaceButtonCollection.Clear();

            // The continuation only observes failure: a faulted fill is logged under this method's
            // name instead of going unobserved, and nothing is rethrown to the caller.
            AddMarketPlaceMenuItemAsync(_marketPlaceButtonCollection).ContinueWith(t => {
                if (t.Exception != null)
                {
                    this.LogException(t.Exception, string.Empty, "GetMarketPlaceCollection");
                }
            });
            return _marketPlaceButtonCollection;
        }

        /// <summary>
        /// Explicit interface implementation, reachable only through an IMenuControlModel
        /// reference. It creates the update collection on first call but never adds to it; entries
        /// come from whoever holds the returned instance.
        /// </summary>
        ObservableCollection<MultilevelMenuItem> IMenuControlModel.GetUpdateCollection()
        {
            if (_updateButtonCollection == null)
            {
                _updateButtonCollection = new ObservableCollection<MultilevelMenuItem>();
            }
            return _updateButtonCollection;
        }

        /// <summary>
        /// Builds a new helper collection on every call, so callers never share one. Support and
        /// Feedback are always present, in that order, and Privacy is appended as a third item only
        /// when Google Analytics is enabled.
        /// </summary>
        public ObservableCollection<IMenuItem> GetHelperCollection()
        {
            var isGoogleAnalyticsEnabled = FeatureToggle.Instance.ShouldEnableGoogleAnalytics();
            ObservableCollection<IMenuItem> helperCollection = new ObservableCollection<IMenuItem>
            {
                SupportMenuItem,
                FeedbackMenuItem
            };

            if (isGoogleAnalyticsEnabled)
            {
                helperCollection.Add(PrivacyMenuItem);                
            }
            return helperCollection;
        }


        #region Helpers

        /// <summary>
        /// Keyed counterpart of GetHelperCollection with the same toggle rule: "support" and
        /// "feedback" always, "privacy" only when Google Analytics is enabled. The dictionary uses
        /// the default string comparer, so lookups are case-sensitive and "Privacy" would not
        /// match. Callers must check for the "privacy" key rather than assume it is there.
        /// </summary>
        public Dictionary<string, IMenuItem> GetHelperDictionary()
        {
            var isGoogleAnalyticsEnabled = FeatureToggle.Instance.ShouldEnableGoogleAnalytics();
            Dictionary<string, IMenuItem> helperDictionary = new Dictionary<string, IMenuItem>
            {
                { "support", SupportMenuItem },
                { "feedback", FeedbackMenuItem }
            };

            if (isGoogleAnalyticsEnabled)
            {
                helperDictionary.Add("privacy", PrivacyMenuItem);
            }
            return helperDictionary;
        }

        #endregion Helpers

        #region My Gear Menu

        /// <summary>
        /// Pairs an accessory's top-level entry with its feature list. Each call builds a new
        /// MultilevelMenuItem, but the top-level entry is the shared property value for that
        /// accessory.
        /// </summary>
        public MultilevelMenuItem GetAccessoryMenuItem(AccessoryType accessory, bool visibility)
        {
            IMenuItem subMenuItem = null;
            // Accessory types with no case here, for example MonitorOmenSheerHaven, fall through
            // to default and leave TopLevelMenuItem null while still receiving a second-level
            // collection.
            switch (accessory)
            {
                case AccessoryType.Woodstock:
                    subMenuItem = WoodstockMenuItem;
                    break;
                case AccessoryType.Woody2:
                    subMenuItem = Woody2MenuItem;
                    break;
                case AccessoryType.Winston:
                    subMenuItem = WinstonMenuItem;
                    break;
                case AccessoryType.MousePadMouse2:
                    subMenuItem = MousePadMenuItem;
                    break;
                case AccessoryType.Daisy:
                    subMenuItem = DaisyMenuItem;
                    break;
                case AccessoryType.McCree:
                    subMenuItem = McCreeMenuItem;
                    break;
                case AccessoryType.Daffy2:
                    subMenuItem = Daffy2MenuItem;
                    break;
                case AccessoryType.Drake2:
                    subMenuItem = Drake2MenuItem;
                    break;
                case AccessoryType.Jolteon:
                    subMenuItem = JolteonMenuItem;
                    break;
                case AccessoryType.Headset:
                    subMenuItem = HeadsetMenuItem;
                    break;
                case AccessoryType.Display:
                    subMenuItem = DisplayMenuItem;
                    break;
                case AccessoryType.Turbulence:
                    subMenuItem = TurbulenceMenuItem;
                    break;
                case AccessoryType.HeadsetZazu:
                    subMenuItem = HeadsetZazuMenuItem;
                    break;
                case AccessoryType.HeadsetSombra:
                    subMenuItem = HeadsetSombraMenuItem;
                    break;
                case AccessoryType.HeadsetFoghorn:
                    subMenuItem = HeadsetFoghornMenuItem;
                    break;
                case AccessoryType.SpeakerViper:
                    subMenuItem = SpeakerViperMenuItem;
                    break;
                case AccessoryType.Jawa:
                    subMenuItem = JawaMenuItem;
                    break;
                case AccessoryType.Ewok:
                    subMenuItem = EwokMenuItem;
                    break;
                case AccessoryType.Cirrus:
                    subMenuItem = CirrusMenuItem;
                    break;
                case AccessoryType.Rath:
                    subMenuItem = RathMenuItem;
                    break;
                case AccessoryType.Hypno:
                    subMenuItem = HypnoMenuItem;
                    break;
                case AccessoryType.Redd:
                    subMenuItem = ReddMenuItem;
                    break;
                case AccessoryType.Nook:
                    subMenuItem = NookMenuItem;
                    break;
                case AccessoryType.KKSlider:
                    subMenuItem = KKSliderMenuItem;
                    break;
                case AccessoryType.KeyboardGulliverLighting:
                    subMenuItem = GulliverMenuItem;
                    break;
                case AccessoryType.KeyboardIsabelleLighting:
                    subMenuItem = IsabelleMenuItem;
                    break;
                case AccessoryType.KeyboardBlathersLighting:
                    subMenuItem = BlathersMenuItem;
                    break;
                case AccessoryType.KeyboardResettiLighting:
                    subMenuItem = ResettiMenuItem;
                    break;
                case AccessoryType.KeyboardJynxLighting:
                    subMenuItem = JynxMenuItem;
                    break;
                case AccessoryType.KeyboardMewLighting:
                    subMenuItem = MewMenuItem;
                    break;
                // This case is mapped even though GetGearCollection does not request this
                // accessory type.
                case AccessoryType.KeyboardArticunoChassisLighting:
                    subMenuItem = ArticunoChassisLightingMenuItem;
                    break;
                case AccessoryType.KeyboardRaidenLighting:
                    subMenuItem = RaidenMenuItem;
                    break;
                case AccessoryType.KeyboardSpyroLighting:
                    subMenuItem = SpyroMenuItem;
                    break;
                case AccessoryType.KeyboardPaRappaLighting:
                    subMenuItem = PaRappaMenuItem;
                    break;
                case AccessoryType.KeyboardRatchetLighting:
                    subMenuItem = RatchetMenuItem;
                    break;
                case AccessoryType.KeyboardClankLighting:
                    subMenuItem = ClankMenuItem;
                    break;
                case AccessoryType.KeyboardDrakeLighting:
                    subMenuItem = DrakeMenuItem;
                    break;
                case AccessoryType.KeyboardCrashLighting:
                    subMenuItem = CrashMenuItem;
                    break;
                case AccessoryType.KeyboardSpikeLighting:
                    subMenuItem = SpikeMenuItem;
                    break;
                case AccessoryType.KeyboardSlyLighting:
                    subMenuItem = SlyMenuItem;
                    break;
                case AccessoryType.KeyboardMegadriveLighting:
                    subMenuItem = MegaDriveMenuItem;
                    break;
                case AccessoryType.KeyboardSackboyLighting:
                    subMenuItem = SackboyMenuItem;
                    break;

                default:
                    break;
            }

            MultilevelMenuItem menuItem = new MultilevelMenuItem();
            menuItem.TopLevelMenuItem = subMenuItem;

            // The second level is built from the accessory type independently of the switch, so it
            // is filled even when no top-level entry matched.
            menuItem.SecondLevelMenuCollection = GetAccessoryFeatures(accessory);

            // The visibility flag is applied to the second-level items only; the top-level entry
            // is left as it is.
            SetVisibility(menuItem.SecondLevelMenuCollection, visibility);

            return menuItem;
        }


        /// <summary>
        /// Optional-device version of GetAccessoryMenuItem: Turing and FuryMemory get a top-level
        /// entry, any other value leaves it null, and the second level is built and given the
        /// requested visibility either way.
        /// </summary>
        public MultilevelMenuItem GetOmenOptionalMenuItem(OmenOptionalDeviceEnum device, bool visibility)
        {
            IMenuItem subMenuItem = null;
            switch (device)
            {
                case OmenOptionalDeviceEnum.Turing:
                    subMenuItem = TuringMenuItem;
                    break;
                case OmenOptionalDeviceEnum.FuryMemory:
                    subMenuItem = FuryMemoryMenuItem;
                    break;

                default:
                    break;
            }

            MultilevelMenuItem menuItem = new MultilevelMenuItem();
            menuItem.TopLevelMenuItem = subMenuItem;

            menuItem.SecondLevelMenuCollection = GetOmenOptionalDeviceFeatures(device);

            SetVisibility(menuItem.SecondLevelMenuCollection, visibility);

            return menuItem;
        }

        /// <summary>
        /// Builds a fresh entry for a feature service, tagging it with the service so callers can
        /// tell entries apart. Enum values without a case return an empty item whose Feature is
        /// left at its default.
        /// </summary>
        public MultilevelMenuItem GetFeatureServiceMenuItem(FeatureServices featureService)
        {
            MultilevelMenuItem multilevelMenuItem = new MultilevelMenuItem();
            switch (featureService)
            {
                case FeatureServices.Dummy:
                    multilevelMenuItem.Feature = FeatureServices.Dummy;
                    multilevelMenuItem.TopLevelMenuItem = DummyMenuItem;
                    multilevelMenuItem.SecondLevelMenuCollection = GetDummyItems();
                    break;
                // WeGame, GameLauncher, TrinityGameEffects and Deals set no second level here, so
                // those entries keep whatever SecondLevelMenuCollection a new MultilevelMenuItem
                // starts with.
                case FeatureServices.WeGame:
                    multilevelMenuItem.Feature = FeatureServices.WeGame;
                    multilevelMenuItem.TopLevelMenuItem = WeGameMenuItem;
                    break;
                case FeatureServices.GameStore:
                    multilevelMenuItem.Feature = FeatureServices.GameStore;
                    multilevelMenuItem.TopLevelMenuItem = GameStoreMenuItem;
                    multilevelMenuItem.SecondLevelMenuCollection = GetGameStoreItems();
                    break;
                case FeatureServices.GameLauncher:
                    multilevelMenuItem.Feature = FeatureServices.GameLauncher;
                    multilevelMenuItem.TopLevelMenuItem = V2GameLauncherMenuItem;
                    break;
                case FeatureServices.ImageGallery:
                    multilevelMenuItem.Feature = FeatureServices.ImageGallery;
                    multilevelMenuItem.TopLevelMenuItem = ImageGalleryMenuItem;
                    multilevelMenuItem.SecondLevelMenuCollection = GetGalleryItems();
                    break;
                case FeatureServices.TrinityGameEffects:
                    multilevelMenuItem.Feature = FeatureServices.TrinityGameEffects;
                    multilevelMenuItem.TopLevelMenuItem = LightSyncMenuItem;
                    break;
                case FeatureServices.SystemOptimizer:
                    multilevelMenuItem.Feature = FeatureServices.SystemOptimizer;
                    multilevelMenuItem.TopLevelMenuItem = SystemOptimizerMenuItem;
                    // System Optimizer's sub-items are fixed and not toggle-driven: Quick Setup,
                    // Game Booster and System Cleaner, in that order.
                    multilevelMenuItem.SecondLevelMenuCollection = new ObservableCollection<IMenuItem>
                    {
                        QuickSetupSubMenuItem,
                        GameBoosterSubMenuItem,
                        SystemCleanerSubMenuItem
                    };
                    break;
                case FeatureServices.OmenBroadcast:
                    multilevelMenuItem.Feature = FeatureServices.OmenBroadcast;
                    multilevelMenuItem.TopLevelMenuItem = OmenBroadcastMenuItem;
                    multilevelMenuItem.SecondLevelMenuCollection = GetOmenBroadcastItems();
                    break;
                case FeatureServices.Deals:
                    multilevelMenuItem.Feature = FeatureServices.Deals;
                    multilevelMenuItem.TopLevelMenuItem = DealsMenuItem;
                    break;
            }
            return multilevelMenuItem;
        }

        #endregion My Gear Menu

        #region Services and Features Utility

        /// <summary>
        /// Reports the unified login state held by the common store.
        /// </summary>
        private bool IsUserLoggedIn()
        {
            return _iOCCCommonStore.IsUnifiedLoggedIn;
        }

        /// <summary>
        /// Decides whether a feature service should appear, one rule per service. Dummy is always
        /// false, so AddDummyMenuItem never adds anything. ImageGallery and SystemOptimizer are
        /// always true. TrinityGameEffects needs both a light-sync accessory and system support; if
        /// either is false the entry is hidden. Unlisted values return false.
        /// </summary>
        public bool IsFeatureServiceEnabled(FeatureServices featureService)
        {
            // Return conditional only for demand features.
            switch (featureService)
            {
                case FeatureServices.Dummy:
                    return false;
                case FeatureServices.GameLauncher:
                    return _featureToggle.ShouldEnableGameLauncher();
                case FeatureServices.TrinityGameEffects:
                    return HasLightSyncAccessory && LightSyncHelper.IsSystemSupportLightSync;
                case FeatureServices.ImageGallery:
                    return true;
                case FeatureServices.SystemOptimizer:
                    return true;
                case FeatureServices.WeGame:
                    return _featureToggle.ShouldEnableWeGame();
                case FeatureServices.GameStore:
                    return _featureToggle.ShouldEnableGameStoreFeature();
                case FeatureServices.Deals:
                    return _featureToggle.ShouldEnableDealsFeature();
                case FeatureServices.OmenBroadcast:
                    return OmenBroadcastUtility.IsPlatformSupport(DeviceModel.ThisSystemID);
                default:
                    return false;
            }
        }

        #endregion Services and Features Utility

        #region Game Launcher

        /// <summary>
        /// Appends the Game Launcher entry only while its feature toggle is on; otherwise the
        /// collection is left unchanged.
        /// </summary>
        private void AddGameLauncherMenuItem(ObservableCollection<MultilevelMenuItem> newCollection)
        {
            // Game Launcher
            var feature = FeatureServices.GameLauncher;
            if (IsFeatureServiceEnabled(feature))
            {
                var item = GetFeatureServiceMenuItem(feature);
                newCollection.Add(item);
            }
        }

        /// <summary>
        /// Omen Broadcast always has exactly two sub-items, virtual camera then virtual audio.
        /// </summary>
        private ObservableCollection<IMenuItem> GetOmenBroadcastItems()
        {
            return new ObservableCollection<IMenuItem>
            {
                VirtualCameraSubMenuItem,
                VirtualAudioSubMenuItem
            };
        }

        /// <summary>
        /// WeGame becomes a top-level entry only when Game Store is off. When both are on, WeGame
        /// appears instead as a sub-item inside Game Store (see GetGameStoreItems). Example: WeGame
        /// on and Game Store off adds a WeGame entry; both on adds nothing here.
        /// </summary>
        private void AddWeGameMenuItem(ObservableCollection<MultilevelMenuItem> newCollection)
        {
            // WeGame
            var featureWeGame = FeatureServices.WeGame;
            var featureGameStore = FeatureServices.GameStore;
            if (IsFeatureServiceEnabled(featureWeGame) && !IsFeatureServiceEnabled(featureGameStore))
            {
                var item = GetFeatureServiceMenuItem(featureWeGame);
                newCollection.Add(item);
            }
        }

        /// <summary>
        /// Appends Game Store when its toggle is on; its submenu decides whether WeGame is nested
        /// under it.
        /// </summary>
        private void AddGameStoreMenuItem(ObservableCollection<MultilevelMenuItem> newCollection)
        {
            // GameStore
            var feature = FeatureServices.GameStore;
            if (IsFeatureServiceEnabled(feature))
            {
                var item = GetFeatureServiceMenuItem(feature);
                newCollection.Add(item);
            }
        }

        /// <summary>
        /// Appends the Deals entry only when the Deals toggle is on.
        /// </summary>
        private void AddDealsMenuItem(ObservableCollection<MultilevelMenuItem> newCollection)
        {
            // Deals
            var feature = FeatureServices.Deals;
            if (IsFeatureServiceEnabled(feature))
            {
                var item = GetFeatureServiceMenuItem(feature);
                newCollection.Add(item);
            }
        }

        #endregion Game Launcher

        #region System Optimizer

        /// <summary>
        /// The check always passes because IsFeatureServiceEnabled returns true for System
        /// Optimizer, so the entry is always added.
        /// </summary>
        private void AddSystemOptimizerMenuItem(ObservableCollection<MultilevelMenuItem> newCollection)
        {
            var feature = FeatureServices.SystemOptimizer;
            if (IsFeatureServiceEnabled(feature))
            {
                var item = GetFeatureServiceMenuItem(feature);
                newCollection.Add(item);
            }
        }

        #endregion System Optimizer

        #region Image Gallery Menu

        /// <summary>
        /// No enabled check is made, matching IsFeatureServiceEnabled always returning true for the
        /// gallery.
        /// </summary>
        private void AddImageGalleryMenuItem(ObservableCollection<MultilevelMenuItem> newCollection)
        {
            var feature = FeatureServices.ImageGallery;
            var item = GetFeatureServiceMenuItem(feature);
            newCollection.Add(item);
        }

        /// <summary>
        /// Passing isEnabled as true adds the entry without asking IsFeatureServiceEnabled, which
        /// skips the platform check; with the default false, the platform check decides.
        /// </summary>
        private void AddOmenBroadcastMenuItem(ObservableCollection<MultilevelMenuItem> newCollection, bool isEnabled = false)
        {
            var feature = FeatureServices.OmenBroadcast;
            if (isEnabled || IsFeatureServiceEnabled(feature))
            {
                var item = GetFeatureServiceMenuItem(feature);
                newCollection.Add(item);
            }
        }

        /// <summary>
        /// Gallery sub-items are always the gallery page then My Page, followed by Upload when
        /// uploads are allowed for the user's country.
        /// </summary>
        private ObservableCollection<IMenuItem> GetGalleryItems()
        {

            var galleryItems = new ObservableCollection<IMenuItem>
            {
                GallerySubMenuItem
            };

            galleryItems.Add(GalleryMyPageSubMenuItem);


            // Waits synchronously for the country code, blocking the calling thread until it
            // arrives; GetAwaiter().GetResult() rethrows a failure directly instead of wrapping it
            // in an AggregateException.
            var countryCode = FeatureToggle.Instance.GetCountryCodeAsync().GetAwaiter().GetResult();
            // The initial true is always overwritten by one of the branches below.
            bool isUploadEnabled = true;
            // Only "us", matched case-insensitively, uses the US upload toggle. Every other value,
            // including null, uses the worldwide toggle. Example: "US" selects the US toggle, "de"
            // selects the worldwide one.
            if (string.Equals(countryCode, "us", StringComparison.InvariantCultureIgnoreCase))
            {
                isUploadEnabled = FeatureToggle.Instance.ShouldEnableGalleryUserUploads();
            }
            else
            {
                isUploadEnabled = FeatureToggle.Instance.ShouldEnableGalleryWorldWideUserUploads();
            }
            
            if (isUploadEnabled)
            {
                galleryItems.Add(GalleryUploadSubMenuItem);
            }


            return galleryItems;
        }

        #endregion Image Gallery Menu

        #region Game Store Menu

        /// <summary>
        /// Game Store always lists its own sub-item first, then the WeGame sub-item when WeGame is
        /// enabled, regardless of whether Game Store itself is on.
        /// </summary>
        private ObservableCollection<IMenuItem> GetGameStoreItems()
        {
            var gameIEItems = new ObservableCollection<IMenuItem>
            {
                GameStoreSubMenuItem
            };
            if (IsFeatureServiceEnabled(FeatureServices.WeGame))
            {
                gameIEItems.Add(WeGameSubMenuItem);
            }
            return gameIEItems;
        }

        #endregion Game Store Menu

        #region Dummy Menu

        /// <summary>
        /// Never adds anything, because IsFeatureServiceEnabled returns false for Dummy.
        /// </summary>
        private void AddDummyMenuItem(ObservableCollection<MultilevelMenuItem> newCollection)
        {
            // Dummy
            var feature = FeatureServices.Dummy;
            if (IsFeatureServiceEnabled(feature))
            {
                var item = GetFeatureServiceMenuItem(feature);
                newCollection.Add(item);
            }
        }

         /// <summary>
         /// Builds the single entry for an optional service, driven by the package manager's state.
         /// The package queries use PackageId with a fixed suffix appended, while the automation id
         /// uses the bare PackageId, so PackageId "Foo" gives "Install-Foo". While installing the
         /// entry shows Installing, uses the Working type and is disabled; once installed it
         /// carries "[LAUNCH]" plus the package id and is disabled; otherwise it carries
         /// "[INSTALL]" plus the button URL and is enabled.
         /// </summary>
         public IMenuItem InstallOptionalSubMenuItem(OptionalService service)
         {
            // Both queries must use the same suffixed name so the installed and installing flags
            // describe the same package.
            bool isInstalled = _packageManager.IsPackageInstalled(service.PackageId + "_v10z8vjag6ke6");
            bool isInstalling = _packageManager.IsPackageInstalling(service.PackageId + "_v10z8vjag6ke6");

            SecondLevelMenuItem installOptionalSubMenuItem = new SecondLevelMenuItem
            {
                MenuAutomationId = "Install-" + service.PackageId,
                MenuName = isInstalling ? Resources.Installing : Resources.Install,
                MenuImage = string.Empty,
                MenuData = isInstalled ? "[LAUNCH]" + service.PackageId : "[INSTALL]" + service.ButtonUrl,
                MenuStyle = GetSubMenuStyle(),
                SecondLevelMenuCommand = OverflowMenuCommand,
                LoginRequired = false,
                MenuType = isInstalling ? MenuType.Working : MenuType.GridItem,
                MenuEnabled = !(isInstalling || isInstalled),            
            };

             return installOptionalSubMenuItem;
         }

        /// <summary>
        /// Returns zero or one entry: the install entry appears only when the service declares an
        /// Install action, otherwise the collection is empty.
        /// </summary>
        private ObservableCollection<IMenuItem> GetOptionalInstallMenuItems(OptionalService optionalService)
        {
            ObservableCollection<IMenuItem> installMenuItems = new ObservableCollection<IMenuItem>();

            if (optionalService.HasAction(OptionalService.ActionKey.Install))
            {
                installMenuItems.Add(InstallOptionalSubMenuItem(optionalService));
            }

            return installMenuItems;
        }

        /// <summary>
        /// The loop runs i from 1 to 12, giving twelve items named "Dummy Number 1" to "Dummy
        /// Number 12" with data "DummyControl1" to "DummyControl12". These use the top-level menu
        /// style and MenuCommand rather than the sub-menu style.
        /// </summary>
        private ObservableCollection<IMenuItem> GetDummyItems()
        {
            var dummyItems = new ObservableCollection<IMenuItem>();

            for (var i = 1; i < 13; i++)
            {
                MenuItem dummyItem = new MenuItem
                {
                    MenuName = string.Format("Dummy Number {0}", i.ToString()),
                    MenuImage = string.Empty,
                    MenuData = string.Format("DummyControl{0}", i.ToString()),
                    MenuStyle = GetMenuStyle(),
                    MenuCommand = SecondLevelItemClickCommand
                };
                dummyItems.Add(dummyItem);
            }
            return dummyItems;
        }

        /// <summary>
        /// Each read of this property builds a new MenuItem, so two reads give different instances
        /// and reference comparisons between them fail.
        /// </summary>
        public IMenuItem Dummy1SubMenuItem
        {
            get {
                MenuItem subMenuItem = new MenuItem
                {
                    MenuName = "Dummy Number One",
                    MenuImage = string.Empty,
                    MenuData = "DummyControl1",
                    MenuStyle = GetSubMenuStyle(),
                    MenuCommand = SecondLevelItemClickCommand,
                    LoginRequired = false
                };
                return subMenuItem;
            }
        }

        #endregion Dummy Menu

    }
}
