/*
 * Supplies the top-level entries of the home menu for PCs, monitors, speakers, keyboards, graphics
 * lighting and services as read-only properties of the menu model. Each getter builds its item on
 * every read by calling shared factory helpers of this partial class. It passes an automation id,
 * a localized name, icon paths looked up from application resources, a home tile image, the name
 * of the view to show as menu data, and a command. Every entry but the light-sync one uses the
 * shared expand-menu command. A few getters adjust the built item afterwards, for example hiding
 * chevrons, disabling it, or filling a new-games counter from settings.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Properties;
using Prism.Mvvm;
using IXVEVO.Omen.Core.Common.CloudService;
using IXVEVO.Omen.Core.Model.Device.Models;
using IXVEVO.Omen.Core.UI.Common;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.Core.UI.Common.Consts.AccessoryGA;
using IXVEVO.Omen.Core.Utilities.Notification;
using IXVEVO.Omen.Core.Utilities.Settings;

namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Models
{
    public partial class MenuControlModel : BindableBase, IMenuControlModel
    {
        /// <summary>
        /// The getter is an expression body, so every read calls the helper again and repeats the
        /// resource lookups. FindResource throws when a key is missing from the application
        /// resources, so these icon keys must be registered before the property is read. The home
        /// tile comes from the PC device type, and the target is the shared home control.
        /// </summary>
        public IMenuItem OmenDesktopMenuItem
        {
            get =>
                CreateFirstLevelMenuItemWithDefaultChevron(
                "OMEN DESKTOP",
                Resources.Text_Omen_Desktop,
                ((ImageSource)Application.Current.FindResource("OmenDesktopIcon")).ToString(),
                ((ImageSource)Application.Current.FindResource("OmenDesktopIconActive")).ToString(),
                GetDeviceHomeImage(DeviceEnums.DeviceType.PC),
                homeImageHover: null,
                menuData: CommonRegionConsts.HomeControl,
                menuCommand: CommonUIHelpers.Instance.ExpandMenuCommand);
        }

        /// <summary>
        /// Shares the PC home tile, home control target and expand command with the desktop entry;
        /// only the automation id, localized name and notebook icon keys differ, and like the
        /// desktop entry it passes no analytics name.
        /// </summary>
        public IMenuItem OmenNotebookMenuItem
        {
            get => CreateFirstLevelMenuItemWithDefaultChevron(
                "OMEN LAPTOP",
                Resources.Text_Omen_Laptop,
                ((ImageSource)Application.Current.FindResource("OmenNotebookMenuIcon")).ToString(),
                ((ImageSource)Application.Current.FindResource("OmenNotebookActiveMenuIcon")).ToString(),
                GetDeviceHomeImage(DeviceEnums.DeviceType.PC),
                homeImageHover: null,
                menuData: CommonRegionConsts.HomeControl,
                menuCommand: CommonUIHelpers.Instance.ExpandMenuCommand);
        }

        /// <summary>
        /// Same icons and target as the desktop entry, but this one also passes the name returned
        /// by GetAnalyticsNameForPCType, evaluated at the moment of each read, so a change in that
        /// result shows up the next time the property is read.
        /// </summary>
        public IMenuItem OmenXDesktopMenuItem
        {
            get => CreateFirstLevelMenuItemWithDefaultChevron(
                "OMEN X DESKTOP",
                Resources.Text_Omen_X_Desktop,
                ((ImageSource)Application.Current.FindResource("OmenDesktopIcon")).ToString(),
                ((ImageSource)Application.Current.FindResource("OmenDesktopIconActive")).ToString(),
                GetDeviceHomeImage(DeviceEnums.DeviceType.PC),
                homeImageHover: null,
                menuData: CommonRegionConsts.HomeControl,
                menuCommand: CommonUIHelpers.Instance.ExpandMenuCommand,
                menuGaData:GetAnalyticsNameForPCType());
        }

        /// <summary>
        /// Pairs the notebook icon resources with the PC home tile and the PC-type analytics name,
        /// the same combination the X desktop entry uses with desktop icons.
        /// </summary>
        public IMenuItem OmenXNotebookMenuItem
        {
            get => CreateFirstLevelMenuItemWithDefaultChevron(
                "OMEN X LAPTOP",
                Resources.Text_Omen_X_Laptop,
                ((ImageSource)Application.Current.FindResource("OmenNotebookMenuIcon")).ToString(),
                ((ImageSource)Application.Current.FindResource("OmenNotebookActiveMenuIcon")).ToString(),
                GetDeviceHomeImage(DeviceEnums.DeviceType.PC),
                homeImageHover: null,
                menuData: CommonRegionConsts.HomeControl,
                menuCommand: CommonUIHelpers.Instance.ExpandMenuCommand,
                menuGaData:GetAnalyticsNameForPCType());
        }

        /// <summary>
        /// Reuses the desktop icon resources of the other desktop entries; the localized name and
        /// automation id are what tell it apart in the menu.
        /// </summary>
        public IMenuItem PavilionDesktopMenuItem
        {
            get => CreateFirstLevelMenuItemWithDefaultChevron(
                "PAVILION DESKTOP",
                Resources.Text_Pavilion_Desktop,
                ((ImageSource)Application.Current.FindResource("OmenDesktopIcon")).ToString(),
                ((ImageSource)Application.Current.FindResource("OmenDesktopIconActive")).ToString(),
                GetDeviceHomeImage(DeviceEnums.DeviceType.PC),
                homeImageHover: null,
                menuData: CommonRegionConsts.HomeControl,
                menuCommand: CommonUIHelpers.Instance.ExpandMenuCommand,
                menuGaData:GetAnalyticsNameForPCType());
        }

        /// <summary>
        /// Unlike the other PC entries, the normal and active icons come from PavilionImage and
        /// PavilionImageActive rather than from FindResource calls here, so changing those members
        /// changes this item's icons.
        /// </summary>
        public IMenuItem PavilionNotebookMenuItem
        {
            get =>
                CreateFirstLevelMenuItemWithDefaultChevron(
                "PAVILION LAPTOP",
                Resources.Text_Pavilion_Laptop,
                PavilionImage,
                PavilionImageActive,
                GetDeviceHomeImage(DeviceEnums.DeviceType.PC),
                homeImageHover: null,
                menuData: CommonRegionConsts.HomeControl,
                menuCommand: CommonUIHelpers.Instance.ExpandMenuCommand,
                menuGaData: GetAnalyticsNameForPCType());
        }

        /// <summary>
        /// Monitor entries use the helper that takes only a home image, given as a WPF pack path
        /// into the shared UI assembly; no icon resources are looked up, no analytics name is
        /// passed, and menu data names a picture control view.
        /// </summary>
        public IMenuItem RathMenuItem =>
            CreateFirstLevelMenuItemWithDefaultChevronImage(
                "IXVEVO X 24I",
                Resources.Text_HP_X_24i,
                "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Rath.png",
                homeImageHover: null,
                menuData: "RathPictureControl",
                menuCommand: CommonUIHelpers.Instance.ExpandMenuCommand);

        /// <summary>
        /// Built the same way as the entry above; only the automation id, name, tile image and
        /// picture control differ.
        /// </summary>
        public IMenuItem ReddMenuItem =>
            CreateFirstLevelMenuItemWithDefaultChevronImage(
                "IXVEVO X 27",
                Resources.Text_HP_X_27,
                "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Redd.png",
                homeImageHover: null,
                menuData: "ReddPictureControl",
                menuCommand: CommonUIHelpers.Instance.ExpandMenuCommand);

        /// <summary>
        /// Also uses the image-only helper; its tile asset and picture control view are specific to
        /// this monitor.
        /// </summary>
        public IMenuItem ResettiMenuItem =>
            CreateFirstLevelMenuItemWithDefaultChevronImage(
                "IXVEVO X 32C",
                Resources.Text_HP_X_32c,
                "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Resetti.png",
                homeImageHover: null,
                menuData: "ResettiPictureControl",
                menuCommand: CommonUIHelpers.Instance.ExpandMenuCommand);

        /// <summary>
        /// Speaker entry: the sidebar icons come from the speaker resources, while the home tile is
        /// a fixed asset path, and the analytics name is the speaker module constant.
        /// </summary>
        public IMenuItem SpeakerViperMenuItem
        {
            get =>
                CreateFirstLevelMenuItemWithDefaultChevron(
                "IXVEVO GAMING SPEAKERS X1000",
                Resources.Text_Speaker_Viper,
                ((ImageSource)Application.Current.FindResource("SpeakerImageInactive")).ToString(),
                ((ImageSource)Application.Current.FindResource("SpeakerImageActive")).ToString(),
                homeImage: "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/img_viper_speaker@3x.png",
                homeImageHover: null,
                menuData: "AccessorySpeakerViperAudioLabControl",
                menuCommand: CommonUIHelpers.Instance.ExpandMenuCommand,
                menuGaData: GaConstants.AccessorySpeakerViperModuleName);
        }

        /// <summary>
        /// Built with the image-only helper like the picture-control monitors above, but it targets
        /// a lighting view and also passes a monitor module analytics constant.
        /// </summary>
        public IMenuItem TurbulenceMenuItem =>
            CreateFirstLevelMenuItemWithDefaultChevronImage(
                "OMEN X 25F",
                Resources.Text_Omen_X_25f,
                "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Turbulence.png",
                homeImageHover: null,
                menuData: "TurbulenceLightingControl",
                menuCommand: CommonUIHelpers.Instance.ExpandMenuCommand,
                menuGaData: GaConstants.AccessoryMonitorTurbulenceModuleName);

        /// <summary>
        /// Graphics lighting entry: the icons are resource lookups, while the home tile is passed
        /// positionally as a fixed asset path instead of coming from a device type.
        /// </summary>
        public IMenuItem TuringMenuItem
        {
            get =>
                CreateFirstLevelMenuItemWithDefaultChevron(
                "GEFORCE RTX",
                Resources.Text_Geforce_Rtx,
                ((ImageSource)Application.Current.FindResource("TuringImage")).ToString(),
                ((ImageSource)Application.Current.FindResource("TuringImageActive")).ToString(),
                "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/img_gforce rtx.png",
                homeImageHover: null,
                menuData: "TuringLightingControl",
                menuCommand: CommonUIHelpers.Instance.ExpandMenuCommand,
                menuGaData: GaConstants.AccessoryMonitorTurbulenceModuleName);
        }

        public IMenuItem V2GameLauncherMenuItem
        {
            get
            {
                // Uses the general helper, which also takes the checked and enabled flags, the
                // menu style, the analytics top-level command, a feature badge and the prime flag;
                // the feature toggle is asked again on each read.
                FirstLevelMenuItem firstLevelMenuItem = CreateFirstLevelMenuItem(
                    "MY GAMES",
                    Resources.Text_Game_Launcher,
                    ((ImageSource)Application.Current.FindResource("MyGamesMenuIcon")).ToString(),
                    ((ImageSource)Application.Current.FindResource("MyGamesMenuIconActive")).ToString(),
                    menuData: "GameLauncherControl",
                    menuCommand: CommonUIHelpers.Instance.ExpandMenuCommand,
                    menuChecked: false,
                    menuEnabled: true,
                    menuStyle: GetMenuStyle(), 
                    topLevelMenuCommand: TopMenuAnalyticsCommand,
                    badgeImage: "/IXVEVO.Omen.Core.UI.Common;component/Assets/feature_badge.png",
                    isPrime: _featureToggle.ShouldEnablePrime());

                // Reads the count of new games from the settings store, passing 0 as the default
                // argument; the count drives both the badge text and its visibility below.
                OmenCommandCenterSettingsProvider.TryGetValueFromSettings(Constants.Constants.NewGamesMenuValue, out int newIconsCount, 0);
                // Caps the badge text at two digits: 150 gives "99+", 7 gives "7", and 0 gives
                // "0", which the visibility rule below then hides.
                var newNotificationText = newIconsCount > 99 ? "99+" : $"{newIconsCount}";
                firstLevelMenuItem.NewUpdatesCount = newNotificationText;
                var notificationsSettings = new NotificationsSettingsRegistry();
                // The counter shows only for a positive count, so zero or a negative stored value
                // keeps the badge hidden even though its text is set.
                firstLevelMenuItem.NewUpdatesCountVisibility = newIconsCount > 0;
                return firstLevelMenuItem;
            }
        }

        public IMenuItem WeGameMenuItem
        {
            get
            {
                // Both icon arguments use the same resource key, so the pressed state looks the
                // same as the normal one.
                var weGame = CreateFirstLevelMenuItem(
                    "WEGAME",
                    Resources.Text_WeGame,
                    ((ImageSource)Application.Current.FindResource("WeGameMenuIcon")).ToString(),
                    ((ImageSource)Application.Current.FindResource("WeGameMenuIcon")).ToString(),
                    menuData: "WeGameView",
                    menuCommand: CommonUIHelpers.Instance.ExpandMenuCommand,
                    menuChecked: false,
                    menuEnabled: true,
                    menuStyle: GetMenuStyle(),
                    topLevelMenuCommand: TopMenuAnalyticsCommand,
                    badgeImage: "/IXVEVO.Omen.Core.UI.Common;component/Assets/feature_badge.png",
                    isPrime: _featureToggle.ShouldEnablePrime());
                // Both chevron visibilities are set to Hidden after creation, so this entry shows
                // no expand arrow; Hidden, unlike Collapsed, still reserves the arrow's layout
                // space.
                weGame.IsChevronHighlightEnabled = Visibility.Hidden;
                weGame.IsChevronEnabled = Visibility.Hidden;
                return weGame;
            }
        }

        public IMenuItem GameStoreMenuItem
        {
            get
            {
                // One resource key fills all four image slots, so the menu icon, active icon, home
                // tile and tile hover are all the same image.
                var gameStore = CreateFirstLevelMenuItemWithDefaultChevron(
                    "GAME STORE",
                    Resources.Text_GameStore,
                    ((ImageSource)Application.Current.FindResource("GameStoreMenuIcon")).ToString(),
                    ((ImageSource)Application.Current.FindResource("GameStoreMenuIcon")).ToString(),
                    ((ImageSource)Application.Current.FindResource("GameStoreMenuIcon")).ToString(),
                    ((ImageSource)Application.Current.FindResource("GameStoreMenuIcon")).ToString(),
                    menuData: "GameStoreControl",
                    menuCommand: CommonUIHelpers.Instance.ExpandMenuCommand,
                    badgeImage: "/IXVEVO.Omen.Core.UI.Common;component/Assets/feature_badge.png",
                    isPrime: _featureToggle.ShouldEnablePrime());
                // Set after the helper returns, so this entry is built but disabled. The analytics
                // top-level command is assigned here because the call above does not pass it.
                gameStore.MenuEnabled = false;
                gameStore.TopLevelMenuCommand = TopMenuAnalyticsCommand;
                return gameStore;
            }
        }

        public IMenuItem DealsMenuItem
        {
            get
            {
                // Built like the other service entries, but it has a separate pressed icon
                // resource and uses the deals view as its target.
                FirstLevelMenuItem dealsMenu = CreateFirstLevelMenuItem(
                     "DEALS",
                     Resources.Text_Deals,
                     ((ImageSource)Application.Current.FindResource("DealsMenuIcon")).ToString(),
                     ((ImageSource)Application.Current.FindResource("DealsMenuIconPressed")).ToString(),
                     menuData: "DealsView",
                     menuCommand: CommonUIHelpers.Instance.ExpandMenuCommand,
                     menuChecked: false,
                     menuEnabled: true,
                     menuStyle: GetMenuStyle(),
                     topLevelMenuCommand: TopMenuAnalyticsCommand,
                     badgeImage: "/IXVEVO.Omen.Core.UI.Common;component/Assets/feature_badge.png",
                     isPrime: _featureToggle.ShouldEnablePrime());
                // As with the other chevron-less service entries, both chevron visibilities are
                // hidden after creation.
                dealsMenu.IsChevronHighlightEnabled = Visibility.Hidden;
                dealsMenu.IsChevronEnabled = Visibility.Hidden;
                return dealsMenu;
            }
        }

        /// <summary>
        /// Its localized name comes from the shared UI assembly's resources rather than this
        /// module's, so that string has to exist there.
        /// </summary>
        public IMenuItem WinstonMenuItem
        {
            get =>
                CreateFirstLevelMenuItemWithDefaultChevron(
                "OMEN SPACER",
                IXVEVO.Omen.Core.UI.Common.Properties.Resources.Text_Keyboard_Winston,
                ((ImageSource)Application.Current.FindResource("KeyboardInactiveMenuIcon")).ToString(),
                ((ImageSource)Application.Current.FindResource("KeyboardActiveMenuIcon")).ToString(),
                homeImage: "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Winston.png",
                homeImageHover: null,
                menuData: "WinstonPowerControl",
                menuCommand: CommonUIHelpers.Instance.ExpandMenuCommand,
                menuGaData: GaConstants.AccessoryKeyboardWinstonModuleName);
        }

        /// <summary>
        /// Uses the same keyboard icon resources as the other keyboard entries; the tile asset,
        /// lighting view and analytics constant identify this model.
        /// </summary>
        public IMenuItem WoodstockMenuItem
        {
            get =>
                CreateFirstLevelMenuItemWithDefaultChevron(
                "OMEN SEQUENCER",
                Resources.Text_Keyboard,
                ((ImageSource)Application.Current.FindResource("KeyboardInactiveMenuIcon")).ToString(),
                ((ImageSource)Application.Current.FindResource("KeyboardActiveMenuIcon")).ToString(),
                homeImage: "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Woodstock.png",
                homeImageHover: null,
                menuData: "AccessoryKeyboardLightingControl",
                menuCommand: CommonUIHelpers.Instance.ExpandMenuCommand,
                menuGaData: GaConstants.AccessoryKeyboardLightingModuleName);
        }

        /// <summary>
        /// Expression-bodied like the others, so the item and its resource lookups are rebuilt on
        /// every read; only the tile, view and analytics constant differ from the other keyboard
        /// entries.
        /// </summary>
        public IMenuItem Woody2MenuItem =>
            CreateFirstLevelMenuItemWithDefaultChevron(
            "OMEN ENCODER",
            Resources.Text_Woody2Keyboard,
            ((ImageSource)Application.Current.FindResource("KeyboardInactiveMenuIcon")).ToString(),
            ((ImageSource)Application.Current.FindResource("KeyboardActiveMenuIcon")).ToString(),
            homeImage: "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Woody2.png",
            homeImageHover: null,
            menuData: "Woody2LightingControl",
            menuCommand: CommonUIHelpers.Instance.ExpandMenuCommand,
            menuGaData: GaConstants.AccessoryWoody2LightingModuleName);

        /// <summary>
        /// Built directly with an object initializer instead of a helper, so every shown property
        /// is set here. The chevron uses the down-arrow resource and is wired to
        /// ChevronClickCommand, and the submenu starts collapsed. The prime, new-marker and login
        /// flags are all false, and the tile and hover images are resource lookups.
        /// </summary>
        public IMenuItem SystemOptimizerMenuItem
        {
            get => new FirstLevelMenuItem
            {
                MenuAutomationId = "OPTIMIZER",
                BadgeImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/feature_badge.png",
                MenuName = Resources.Text_Optimizer,
                MenuImage = ((ImageSource)Application.Current.FindResource("MenuIconOptimizer")).ToString(),
                MenuImagePressed = ((ImageSource)Application.Current.FindResource("MenuIconOptimizerHover")).ToString(),
                ChevronImage = ((ImageSource)Application.Current.FindResource("ChevronDownMenuIcon")).ToString(),
                ChevronClick = ChevronClickCommand,
                IsChevronEnabled = Visibility.Visible,
                IsSubMenuEnabled = Visibility.Collapsed,
                HomeImage = ((ImageSource)Application.Current.FindResource("OptimizerTileIcon")).ToString(),
                HomeImageHover = ((ImageSource)Application.Current.FindResource("OptimizerTileIconHover")).ToString(),
                MenuData = "OptimizerLauncherControl",
                MenuChecked = false,
                MenuStyle = GetMenuStyle(),
                NewVisibility = false,
                IsPrime = false,
                TopLevelMenuCommand = TopMenuAnalyticsCommand,
                LoginRequired = false,
                MenuCommand = CommonUIHelpers.Instance.ExpandMenuCommand
            };
        }

        /// <summary>
        /// Same initializer layout as the optimizer entry; only the automation id, name, icon and
        /// tile resources and the camera view target differ.
        /// </summary>
        public IMenuItem OmenBroadcastMenuItem
        {
            get => new FirstLevelMenuItem
            {
                MenuAutomationId = "OMEN BROADCAST",
                BadgeImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/feature_badge.png",
                MenuName = Resources.Text_OmenBroadcast,
                MenuImage = ((ImageSource)Application.Current.FindResource("MenuIconOmenBroadcast")).ToString(),
                MenuImagePressed = ((ImageSource)Application.Current.FindResource("MenuIconOmenBroadcastHover")).ToString(),
                ChevronImage = ((ImageSource)Application.Current.FindResource("ChevronDownMenuIcon")).ToString(),
                ChevronClick = ChevronClickCommand,
                IsChevronEnabled = Visibility.Visible,
                IsSubMenuEnabled = Visibility.Collapsed,
                HomeImage = ((ImageSource)Application.Current.FindResource("CamVoiceEnhancerTileIcon")).ToString(),
                HomeImageHover = ((ImageSource)Application.Current.FindResource("CamVoiceEnhancerTileIconHover")).ToString(),
                MenuData = "VirtualCameraControl",
                MenuChecked = false,
                MenuStyle = GetMenuStyle(),
                NewVisibility = false,
                IsPrime = false,
                TopLevelMenuCommand = TopMenuAnalyticsCommand,
                LoginRequired = false,
                MenuCommand = CommonUIHelpers.Instance.ExpandMenuCommand
            };
        }
        /// <summary>
        /// The only entry here that uses the navigate command instead of the expand command. Like
        /// the chassis entry, it gets TopMenuCommand rather than the analytics command, and both
        /// icon slots use the same asset path.
        /// </summary>
        public IMenuItem LightSyncMenuItem =>
            CreateFirstLevelMenuItem(
            "LIGHT SYNC",
            Resources.Text_LightSync,
            "/IXVEVO.Omen.Core.UI.Common;component/Assets/icon_light_sync.png",
            "/IXVEVO.Omen.Core.UI.Common;component/Assets/icon_light_sync.png",
            menuData: "LightSyncControl",
            menuCommand: CommonUIHelpers.Instance.NavigateToCommand,
            menuChecked: false,
            menuEnabled: true,
            menuStyle: GetMenuStyle(),
            topLevelMenuCommand: TopMenuCommand);

        public IMenuItem ArticunoChassisLightingMenuItem
        {
            get
            {
                // The display name is the same fixed literal as the automation id, so it is not
                // localized; the home tile comes from the chassis device type rather than the PC
                // type.
                FirstLevelMenuItem chassisMenu = CreateFirstLevelMenuItem(
                    "OMEN CHASSIS",
                    "OMEN CHASSIS",
                    ((ImageSource)Application.Current.FindResource("OmenDesktopIcon")).ToString(),
                    ((ImageSource)Application.Current.FindResource("OmenDesktopIconActive")).ToString(),
                    "ArticunoLightingControl",
                    CommonUIHelpers.Instance.ExpandMenuCommand,
                    false,
                    true,
                    menuStyle: GetMenuStyle(),
                    topLevelMenuCommand: TopMenuCommand,
                    homeImage: GetDeviceHomeImage(DeviceEnums.DeviceType.Articuno));
                // The analytics name is assigned to the returned item because the create call does
                // not pass one; it is the same PC-type name the desktop entries use.
                chassisMenu.MenuGaData = GetAnalyticsNameForPCType();
                return chassisMenu;
            }
        }
    }
}
