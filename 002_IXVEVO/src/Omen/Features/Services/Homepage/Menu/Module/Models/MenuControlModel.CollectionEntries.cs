/*
 * Builds the entries of a homepage navigation menu: fixed home and overlays entries, marketplace
 * entries read from a JSON config, the device's own entry with a submenu of feature items, and
 * entries for attached accessories. Each Add* helper appends MultilevelMenuItem objects to a
 * collection the caller passes in, so the order in which the caller invokes them sets the menu
 * order. Feature submenus come from mapping feature enum values through
 * FeatureToMenuItemDictionary. The device and accessory helpers time themselves with one shared
 * stopwatch field and report the elapsed milliseconds to analytics. GetDeviceHomeImage and GetHome
 * return WPF pack resource paths for images.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Utils;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Prism.Commands;
using Prism.Mvvm;
using IXVEVO.Omen.Core.Model.Device.Enums;
using IXVEVO.Omen.Core.Model.Device.Models;
using static IXVEVO.Omen.Core.Model.Device.Models.AccessoryEnums;
using static IXVEVO.Omen.Core.Model.Device.Models.DeviceEnums;
using IXVEVO.Omen.Core.UI.Common;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.Core.Utilities;
using IXVEVO.Omen.Core.Utilities.Enums;
using ModelDeviceType = IXVEVO.Omen.Core.Model.Device.Models.DeviceEnums.DeviceType;
using ModelDeviceFeature = IXVEVO.Omen.Core.Model.Device.Models.DeviceEnums.DeviceFeature;
using IXVEVO.Omen.Core.Common.Extensions;
using IXVEVO.Omen.Core.Analytics;
using ModelFeatureToggle = IXVEVO.Omen.Core.Utilities.FeatureToggle;
using IXVEVO.Omen.Core.UI.Common.Utilities;

namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Models
{
    public partial class MenuControlModel : BindableBase, IMenuControlModel
    {
        /// <summary>
        /// Each read of this getter builds a new MenuItem, so two reads give two distinct objects.
        /// The style comes from GetSubMenuStyle and clicks route to SecondLevelItemClickCommand, as
        /// for other second-level entries; no login is needed.
        /// </summary>
        public IMenuItem Dummy2SubMenuItem
        {
            get
            {
                MenuItem item = new MenuItem
                {
                    MenuName = "Dummy Number two",
                    MenuImage = string.Empty,
                    MenuData = "DummyControl2",
                    MenuStyle = this.GetSubMenuStyle(),
                    MenuCommand = SecondLevelItemClickCommand,
                    LoginRequired = false
                };

                return item;
            }
        }

        /// <summary>
        /// Same shape as Dummy2SubMenuItem; only the display name and the MenuData key differ, and
        /// a new object is built on every read.
        /// </summary>
        public IMenuItem Dummy3SubMenuItem
        {
            get
            {
                MenuItem item = new MenuItem
                {
                    MenuName = "Dummy Number Three",
                    MenuImage = string.Empty,
                    MenuData = "DummyControl3",
                    MenuStyle = this.GetSubMenuStyle(),
                    MenuCommand = SecondLevelItemClickCommand,
                    LoginRequired = false
                };

                return item;
            }
        }

        /// <summary>
        /// Same shape as the other dummy entries, with its own display name and MenuData key; a new
        /// object is built on every read.
        /// </summary>
        public IMenuItem Dummy4SubMenuItem
        {
            get
            {
                MenuItem item = new MenuItem
                {
                    MenuName = "Dummy Number Four",
                    MenuImage = string.Empty,
                    MenuData = "DummyControl4",
                    MenuStyle = this.GetSubMenuStyle(),
                    MenuCommand = SecondLevelItemClickCommand,
                    LoginRequired = false
                };

                return item;
            }
        }

        /// <summary>
        /// Wraps MyHomeMenuItem as a top-level entry with no second-level collection and appends it
        /// at the current end of the caller's collection.
        /// </summary>
        private void AddHomeMenuItem(ObservableCollection<MultilevelMenuItem> newCollection)
        {
            MultilevelMenuItem multilevelMenuItem = new MultilevelMenuItem
            {
                TopLevelMenuItem = MyHomeMenuItem,
            };
            newCollection.Add(multilevelMenuItem);
        }

        /// <summary>
        /// Same pattern as AddHomeMenuItem, for OverlaysMenuItem; no submenu is attached.
        /// </summary>
        private void AddOverlaysMenuItem(ObservableCollection<MultilevelMenuItem> newCollection)
        {
            MultilevelMenuItem multilevelMenuItem = new MultilevelMenuItem
            {
                TopLevelMenuItem = OverlaysMenuItem,
            };
            newCollection.Add(multilevelMenuItem);
        }

        /// <summary>
        /// Adds nothing when the marketplace toggle is off or the config has no values; otherwise
        /// it reads the shared icon URL once, awaits the country code once, and adds one top-level
        /// entry per eligible marketplace, in config order.
        /// </summary>
        private async Task AddMarketPlaceMenuItemAsync(ObservableCollection<MultilevelMenuItem> newCollection)
        {
            if (!this._featureToggle.ShouldEnableMarketPlaceFeature())
            {
                return;
            }

            // The Lazy builds the config token on first access and reuses it afterwards. HasValues
            // is false for an empty object, which ends the method before the country-code lookup.
            var marketPlaceEntries = this._marketPlaceRegistrationHelper.MarketPlaceConfigLazy.Value;

            if (!marketPlaceEntries.HasValues)
            {
                return;
            }

            var iconUrl = marketPlaceEntries.Value<string>("ICON_URL");
            var countryCode = await this._featureToggle.GetCountryCodeAsync();

            // Each element of MARKETPLACES is cast to JObject by the loop variable, so the key
            // must exist and every element must be a JSON object.
            foreach (JObject marketPlaceItem in marketPlaceEntries["MARKETPLACES"])
            {
                // Eligibility is decided per entry from the entry itself, the awaited country code
                // and the SKU; a rejected entry is skipped and the loop goes on.
                if (!this._marketPlaceRegistrationHelper.IsMarketPlaceItemEligibleForAdding(
                    marketPlaceItem,
                    countryCode,
                    DeviceInfo.GetSKU()))
                {
                    continue;
                }

                // The Add is dispatched to the application thread because the collection may be
                // bound to the UI and this code runs after an await. Each foreach iteration has
                // its own marketPlaceItem variable, so the lambda builds the entry for its own
                // item.
                DispatcherExtensions.RunOnApplicationThread(() => newCollection.Add(this.AddIndividualMarketPlace(marketPlaceItem, iconUrl)));
            }

            // Runs once after the loop, whether any entry was added or not.
            this._marketPlaceRegistrationHelper.WriteMarketPlacesToRegistry();
        }

        /// <summary>
        /// SetUpFields must run first: it loads Title, MenuImage, MenuData and MarketPlaceUrl onto
        /// the shared helper, and the initializer below reads them back. The helper therefore holds
        /// only the last item set up.
        /// </summary>
        private MultilevelMenuItem AddIndividualMarketPlace(JObject marketPlaceItem, string iconUrl)
        {
            this._marketPlaceRegistrationHelper.SetUpFields(marketPlaceItem, iconUrl);

            // The same image serves as normal and pressed image, the entry starts unchecked and
            // not enabled, the chevron is hidden, and the marketplace URL is stored in
            // MenuDescription. Clicks go to the shared NavigateToCommand.
            FirstLevelMenuItem marketPlaceFirstLevelMenuItem = new FirstLevelMenuItem
            {
                MenuAutomationId = this._marketPlaceRegistrationHelper.Title,
                BadgeImage = null,
                MenuName = this._marketPlaceRegistrationHelper.Title,
                MenuImage = this._marketPlaceRegistrationHelper.MenuImage,
                MenuImagePressed = this._marketPlaceRegistrationHelper.MenuImage,
                HomeImage = null,
                HomeImageHover = null,
                MenuData = this._marketPlaceRegistrationHelper.MenuData,
                MenuChecked = false,
                MenuEnabled = false,
                MenuStyle = GetMenuStyle(),
                MenuCommand = CommonUIHelpers.Instance.NavigateToCommand,
                NewVisibility = false,
                IsPrime = _featureToggle.ShouldEnablePrime(),
                TopLevelMenuCommand = TopMenuAnalyticsCommand,
                LoginRequired = false,
                IsChevronEnabled = Visibility.Hidden,
                MenuDescription = this._marketPlaceRegistrationHelper.MarketPlaceUrl,
            };
            // The Feature tag marks this entry as a marketplace entry, separate from device and
            // accessory entries.
            return new MultilevelMenuItem
            {
                Feature = FeatureServices.MarketPlace,
                TopLevelMenuItem = marketPlaceFirstLevelMenuItem
            };
        }

        /// <summary>
        /// When GetDeviceMenuHeader returns null, nothing is added and no timing is reported.
        /// Otherwise the timing covers the description lookup, building the feature submenu, the
        /// visibility pass and the Add.
        /// </summary>
        private void AddDeviceMenuItem(ObservableCollection<MultilevelMenuItem> newCollection, bool visibility = true)
        {
            IMenuItem omenXItem = this.GetDeviceMenuHeader();
            if (omenXItem != null)
            {
                this._analyticsStopwatch.Restart();
                // DeviceModel.ThisDevice is cast to the device-type enum so the description helper
                // gets a typed value together with the platform's OC support.
                omenXItem.MenuDescription = MenuDescriptionHelper.GetDeviceDescription((ModelDeviceType)DeviceModel.ThisDevice, DeviceModel.ThisPlatformSupportedOC);
                MultilevelMenuItem addOmenXMenu = new MultilevelMenuItem
                {
                    TopLevelMenuItem = omenXItem,
                    SecondLevelMenuCollection = GetDeviceFeatures()
                };

                // Applies the one visibility flag to every submenu item; passing false hides all
                // of the device's feature entries while the top-level entry stays.
                SetVisibility(addOmenXMenu.SecondLevelMenuCollection, visibility);

                newCollection.Add(addOmenXMenu);
                this._analyticsStopwatch.Stop();
                // The timing is reported under the top-level menu name, which GetDeviceMenuHeader
                // set to the product display name.
                MenuAnalytics.TrackMyGearCardLoaded(omenXItem.MenuName, this._analyticsStopwatch.ElapsedMilliseconds);
            }
        }

        /// <summary>
        /// Returns at once when the accessory is not attached. Restart resets the stopwatch that
        /// AddDeviceMenuItem also uses, so each timing is only valid when the two methods run one
        /// after another.
        /// </summary>
        private void AddAccessoryMenuItem(ObservableCollection<MultilevelMenuItem> newCollection, AccessoryType accessory, bool visibility = true)
        {
            if (!DeviceModel.Instance.IsAccessoryAttached(accessory))
            {
                return;
            }

            this._analyticsStopwatch.Restart();
            var accItem = GetAccessoryMenuItem(accessory, visibility);
            // The description is written onto the top-level item that GetAccessoryMenuItem
            // returned, before that item is added to the caller's collection.
            accItem.TopLevelMenuItem.MenuDescription = MenuDescriptionHelper.GetAccessoryDescription(accessory);
            newCollection.Add(accItem);
            this._analyticsStopwatch.Stop();
            MenuAnalytics.TrackMyGearCardLoaded(accItem.TopLevelMenuItem.MenuName, this._analyticsStopwatch.ElapsedMilliseconds);
        }

        /// <summary>
        /// The flag defaults to false, so calling with only a collection hides every item in it. A
        /// null collection is ignored and an empty one leaves nothing to change.
        /// </summary>
        private void SetVisibility(ObservableCollection<IMenuItem> collection, bool visible = false)
        {
            if (collection == null)
            {
                return;
            }
            foreach (var item in collection)
            {
                item.MenuVisibility = visible;
            }
        }

        /// <summary>
        /// Get Device Descriptive Header
        /// </summary>
        public IMenuItem GetDeviceMenuHeader()
        {
            // The display name "unknown" means no header: the method then returns null and the
            // callers skip the device entry. Any other name is written onto the
            // OmenXNotebookMenuItem item as its MenuName.
            string productName = DeviceModel.Instance.GetDisplayName();
            IMenuItem omenXItem = null;
            if (productName != "unknown")
            {
                omenXItem = this.OmenXNotebookMenuItem;
                omenXItem.MenuName = productName;
            }

            // The culture name is read from the current thread's UI culture, so the result depends
            // on the thread this runs on.
            string currentCultureName = Thread.CurrentThread.CurrentUICulture.Name;

            //The left menu's hight of comics language is larger than normal language, this should be a bug in WPF display.
            //Temporary workaround is to write a new menu style
            if (currentCultureName == "sl" || currentCultureName == "sl-SI")
            {
                // The style swap happens only when the culture matches, a header exists and the
                // name is one of the two exact product names. The resource lookup yields null when
                // the key is missing or the value is not a Style.
                if (omenXItem != null)
                {
                    if (productName == "OMEN X Notebook" || productName == "OMEN X Desktop")
                    {
                        omenXItem.MenuStyle = System.Windows.Application.Current.Resources["TopLevelMenuButtonWithFontSize16Style"] as Style;
                    }
                }
            }

            return omenXItem;
        }


        /// <summary>
        /// Get Device Home Image
        /// </summary>
        public string GetDeviceHomeImage(ModelDeviceType type = ModelDeviceType.Unknown)
        {
            // The brand flags pick a default image before the switch, and any device type the
            // switch does not list keeps it. An explicit type wins over the detected device:
            // passing Tracer returns Tracer.png whatever the hardware, while passing Unknown on a
            // Milos device returns Milos.png.
            string gameImage = DeviceModel.IsPavilionGaming || DeviceModel.IsHP ? "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/HP_Product.png" : "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/OMEN_Product.png";
            ModelDeviceType deviceType = type == ModelDeviceType.Unknown ? DeviceModel.Instance.GetDevice() : type;

            switch (deviceType)
            {
                case ModelDeviceType.Nimbatus:
                    gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Nimbatus.png";
                    break;
                case ModelDeviceType.Cyprus:
                    gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Cyprus.png";
                    break;
                case ModelDeviceType.DragonflyB:
                    gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Dragons.png";
                    break;
                case ModelDeviceType.DragonflyC:
                    gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/DRX.png";
                    break;
                case ModelDeviceType.DragonflyD:
                    gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Duskers.png";
                    break;
                case ModelDeviceType.GamoraA:
                case ModelDeviceType.GamoraB:
                    gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Gamora.png";
                    break;
                case ModelDeviceType.HolmesA:
                    gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/HolmesG.png";
                    break;
                case ModelDeviceType.Hurricane:
                    gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Hurricane.png";
                    break;
                case ModelDeviceType.Mallorca:
                    gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Mallorca.png";
                    break;
                case ModelDeviceType.MarlinsA:
                case ModelDeviceType.MarlinsB:
                    gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Marlins.png";
                    break;
                case ModelDeviceType.Milos:
                    gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Milos.png";
                    break;
                case ModelDeviceType.Orisa:
                case ModelDeviceType.OrisaB:
                case ModelDeviceType.OrisaC:
                case ModelDeviceType.OrisaD:
                    // Both the light bar and the front fan give the premium image, the light bar
                    // alone gives the plus image, and every other mix, including a front fan
                    // without a light bar, gives the base image.
                    if (OrisaLightingHelper.IsSupportInternalLightBar && OrisaLightingHelper.IsSupportFrontFan)
                    {
                        gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Orisa_Premium.png";
                    }
                    else if (OrisaLightingHelper.IsSupportInternalLightBar && !OrisaLightingHelper.IsSupportFrontFan)
                    {
                        gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Orisa_Plus.png";
                    }
                    else
                    {
                        gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Orisa.png";
                    }
                    break;
                case ModelDeviceType.LaprasA:
                case ModelDeviceType.LaprasB:
                    // The image follows the chassis style the lighting helper reports; any
                    // unlisted style falls back to the black metal image.
                    switch (ArticunoLightingHelper.Style)
                    {
                        case Core.Model.Device.Enums.DesktopChassisStyle.BlackMetal:
                            gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Lapras_Black_Metal.png";
                            break;
                        case Core.Model.Device.Enums.DesktopChassisStyle.BlackGlass:
                            gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Lapras_Black_Glass.png";
                            break;
                        case Core.Model.Device.Enums.DesktopChassisStyle.WhiteMetal:
                            gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Lapras_White_Metal.png";
                            break;
                        case Core.Model.Device.Enums.DesktopChassisStyle.WhiteGlass:
                            gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Lapras_White_Glass.png";
                            break;
                        default:
                            gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Lapras_Black_Metal.png";
                            break;
                    }
                    break;
                case ModelDeviceType.Perseus:
                    gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Perseus.png";
                    break;
                case ModelDeviceType.PiratesB:
                case ModelDeviceType.PiratesC:
                    gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Pirates.png";
                    break;
                case ModelDeviceType.Santorini:
                    gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Santorini.png";
                    break;
                case ModelDeviceType.StarMade:
                    gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Starmade.png";
                    break;
                case ModelDeviceType.Tracer:
                case ModelDeviceType.TracerB:
                case ModelDeviceType.TracerC:
                    gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Tracer.png";
                    break;
                case ModelDeviceType.Typhon:
                case ModelDeviceType.TyphonB:
                    gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Typhon.png";
                    break;
                case ModelDeviceType.Valkyrie:
                    gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Valkyrie.png";
                    break;
                case ModelDeviceType.Taffyta:
                    gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Taffyta.png";
                    break;
                case ModelDeviceType.Vanellope:
                    gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Vanellope.png";
                    break;
                case ModelDeviceType.Cybug:
                    gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Cybug.png";
                    break;
                case ModelDeviceType.Ralph:
                    gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Ralph.png";
                    break;
                case ModelDeviceType.Modena:
                    gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Modena.png";
                    break;
                case ModelDeviceType.Calhoun:
                    gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Calhoun.png";
                    break;
                // The IsArti flag splits these two device types between two images.
                case ModelDeviceType.ArticunoA:
                case ModelDeviceType.ArticunoB:
                    if (ArticunoLightingHelper.IsArti)
                    {
                        gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Arti.png";
                    }
                    else
                    {
                        gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Articuno.png";
                    }
                    break;
                // This type gets the generic Other image in place of the brand default.
                case ModelDeviceType.Hidi:
                    gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Other.png";
                    break;
                case ModelDeviceType.NoctaliA:
                case ModelDeviceType.NoctaliB:
                    gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Noctali.png";
                    break;
                case ModelDeviceType.Hendricks:
                    gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Hendricks.png";
                    break;
                case ModelDeviceType.Nolets:
                    gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Nolets.png";
                    break;
                case ModelDeviceType.RokuA:
                case ModelDeviceType.RokuB:
                    gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Roku_Opihr.png";
                    break;
                case ModelDeviceType.Brunobear:
                    gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/BrunoBear.png";
                    break;
                case ModelDeviceType.Roaree:
                    gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Roaree.png";
                    break;
                case ModelDeviceType.TheTiger:
                    gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/TheTiger.png";
                    break;
                case ModelDeviceType.BigRed:
                    gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/BigRed.png";
                    break;
                case ModelDeviceType.Quaker:
                    gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Quaker.png";
                    break;
                case ModelDeviceType.Voco:
                    gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Voco.png";
                    break;
                case ModelDeviceType.Ritchie:
                    gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Ritchie.png";
                    break;
                case ModelDeviceType.Avid:
                    gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Avid.png";
                    break;
                case ModelDeviceType.SnowballA:
                case ModelDeviceType.SnowballB:
                    // Four chassis styles have their own image; any other style falls back to the
                    // white image.
                    switch (SnowballLightingHelper.Style)
                    {
                        case DesktopChassisStyle.Black:
                            gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Snowball-Black.png";
                            break;
                        case DesktopChassisStyle.BlackGlass:
                            gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Snowball-Black-Glass.png";
                            break;
                        case DesktopChassisStyle.White:
                            gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Snowball-White.png";
                            break;
                        case DesktopChassisStyle.Panda:
                            gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Snowball-Panda.png";
                            break;
                        default:
                            gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Snowball-White.png";
                            break;
                    }
                    break;
                case ModelDeviceType.SnowflakeA:
                case ModelDeviceType.SnowflakeB:
                    // IsBlack true gives the black image and false gives the panda image.
                    if (SnowflakeLightingHelper.IsBlack)
                    {
                        gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Snowflake-Black.png";
                    }
                    else
                    {
                        gameImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Snowflake-Panda.png";
                    }
                    break;
            }

            return gameImage;
        }


        #region Old Code



        /// <summary>
        /// Get Device Control Page with Submenu
        /// </summary>
        private ObservableCollection<IMenuItem> GetDeviceFeatures()
        {
            // The feature list comes from the detected device type. The two blocks below add a
            // backlight feature when the matching optional device is present, checking Contains
            // first so a feature already in the list is not added twice.
            ModelDeviceType deviceType = DeviceModel.Instance.GetDevice();
            Collection<ModelDeviceFeature> deviceFeatureList = DeviceModel.Instance.GetDeviceFeatures(deviceType);

            // covert 4zone MP backlight with lighting here
            if (DeviceModel.Instance.IsOmenOptionalDeviceExist(OmenOptionalDeviceEnum.F4zZoneKeyboardLight) &&
                !deviceFeatureList.Contains(ModelDeviceFeature.LightingBacklight))
            {
                deviceFeatureList?.Add(ModelDeviceFeature.LightingBacklight);
            }

            // covert MP TUF L4 L11 L17 PI MDF backlight with lighting here
            if (DeviceModel.Instance.IsOmenOptionalDeviceExist(OmenOptionalDeviceEnum.TufB1) &&
                !deviceFeatureList.Contains(ModelDeviceFeature.KeyboardBacklight))
            {
                deviceFeatureList?.Add(ModelDeviceFeature.KeyboardBacklight);
            }

            // Sorting runs after the extra features are added, so the sort places them and they do
            // not just trail at the end.
            Collection<ModelDeviceFeature> newDeviceFeatureList = DeviceModel.Instance.SortDeviceFeatures(deviceFeatureList);

            ObservableCollection<IMenuItem> deviceFeatures = new ObservableCollection<IMenuItem>();
            AddMenuItemsAccordingToDeviceFeatures(deviceFeatures, newDeviceFeatureList);

            return deviceFeatures;
        }

        /// <summary>
        /// Maps the accessory's feature list to menu items in the order DeviceModel returns it;
        /// features with no dictionary entry are logged and skipped.
        /// </summary>
        private ObservableCollection<IMenuItem> GetAccessoryFeatures(AccessoryType accessoryType)
        {
            ObservableCollection<IMenuItem> subMenu = new ObservableCollection<IMenuItem>();

            Collection<ModelDeviceFeature> accessoryFeatureList = DeviceModel.Instance.GetAccessoryFeatures(accessoryType);

            AddMenuItemsAccordingToDeviceFeatures(subMenu, accessoryFeatureList);

            return subMenu;
        }

        /// <summary>
        /// Same mapping as GetAccessoryFeatures, for an optional device's feature list.
        /// </summary>
        private ObservableCollection<IMenuItem> GetOmenOptionalDeviceFeatures(OmenOptionalDeviceEnum device)
        {
            ObservableCollection<IMenuItem> subMenu = new ObservableCollection<IMenuItem>();

            Collection<ModelDeviceFeature> omenOptionalDeviceFeatureList = DeviceModel.Instance.GetOmenOptionalFeatures(device);

            AddMenuItemsAccordingToDeviceFeatures(subMenu, omenOptionalDeviceFeatureList);

            return subMenu;
        }

        /// <summary>
        /// Output order follows the input order. A feature listed twice adds the dictionary's item
        /// twice, and an empty list adds nothing. The input collection must not be null, since
        /// foreach would throw on it.
        /// </summary>
        private void AddMenuItemsAccordingToDeviceFeatures(ObservableCollection<IMenuItem> menuItemsCollection, Collection<ModelDeviceFeature> deviceFeaturesCollection)
        {
            foreach (ModelDeviceFeature deviceFeature in deviceFeaturesCollection)
            {
                // A key that is present but maps to null is treated like a missing key: nothing is
                // added and the feature is logged.
                if (FeatureToMenuItemDictionary.ContainsKey(deviceFeature) && FeatureToMenuItemDictionary[deviceFeature] != null)
                {
                    menuItemsCollection.Add(FeatureToMenuItemDictionary[deviceFeature]);
                }
                else
                {
                    this.LogInfo($"Try to add {deviceFeature} in menu item but it's not in the FeatureToMenuItemDictionary");
                }
            }
        }



        /// <summary>
        /// Sets the same SubMenuButtonStyle resource on every item; a missing or non-Style resource
        /// leaves each item's MenuStyle null.
        /// </summary>
        private void UpdateSecondLevelCollection(ObservableCollection<IMenuItem> items, int selectIndex)
        {
            for (int i = 0; i < items.Count; i++)
            {
                items[i].MenuStyle = System.Windows.Application.Current.Resources["SubMenuButtonStyle"] as Style;
            }
        }


        #endregion

        /// <summary>
        /// Returns a fixed pack resource path for the home icon, with no check on the device or the
        /// culture.
        /// </summary>
        public string GetHome()
        {
            return @"/IXVEVO.Omen.Core.UI.Common;component/Assets/icon_home.png";
        }
    }
}
