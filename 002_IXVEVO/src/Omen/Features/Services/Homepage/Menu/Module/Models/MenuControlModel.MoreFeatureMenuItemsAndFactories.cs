/*
 * Supplies the home page menu entries as read-only properties of the partial MenuControlModel
 * class. Most entries pass an automation id, a localized caption and a pane name to CreateMenuItem
 * or CreateSecondLevelMenuItem. A few choose their pane, image or style at read time from
 * DeviceModel, such as the overclocking, settings and Pavilion notebook entries. The first-level
 * accessory entries go through CreateFirstLevelMenuItemWithDefaultChevronImage or
 * CreateFirstLevelMenuItemWithDefaultChevron. Those helpers fix the chevron, style, check state
 * and top-level command, and look their icons up in the application resources. Every property is a
 * getter, so each read calls its factory again and re-reads the device state and resources.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Properties;

using Prism.Commands;
using Prism.Mvvm;
using Environment = System.Environment;
using Brushes = System.Windows.Media.Brushes;
using ImageSource = System.Windows.Media.ImageSource;
using IXVEVO.Omen.Core.Model.Device.Models;
using static IXVEVO.Omen.Core.Model.Device.Models.DeviceEnums;
using IXVEVO.Omen.Core.UI.Common;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.Core.Utilities;
using IXVEVO.Omen.Core.Common;
using IXVEVO.Omen.Features.Services.MarketPlace.Module;
using IXVEVO.Omen.Features.Services.Deals.Module;
using IXVEVO.Omen.Features.Services.Games.Module;
using IXVEVO.Omen.Core.UI.Common.Consts;
using IXVEVO.Omen.Core.UI.Common.Consts.AccessoryGA;
using IXVEVO.Omen.Features.Services.Games.Common;
using IXVEVO.Omen.Features.Services.Login.Management;
using IXVEVO.Omen.Core.Utilities.Settings;
using IXVEVO.Omen.Features.Services.Gallery.Common;


namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Models
{
    /// <inheritdoc />
    public partial class MenuControlModel : BindableBase, IMenuControlModel
    {
        /// <summary>
        /// Each expression-bodied entry runs its factory on every read rather than caching a
        /// result. This two-argument CreateSecondLevelMenuItem form takes a caption and a pane
        /// name. The longer forms further down add an automation id in front and, for some entries,
        /// a style at the end.
        /// </summary>
        public IMenuItem RatchetOverlayMenuItem => CreateSecondLevelMenuItem(Resources.Text_Overlay, "RatchetOverlayControl");

        public IMenuItem RatchetPictureMenuItem => CreateSecondLevelMenuItem(Resources.Text_Picture_Mode, "RatchetPictureControl");

        public IMenuItem RatchetSettingsMenuItem => CreateSecondLevelMenuItem(Resources.Text_Settings, "RatchetSettingControl");

        public IMenuItem ClankOverlayMenuItem => CreateSecondLevelMenuItem(Resources.Text_Overlay, "ClankOverlayControl");

        public IMenuItem ClankPictureMenuItem => CreateSecondLevelMenuItem(Resources.Text_Picture_Mode, "ClankPictureControl");
        public IMenuItem ClankSettingsMenuItem => CreateSecondLevelMenuItem(Resources.Text_Settings, "ClankSettingControl");

        public IMenuItem DrakeOverlayMenuItem => CreateSecondLevelMenuItem(Resources.Text_Overlay, "DrakeOverlayControl");

        public IMenuItem DrakePictureMenuItem => CreateSecondLevelMenuItem(Resources.Text_Picture_Mode, "DrakePictureControl");
        public IMenuItem DrakeSettingsMenuItem => CreateSecondLevelMenuItem(Resources.Text_Settings, "DrakeSettingControl");
        public IMenuItem DrakeAudioMenuItem => CreateSecondLevelMenuItem(Resources.Text_Audio, "DrakeAudioControl");

        /// <summary>
        /// The Lighting entries put the automation id "LightingTab" before the caption and pane.
        /// The Overlay, Picture Mode, Settings and Audio entries beside them use the two-argument
        /// form.
        /// </summary>
        public IMenuItem CrashLightingMenuItem => CreateSecondLevelMenuItem("LightingTab", Resources.Text_Lighting, "CrashLightingControl");
        public IMenuItem CrashOverlayMenuItem => CreateSecondLevelMenuItem(Resources.Text_Overlay, "CrashOverlayControl");
        public IMenuItem CrashPictureMenuItem => CreateSecondLevelMenuItem(Resources.Text_Picture_Mode, "CrashPictureControl");
        public IMenuItem CrashSettingsMenuItem => CreateSecondLevelMenuItem(Resources.Text_Settings, "CrashSettingControl");
        public IMenuItem CrashAudioMenuItem => CreateSecondLevelMenuItem(Resources.Text_Audio, "CrashAudioControl");
        public IMenuItem SpikeLightingMenuItem => CreateSecondLevelMenuItem("LightingTab", Resources.Text_Lighting, "SpikeLightingControl");
        public IMenuItem SpikeOverlayMenuItem => CreateSecondLevelMenuItem(Resources.Text_Overlay, "SpikeOverlayControl");
        public IMenuItem SpikePictureMenuItem => CreateSecondLevelMenuItem(Resources.Text_Picture_Mode, "SpikePictureControl");
        public IMenuItem SpikeSettingsMenuItem => CreateSecondLevelMenuItem(Resources.Text_Settings, "SpikeSettingControl");
        public IMenuItem SpikeAudioMenuItem => CreateSecondLevelMenuItem(Resources.Text_Audio, "SpikeAudioControl");
        public IMenuItem SlyLightingMenuItem => CreateSecondLevelMenuItem("LightingTab", Resources.Text_Lighting, "SlyLightingControl");
        public IMenuItem SlyOverlayMenuItem => CreateSecondLevelMenuItem(Resources.Text_Overlay, "SlyOverlayControl");
        public IMenuItem SlyPictureMenuItem => CreateSecondLevelMenuItem(Resources.Text_Picture_Mode, "SlyPictureControl");
        public IMenuItem SlySettingsMenuItem => CreateSecondLevelMenuItem(Resources.Text_Settings, "SlySettingControl");
        public IMenuItem SlyAudioMenuItem => CreateSecondLevelMenuItem(Resources.Text_Audio, "SlyAudioControl");
        public IMenuItem MegaDriveOverlayMenuItem => CreateSecondLevelMenuItem(Resources.Text_Overlay, "MegaDriveOverlayControl");
        public IMenuItem MegaDrivePictureMenuItem => CreateSecondLevelMenuItem(Resources.Text_Picture_Mode, "MegaDrivePictureControl");
        public IMenuItem MegaDriveSettingsMenuItem => CreateSecondLevelMenuItem(Resources.Text_Settings, "MegaDriveSettingControl");
        public IMenuItem MegaDriveAudioMenuItem => CreateSecondLevelMenuItem(Resources.Text_Audio, "MegaDriveAudioControl");
        public IMenuItem MegaDriveLightingMenuItem => CreateSecondLevelMenuItem("LightingTab", Resources.Text_Lighting, "MegaDriveLightingControl");
        public IMenuItem MegaDriveGearSwitchMenuItem => CreateSecondLevelMenuItem("GearSwitchTab", Resources.Text_OMENGearSwitch, "MegaDriveGearSwitchControl");
        public IMenuItem SackboyOverlayMenuItem => CreateSecondLevelMenuItem(Resources.Text_Overlay, "SackboyOverlayControl");
        public IMenuItem SackboyPictureMenuItem => CreateSecondLevelMenuItem(Resources.Text_Picture_Mode, "SackboyPictureControl");
        public IMenuItem SackboySettingsMenuItem => CreateSecondLevelMenuItem(Resources.Text_Settings, "SackboySettingControl");

        /// <summary>
        /// This entry uses CreateMenuItem rather than the second-level factory. So do the other tab
        /// entries such as power options, system info and the lighting entries built the same way.
        /// </summary>
        public IMenuItem NetworkBoosterMenuItem => CreateMenuItem("NetworkboosterTab", Resources.Text_Network_Booster, "NetworkBoosterControl");
        public IMenuItem NookOverlayMenuItem => CreateSecondLevelMenuItem(Resources.Text_Overlay, "NookOverlayControl");
        public IMenuItem NookPictureMenuItem => CreateSecondLevelMenuItem(Resources.Text_Picture_Mode, "NookPictureControl");
        public IMenuItem NookSettingsMenuItem => CreateSecondLevelMenuItem(Resources.Text_Settings, "NookSettingControl");
        public IMenuItem OrisaLightingMenuItem => CreateMenuItem("LightingTab", Resources.Text_Lighting, "ArticunoLightingControl");
        /// <summary>
        /// Returns null when the current device's feature list lacks DeviceFeature.Overclocking, so
        /// any caller must handle a missing item. Otherwise the pane depends on chipset vendor and
        /// device type, both read again from DeviceModel on every get.
        /// </summary>
        public IMenuItem OverclockingMenuItem
        {
            get
            {
                // The device type is fetched once and reused for both the feature query and the
                // ProphetAmd check below, so both decisions see the same value.
                DeviceType deviceType = DeviceModel.Instance.GetDevice();
                var features = DeviceModel.Instance.GetDeviceFeatures(deviceType);
                MenuItem menuItem = null;
                if (features.Contains(DeviceFeature.Overclocking))
                {
                    // This default is kept when the chipset vendor is not AMD, so every other
                    // vendor gets the generic pane.
                    string overclockingPane = "OverclockingControl";

                    if (DeviceModel.OmenPlatform.ChipsetVendor == ChipsetType.AMD)
                    {
                        // On AMD, ProphetAmd always gets OverclockingAMDControl. Because &&
                        // short-circuits, IsAutoOCSupported is not even called for that device.
                        // Another AMD device gets AutoOverclockingControl only when that call
                        // returns true. Example: an AMD device other than ProphetAmd that reports
                        // no auto overclocking support ends on OverclockingAMDControl.
                        overclockingPane = deviceType != DeviceType.ProphetAmd && OmenHsaClient.IsAutoOCSupported() ? "AutoOverclockingControl" : "OverclockingAMDControl";
                    }
                    // Every device reaching this point gets the same OverclockingTab automation id
                    // and caption; only the pane name varies.
                    menuItem = CreateMenuItem("OverclockingTab", Resources.Text_Overclocking, overclockingPane);
                }
                return menuItem;
            }
        }

        public IMenuItem PerseusLightingMenuItem => CreateMenuItem("LightingTab", Resources.Text_Lighting, "PerseusLightingControl");
        public IMenuItem PowerOptionMenuItem => CreateMenuItem("PoweroptionsTab", Resources.Text_PowerOptions, "PowerOptionControl");
        public IMenuItem RathDisplayMenuItem => CreateSecondLevelMenuItem(Resources.Text_Display, "RathDisplayControl");
        public IMenuItem RathPictureMenuItem => CreateSecondLevelMenuItem(Resources.Text_Picture_Mode, "RathPictureControl");
        public IMenuItem ReddOverlayMenuItem => CreateSecondLevelMenuItem(Resources.Text_Overlay, "ReddOverlayControl");
        public IMenuItem ReddPictureMenuItem => CreateSecondLevelMenuItem(Resources.Text_Picture_Mode, "ReddPictureControl");
        public IMenuItem ReddSettingsMenuItem => CreateSecondLevelMenuItem(Resources.Text_Settings, "ReddSettingControl");
        public IMenuItem ResettiOverlayMenuItem => CreateSecondLevelMenuItem(Resources.Text_Overlay, "ResettiOverlayControl");
        public IMenuItem ResettiPictureMenuItem => CreateSecondLevelMenuItem(Resources.Text_Picture_Mode, "ResettiPictureControl");
        public IMenuItem ResettiSettingsMenuItem => CreateSecondLevelMenuItem(Resources.Text_Settings, "ResettiSettingControl");

        public IMenuItem SettingsMenuItem
        {
            get
            {
                var deviceType = DeviceModel.Instance.GetDevice();

                // Only ProphetAmd gets a named pane, DraxSettingV2UI; every other device type
                // passes string.Empty as the pane to CreateMenuItem.
                string settingPane = string.Empty;

                if (deviceType == DeviceType.ProphetAmd)
                {
                    settingPane = "DraxSettingV2UI";
                }
                return CreateMenuItem("Settings", Resources.Text_Settings, settingPane);
            }
        }
        /// <summary>
        /// The pane is the shared home control constant from CommonRegionConsts rather than a pane
        /// name of its own.
        /// </summary>
        public IMenuItem SystemInfoMenuItem => CreateMenuItem("SystemvitalsTab", Resources.Text_System_Info, CommonRegionConsts.HomeControl);

        /// <summary>
        /// This is the only CreateMenuItem call here with a fourth argument, a pack URI to an image
        /// in the shared Core.UI.Common assembly.
        /// </summary>
        public IMenuItem TracerLightingMenuItem => CreateMenuItem("LightingTab", Resources.Text_Lighting, "TracerLightingControl", "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Omen_Tracer.png");

        /// <summary>
        /// The Turbulence entries pass explicit automation ids to the three-argument second-level
        /// form; the Picture Mode id is given with a space.
        /// </summary>
        public IMenuItem TurbulenceLightingMenuItem => CreateSecondLevelMenuItem("LightingTab", Resources.Text_Lighting, "TurbulenceLightingControl");

        public IMenuItem TurbulencePerformanceMenuItem => CreateSecondLevelMenuItem("Performance", Resources.Text_Performance, "TurbulencePerformanceControl");

        public IMenuItem TurbulencePictureMenuItem => CreateSecondLevelMenuItem("Picture Mode", Resources.Text_Picture_Mode, "TurbulencePictureControl");

        public IMenuItem TuringLightingMenuItem => CreateMenuItem("LightingTab", Resources.Text_Geforce_Rtx, "TuringLightingControl");

        public IMenuItem TyphonLightingMenuItem => CreateMenuItem("LightingTab", Resources.Text_Lighting, "TyphonLightingControlV2");
        public IMenuItem UnderVoltageMenuItem => CreateSecondLevelMenuItem("UndervoltingTab", Resources.Text_Undervolting, "AutoUnderVoltageControl");
        /// <summary>
        /// The Winston entries pass GetSecondLevelMenuStyle() as a fourth argument, evaluated on
        /// each read. The Woody2 entries below leave it out.
        /// </summary>
        public IMenuItem WinstonLightingMenuItem => CreateSecondLevelMenuItem("LightingTab", Resources.Text_Lighting, "WinstonLightingControl", GetSecondLevelMenuStyle());

        /// <summary>
        /// The Key Assignments caption here, and the Winston Settings caption, come from the
        /// Core.UI.Common resource set through the global:: qualified name. All other captions in
        /// this file come from this module's own Resources.
        /// </summary>
        public IMenuItem WinstonMacroMenuItem => CreateSecondLevelMenuItem("Key Assignments", global::IXVEVO.Omen.Core.UI.Common.Properties.Resources.Text_KeyAssignments, "WinstonMacroControl", GetSecondLevelMenuStyle());

        public IMenuItem WinstonPowerMenuItem => CreateSecondLevelMenuItem("Power", Resources.Text_Power, "WinstonPowerControl", GetSecondLevelMenuStyle());

        public IMenuItem WinstonSettingMenuItem => CreateSecondLevelMenuItem("Settings", global::IXVEVO.Omen.Core.UI.Common.Properties.Resources.Text_Settings, "WinstonSettingControl", GetSecondLevelMenuStyle());

        public IMenuItem Woody2LightingMenuItem => CreateSecondLevelMenuItem("LightingTab", Resources.Text_Lighting, "Woody2LightingControl");

        public IMenuItem Woody2MacroMenuItem => CreateSecondLevelMenuItem("Key Assignments", global::IXVEVO.Omen.Core.UI.Common.Properties.Resources.Text_KeyAssignments, "Woody2MacroControl");

        /// <summary>
        /// Copies every argument onto a new FirstLevelMenuItem and adds no values of its own. Badge
        /// and home images stay null, and the new, prime and login flags stay false, unless the
        /// caller passes them. Unlike the chevron helpers, the caller chooses the check state,
        /// enabled state, style and top-level command, and no chevron is set.
        /// </summary>
        private FirstLevelMenuItem CreateFirstLevelMenuItem(string automationId, string menuName, string menuImage, string menuImagePressed, string menuData, DelegateCommand<string> menuCommand,
            bool menuChecked, bool menuEnabled, Style menuStyle, DelegateCommand<string[]> topLevelMenuCommand, string badgeImage = null, string homeImage = null, string homeImageHover = null, bool newVisibility = false, bool isPrime = false, bool loginRequired = false)
        {
            return new FirstLevelMenuItem
            {
                MenuAutomationId = automationId,
                BadgeImage = badgeImage,
                MenuName = menuName,
                MenuImage = menuImage,
                MenuImagePressed = menuImagePressed,
                HomeImage = homeImage,
                HomeImageHover = homeImageHover,
                MenuData = menuData,
                MenuChecked = menuChecked,
                MenuEnabled = menuEnabled,
                MenuStyle = menuStyle,
                MenuCommand = menuCommand,
                NewVisibility = newVisibility,
                IsPrime = isPrime,
                TopLevelMenuCommand = topLevelMenuCommand,
                LoginRequired = loginRequired
            };
        }

        /// <summary>
        /// Builds a first-level item with a visible drop-down chevron wired to ChevronClickCommand
        /// and a top-level command of TopMenuCommand. MenuChecked is fixed to false, MenuEnabled to
        /// true and the style to GetMenuStyle(). The sub-menu stays collapsed unless
        /// isSubMenuEnabled says otherwise. The chevron icon comes from FindResource, which throws
        /// if ChevronDownMenuIcon is missing, and the cast throws if that resource is not an
        /// ImageSource.
        /// </summary>
        private FirstLevelMenuItem CreateFirstLevelMenuItemWithDefaultChevron(string automationId,
            string menuName,
            string menuImage,
            string menuImagePressed,
            string homeImage,
            string homeImageHover,
            string menuData,
            DelegateCommand<string> menuCommand,
            string menuGaData = null,
            Visibility isSubMenuEnabled = Visibility.Collapsed,
            string badgeImage = null,
            bool isPrime = false,
            bool loginRequired = false
            )
        {
            return new FirstLevelMenuItem
            {
                MenuAutomationId = automationId,
                MenuName = menuName,
                MenuImage = menuImage,
                MenuImagePressed = menuImagePressed,
                ChevronImage = ((ImageSource)Application.Current.FindResource("ChevronDownMenuIcon")).ToString(),
                ChevronClick = ChevronClickCommand,
                IsChevronEnabled = Visibility.Visible,
                IsSubMenuEnabled = isSubMenuEnabled,
                HomeImage = homeImage,
                HomeImageHover = homeImageHover,
                MenuData = menuData,
                MenuChecked = false,
                MenuEnabled = true,
                MenuStyle = GetMenuStyle(),
                MenuCommand = menuCommand,
                TopLevelMenuCommand = TopMenuCommand,
                MenuGaData = menuGaData,
                BadgeImage = badgeImage,
                IsPrime = isPrime,
                LoginRequired = loginRequired
            };
        }

        private FirstLevelMenuItem CreateFirstLevelMenuItemWithDefaultChevronImage(string automationId,
            string menuName,
            string homeImage,
            string homeImageHover,
            string menuData,
            DelegateCommand<string> menuCommand,
            string menuGaData = null,
            Visibility isSubMenuEnabled = Visibility.Collapsed,
            string badgeImage = null,
            bool isPrime = false,
            bool loginRequired = false)
        {
            // The monitor entries share the display icon pair, inactive for the normal image and
            // active for the pressed one. Both are turned into strings because the menu item
            // stores image paths as strings.
            var menuImage = ((ImageSource)Application.Current.FindResource("DisplayImageInactive")).ToString();
            var menuImagePressed = ((ImageSource)Application.Current.FindResource("DisplayImageActive")).ToString();
            // Forwards the remaining arguments unchanged and in the same order, so a new parameter
            // must be added in matching positions in both helpers.
            return CreateFirstLevelMenuItemWithDefaultChevron(automationId,menuName,menuImage,menuImagePressed,homeImage,homeImageHover,menuData,menuCommand,menuGaData,isSubMenuEnabled,badgeImage,isPrime,loginRequired);
        }

        private string GetDummyName()
        {
            // The Boolean result of TryGetValueFromRoot is not checked. Whenever the value read
            // back is null or empty, whether the key is absent or stored empty, the fixed fallback
            // name is returned.
            OmenCommandCenterSettingsProvider.TryGetValueFromRoot("DummyName", out string dummyName);
            if (string.IsNullOrEmpty(dummyName))
            {
                return "OMEN DUMMY ESSENTIALS";
            }
            return dummyName;
        }

        private Style GetMenuStyle()
        {
            // The Resources indexer returns null for a missing key, and the as cast yields null
            // for a value that is not a Style. So this can return null instead of throwing, unlike
            // the FindResource lookups in this file.
            return Application.Current.Resources["V4TopLevelMenuButtonStyle"] as Style;
        }

        /// <summary>
        /// Get the menu style based on the installer notification 
        /// </summary>
        /// <param name="installStatusNotification">Installer notification flag</param>
        /// <param name="appInstalling">Is app installing status</param>
        /// <returns>the menu style</returns>
        private Style GetMenuStyle(bool installStatusNotification, bool appInstalling)
        {
            string appInstallerMenuStyle = "V4InstallTopLevelMenuButtonStyle";
            string appInstallingMenuStyle = "V4InstallingTopLevelMenuButtonStyle";
            string appInstalledMenuStyle = "V4InstalledTopLevelMenuButtonStyle";

            // installStatusNotification takes precedence, so with both flags true the installed
            // style is returned. Example: (false, true) gives the installing style and (false,
            // false) gives the install style. A missing key gives null, as in the parameterless
            // overload.
            return (installStatusNotification ? Application.Current.Resources[appInstalledMenuStyle] : appInstalling ? Application.Current.Resources[appInstallingMenuStyle] : Application.Current.Resources[appInstallerMenuStyle]) as Style;
        }


        /// <summary>
        /// get Omen laptop image resource based on if MQ, MR or MS
        /// </summary>
        public string PavilionImage
        {
            get
            {
                // The markers are checked in a fixed order, mq, mr, then ms, and the first one
                // found wins. A FeatureByte containing both mr and ms therefore yields the purple
                // image. With none of them, the generic notebook icon is returned.
                // PavilionImageActive and PavilionStyle repeat this order, so a change here should
                // be mirrored there to keep image, active image and style in the same color.
                if (DeviceModel.FeatureByte.Contains("mq"))
                {
                    return ((ImageSource)Application.Current.FindResource("OmenNotebookWhiteImage")).ToString();
                }
                if (DeviceModel.FeatureByte.Contains("mr"))
                {
                    return ((ImageSource)Application.Current.FindResource("OmenNotebookPurpleImage")).ToString();
                }
                if (DeviceModel.FeatureByte.Contains("ms"))
                {
                    return ((ImageSource)Application.Current.FindResource("OmenNotebookGreenImage")).ToString();
                }
                return ((ImageSource)Application.Current.FindResource("OmenNotebookMenuIcon")).ToString();
            }
        }

        /// <summary>
        /// get Omen laptop active image resource based on if MQ, MR or MS
        /// </summary>
        public string PavilionImageActive
        {
            get
            {
                // Uses the same branch order as PavilionImage and returns the active variant of
                // each icon. Missing resource keys throw through FindResource.
                if (DeviceModel.FeatureByte.Contains("mq"))
                {
                    return ((ImageSource)Application.Current.FindResource("OmenNotebookWhiteImageActive")).ToString();
                }
                if (DeviceModel.FeatureByte.Contains("mr"))
                {
                    return ((ImageSource)Application.Current.FindResource("OmenNotebookPurpleImageActive")).ToString();
                }
                if (DeviceModel.FeatureByte.Contains("ms"))
                {
                    return ((ImageSource)Application.Current.FindResource("OmenNotebookGreenImageActive")).ToString();
                }
                return ((ImageSource)Application.Current.FindResource("OmenNotebookActiveMenuIcon")).ToString();
            }
        }

        /// <summary>
        /// Get Omen laptop menu style based on MQ, MR or MS
        /// </summary>
        public Style PavilionStyle
        {
            get
            {
                // Unlike the two image getters, this uses the Resources indexer, so a missing
                // style key yields null rather than an exception. The fallback is a general
                // top-level style with a 17-point font rather than one of the notebook color
                // styles.
                if (DeviceModel.FeatureByte.Contains("mq"))
                {
                    return Application.Current.Resources["PavilionNBTopLevelMenuWhiteButtonStyle"] as Style;
                }
                if (DeviceModel.FeatureByte.Contains("mr"))
                {
                    return Application.Current.Resources["PavilionNBTopLevelMenuPurpleButtonStyle"] as Style;
                }
                if (DeviceModel.FeatureByte.Contains("ms"))
                {
                    return Application.Current.Resources["PavilionNBTopLevelMenuGreenButtonStyle"] as Style;
                }
                return Application.Current.Resources["TopLevelMenuButtonWithFontSize17Style"] as Style;
            }
        }

        /// <summary>
        /// Neither a hover image nor an analytics module name is given, so both stay null on the
        /// item. The Cirrus entry below differs by passing an analytics module constant.
        /// </summary>
        public IMenuItem BlathersMenuItem => CreateFirstLevelMenuItemWithDefaultChevronImage("IXVEVO X 27QC",
            Resources.Text_HP_X_27qc,
            "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Blathers.png",
            null,
            "BlathersPictureControl",
            CommonUIHelpers.Instance.ExpandMenuCommand);

        /// <summary>
        /// The GA constant fills the optional menuGaData slot; the sub-menu visibility, badge,
        /// prime and login arguments keep their defaults.
        /// </summary>
        public IMenuItem CirrusMenuItem => CreateFirstLevelMenuItemWithDefaultChevronImage(
            "IXVEVO X 24C",
            Resources.Text_HP_X_24c,
            "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Cirrus.png",
            null,
            "CirrusDisplayControl",
            CommonUIHelpers.Instance.ExpandMenuCommand,
            GaConstants.AccessoryMonitorCirrusModuleName
            );

        public IMenuItem Daffy2MenuItem
        {
            get
            {
                // The mouse icon pair is looked up on every read. This entry calls
                // CreateFirstLevelMenuItemWithDefaultChevron directly because the display-image
                // helper would substitute the monitor icons.
                var menuImage = ((ImageSource)Application.Current.FindResource("SidebarMouseMenuIcon")).ToString();
                var menuImagePressed = ((ImageSource)Application.Current.FindResource("SidebarMouseActiveMenuIcon")).ToString();
                return CreateFirstLevelMenuItemWithDefaultChevron(
                    "OMEN VECTOR",
                    Resources.Text_Mouse_Daffy2,
                    menuImage,
                    menuImagePressed,
                    "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Daffy.png",
                    null,
                    "Daffy2LightingControl",
                    CommonUIHelpers.Instance.ExpandMenuCommand,
                    GaConstants.AccessoryMouseDaffy2ModuleName
                );
            }
        }

        public IMenuItem DaisyMenuItem
        {
            get
            {
                // Built the same way as Daffy2, with the same mouse icons. Only the automation id,
                // caption, home image, pane and analytics module name differ.
                var menuImage = ((ImageSource)Application.Current.FindResource("SidebarMouseMenuIcon")).ToString();
                var menuImagePressed = ((ImageSource)Application.Current.FindResource("SidebarMouseActiveMenuIcon")).ToString();
                return CreateFirstLevelMenuItemWithDefaultChevron("OMEN REACTOR",
                    Resources.Text_Mouse,
                    menuImage,
                    menuImagePressed,
                    "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Daisy_Mouse.png",
                    null,
                    "AccessoryMouseLightingControl",
                    CommonUIHelpers.Instance.ExpandMenuCommand,
                    GaConstants.AccessoryMouseModuleName
                    );
            }
        }
    }
}
