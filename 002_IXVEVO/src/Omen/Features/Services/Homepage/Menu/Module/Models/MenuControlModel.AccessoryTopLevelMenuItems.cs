/*
 * Builds the sidebar's first-level menu items for accessories, monitors and app pages, one
 * getter-only property per item, each returning a new object on every read. Most properties pass a
 * fixed automation id, a localized name, image paths or WPF resource keys, a target control name
 * and a command to the class's CreateFirstLevelMenuItem factories. A few build a
 * FirstLevelMenuItem directly. Items that open a device page use ExpandMenuCommand; page-level
 * items use NavigateToCommand, and some also set an analytics top-level command. Icon lookups go
 * through Application.Current.FindResource, so the properties need a running WPF Application whose
 * dictionaries define those keys; a missing key makes FindResource throw.
 */
using System;
using System.Windows;
using Prism.Commands;
using Prism.Mvvm;
using Newtonsoft.Json;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Properties;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Utils;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.Core.Model;
using IXVEVO.Omen.Core.UI.Common;
using IXVEVO.Omen.Core.Utilities;
using IXVEVO.Omen.Core.Analytics;
using IXVEVO.Omen.Core.UI.Common.Consts.AccessoryGA;

namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Models
{
    public partial class MenuControlModel : BindableBase, IMenuControlModel
    {
        // KIMURA
        public IMenuItem DisplayMenuItem => CreateFirstLevelMenuItemWithDefaultChevronImage("OMEN X 65", Resources.Text_Omen_X_65, "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Kimura.png", null, "KimuraLightingControl", CommonUIHelpers.Instance.ExpandMenuCommand, GaConstants.AccessoryMonitorKimuraDisplayModuleName);
        //DRAKE2
        public IMenuItem Drake2MenuItem
        {
            // Resolved on every read, so the two resource lookups repeat each time the sidebar
            // queries this property.
            get
            {
                // The mouse items Drake2, Jolteon and McCree all use this pair of resource keys,
                // so changing the resources changes all of them.
                var MenuImage = Application.Current.FindResource("SidebarMouseMenuIcon").ToString();
                var MenuImagePressed = Application.Current.FindResource("SidebarMouseActiveMenuIcon").ToString();
                // The null goes where the gallery item passes a hover tile image. The last
                // argument is the analytics module name; it comes from a constant whose name
                // differs from this property's name.
                return CreateFirstLevelMenuItemWithDefaultChevron("OMEN VECTOR ESSENTIAL", Resources.Text_Mouse_Drake2,
                    MenuImage, MenuImagePressed, "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Drake2.png", null, "Drake2LightingControl", CommonUIHelpers.Instance.ExpandMenuCommand, GaConstants.AccessoryMouseDaffy2ModuleName);
            }
        }
        // DUMMY for Module Preview
        public IMenuItem DummyMenuItem
        {
            // The blank lines leave the body as a single factory call.
            get
            {


                // Uses the general factory rather than a chevron helper, so the caller supplies
                // every value: the name from GetDummyName(), two fixed asset paths for inactive
                // and active icons, "DummyControl1" as target, two false flags, the shared style,
                // the analytics command, a badge image and a final tile image.
                return CreateFirstLevelMenuItem("DUMMY", GetDummyName(), "/IXVEVO.Omen.Core.UI.Common;component/Assets/home_inactive.png", "/IXVEVO.Omen.Core.UI.Common;component/Assets/icon_home.png", "DummyControl1", CommonUIHelpers.Instance.ExpandMenuCommand, false, false,
                                               GetMenuStyle(), TopMenuAnalyticsCommand, "/IXVEVO.Omen.Core.UI.Common;component/Assets/feature_badge.png", "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/icon_mygames.png");
            }
        }

        // EWOK MENU ITEM
        public IMenuItem EwokMenuItem => CreateFirstLevelMenuItemWithDefaultChevronImage("OMEN 27 IPS", Resources.Text_Omen_27_IPS, "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Jawa.png", null, "EwokPictureControl", CommonUIHelpers.Instance.ExpandMenuCommand, GaConstants.AccessoryMonitorEwokDisplayModuleName);
        //FIRMWARE UPDATE feature menu 

        public IMenuItem FirmwareUpdateMenuItem =>
        new FirstLevelMenuItem
        {
            MenuAutomationId = "UPDATES",
            CriticalImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/feature_critical.png",
            MenuName = Resources.Text_FirmwareUpdate,
            MenuImage = Application.Current.FindResource("FirmwareUpdateImage").ToString(),
            MenuImagePressed = Application.Current.FindResource("FirmwareUpdateImageActive").ToString(),
            IsChevronEnabled = Visibility.Hidden,
            IsSubMenuEnabled = Visibility.Collapsed,
            MenuData = "FirmwareUpdateControl",
            MenuChecked = false,
            MenuStyle = GetMenuStyle(),
            MenuCommand = CommonUIHelpers.Instance.NavigateToCommand,
            NewVisibility = true,
            IsPrime = true,
            TopLevelMenuCommand = TopMenuCommand,
        };

        // FURYMEMORY
        public IMenuItem FuryMemoryMenuItem => CreateFirstLevelMenuItemWithDefaultChevron("HYPERX FURX", Resources.Text_FuryMemory, "/IXVEVO.Omen.Core.UI.Common;component/Assets/icon_omen_ram.png",
        "/IXVEVO.Omen.Core.UI.Common;component/Assets/icon_omen_ram.png", "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Kingston RAM.png", null, "MemoryLightingControl", CommonUIHelpers.Instance.ExpandMenuCommand);
        //GULLIVER
        public IMenuItem GulliverMenuItem => CreateFirstLevelMenuItemWithDefaultChevronImage(
            "IXVEVO X 34",
            Resources.Text_HP_X_34,
            "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Gulliver.png",
            null,
            "GulliverPictureControl",
            CommonUIHelpers.Instance.ExpandMenuCommand
        );
        //HEADSET FOGHORN
        public IMenuItem HeadsetFoghornMenuItem
        {
            // Builds the icon pair and the item fresh on each read, like the other headset
            // properties.
            get
            {
                // Get the associated menu icon.
                var menuImage = Application.Current.FindResource("HeadsetMenuIcon").ToString();
                // Every headset item reads the same two keys, so all headsets show the same
                // sidebar icon and differ only in name, tile image, target control and analytics
                // module.
                var menuImagePressed = Application.Current.FindResource("HeadsetMenuIconActive").ToString();
                // "AccessoryHeadsetFoghornAudioLabControl" is the control the expand command
                // targets, and the Foghorn module constant tags analytics for this headset.
                return CreateFirstLevelMenuItemWithDefaultChevron("OMEN BLAST HEADSET", Resources.Text_Headset_Foghorn, menuImage, menuImagePressed, "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/img_foghorn_black_headset@3x.png", null, "AccessoryHeadsetFoghornAudioLabControl", CommonUIHelpers.Instance.ExpandMenuCommand, GaConstants.AccessoryHeadsetFoghornModuleName);
            }
        }
        // HEADSET
        public IMenuItem HeadsetMenuItem
        {
            // Same shape as the Foghorn getter; only the name, tile image, target control and
            // analytics constant differ.
            get
            {
                // Get the associated menu icon.
                var MenuImage = Application.Current.FindResource("HeadsetMenuIcon").ToString();
                var MenuImagePressed = Application.Current.FindResource("HeadsetMenuIconActive").ToString();
                // The target is "AccessoryHeadsetAudioLabControl", with no device suffix, unlike
                // the Foghorn, Sombra and Zazu targets.
                return CreateFirstLevelMenuItemWithDefaultChevron("OMEN MINDFRAME", Resources.Text_Headset, MenuImage, MenuImagePressed, "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/OMEN_Headset_MindFrame.png", null, "AccessoryHeadsetAudioLabControl", CommonUIHelpers.Instance.ExpandMenuCommand, GaConstants.AccessoryHeadsetAudioLabModuleName);
            }
        }
        // HEADSET PHARAH
        public IMenuItem HeadsetPharahMenuItem
        {
            get
            {
                // Get the associated menu icon.
                var MenuImage = Application.Current.FindResource("HeadsetMenuIcon").ToString();
                var MenuImagePressed = Application.Current.FindResource("HeadsetMenuIconActive").ToString();
                // The name comes from the Core.UI.Common resources through a fully qualified name.
                // The unqualified Resources here binds to this module's Properties namespace,
                // which does not supply this string.
                return CreateFirstLevelMenuItemWithDefaultChevron("OMEN FREQUENCY WIRELESS", IXVEVO.Omen.Core.UI.Common.Properties.Resources.Text_Headset_Pharah, MenuImage, MenuImagePressed, "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Pharah.png", null, "PharahPowerControl", CommonUIHelpers.Instance.ExpandMenuCommand, GaConstants.AccessoryHeadsetPharahModuleName);
            }
        }
        // HEADSET SOMBRA
        public IMenuItem HeadsetSombraMenuItem
        {
            // Another headset getter that reuses the shared headset icons.
            get
            {
                // Get the associated menu icon.
                var MenuImage = Application.Current.FindResource("HeadsetMenuIcon").ToString();
                var MenuImagePressed = Application.Current.FindResource("HeadsetMenuIconActive").ToString();
                // Target control and analytics constant are the Sombra-specific ones.
                return CreateFirstLevelMenuItemWithDefaultChevron("IXVEVO X1000", Resources.Text_Headset_Sombra , MenuImage, MenuImagePressed, "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/img_sombra_headset@3x.png", null, "AccessoryHeadsetSombraAudioLabControl", CommonUIHelpers.Instance.ExpandMenuCommand, GaConstants.AccessoryHeadsetSombraModuleName);
            }
        }
        // HEADSET ZAZU
        public IMenuItem HeadsetZazuMenuItem
        {
            // Another headset getter that reuses the shared headset icons.
            get
            {
                // Get the associated menu icon.
                var MenuImage = Application.Current.FindResource("HeadsetMenuIcon").ToString();
                var MenuImagePressed = Application.Current.FindResource("HeadsetMenuIconActive").ToString();
                // Points at the Zazu audio control, and the analytics constant carries the
                // AudioLab prefix used by the MindFrame item.
                return CreateFirstLevelMenuItemWithDefaultChevron("MINDFRAME PRIME", Resources.Text_Headset_Zazu, MenuImage, MenuImagePressed, "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Zazu.png", null, "AccessoryHeadsetZazuAudioLabControl", CommonUIHelpers.Instance.ExpandMenuCommand, GaConstants.AccessoryHeadsetAudioLabZazuModuleName);
            }
        }
        // HYPNO
        public IMenuItem HypnoMenuItem => CreateFirstLevelMenuItemWithDefaultChevronImage("OMEN 25I", Resources.Text_Omen_25i, "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Hypno.png", null, "HypnoPictureControl", CommonUIHelpers.Instance.ExpandMenuCommand);
        // PERFORMANCE PAGE
        public IMenuItem PerformancePageMenuItem =>
        new FirstLevelMenuItem
        {
            MenuAutomationId = "PERFORMANCE",
            CriticalImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/feature_critical.png",
            MenuName = Resources.Text_Performance_Title,
            MenuImage = Application.Current.FindResource("MenuIconPerformancePage").ToString(),
            MenuImagePressed = Application.Current.FindResource("MenuIconPerformancePageHover").ToString(),
            IsChevronEnabled = Visibility.Hidden,
            IsSubMenuEnabled = Visibility.Collapsed,
            MenuData = CommonUIConsts.PERFORMANCE_PAGE_CONTROL,
            MenuChecked = false,
            MenuStyle = GetMenuStyle(),
            MenuCommand = CommonUIHelpers.Instance.NavigateToCommand,
            NewVisibility = true,
            IsPrime = true,
            TopLevelMenuCommand = TopMenuAnalyticsCommand,
        };
        // IMAGE GALLERY
        public IMenuItem ImageGalleryMenuItem
        {
            // Besides the common fields, this getter reads stored gallery state, several feature
            // toggles and the user's country, so its result can change between reads.
            get
            {
                // The registry-backed store holds the published-image count and the two dates used
                // to decide whether to show the "new" tag.
                var imageGalleryStore = NewWallpaperUtil.ImageGalleryRegHelper.ImageGalleryStoreAccess;
                // Read once and used both for the tag condition and for the displayed count
                // string, so both use the same value.
                var newOmenPublishedImageCount = imageGalleryStore.NewlyOmenPublishedImageCount;
                // The tag shows only if the date check passes, the count is positive and the
                // nav-bar toggle is on. With &&, a false date check skips the count test and the
                // toggle call.
                var newWallpaperTagConditionResult = NewWallpaperUtil.GetShowNewWallpaperTag(
                    imageGalleryStore.NewlyOmenPublishedCheckDate,
                    imageGalleryStore.NewlyOmenPublishedDate)
                    && newOmenPublishedImageCount > 0
                    && FeatureToggle.Instance.ShouldEnableNewWallpaperTagOnNaviBar();
                // Caps the badge text: 150 gives "99+", 99 gives "99", 7 gives "7". A count of 0
                // gives "0", but the visibility condition above is then false, so it is not shown.
                var count = newOmenPublishedImageCount > 99 ? "99+" : newOmenPublishedImageCount.ToString();
                // Get the associated menu icon.
                var MenuImage = Application.Current.FindResource("ImageGalleryMenuIcon").ToString();
                // The gallery's own resource keys, unlike the shared headset or mouse keys.
                var MenuImagePressed = Application.Current.FindResource("ImageGalleryMenuIconActive").ToString();
                // The tile image and hover tile image also come from resources, in the slots the
                // device items fill with a path and null. Null sits where device items pass an
                // analytics module name. Prime status comes from the injected _featureToggle,
                // while the other checks use FeatureToggle.Instance.
                var item =  CreateFirstLevelMenuItemWithDefaultChevron("GALLERY",
                    Resources.Text_ImageGallery,
                    MenuImage,
                    MenuImagePressed,
                    Application.Current.FindResource("GalleryTileIcon").ToString(),
                    Application.Current.FindResource("GalleryTileIconHover").ToString(),
                    "ImageGalleryControl",
                    CommonUIHelpers.Instance.ExpandMenuCommand,
                    null,Visibility.Collapsed,
                    "/IXVEVO.Omen.Core.UI.Common;component/Assets/feature_badge.png",
                    _featureToggle.ShouldEnablePrime(),
                    false);
                // Set after the factory returns, so it overrides whatever enabled state the
                // factory gave the item.
                item.MenuEnabled = false;
                // The string computed above, for example "99+", is the text the badge binds to.
                item.NewUpdatesCount = count;
                // Visibility is a boolean here, true only when all three tag conditions passed.
                item.NewUpdatesCountVisibility = newWallpaperTagConditionResult;
                // Assigned here because this factory call takes no top-level command argument,
                // unlike the general factory used for Dummy and Overlays.
                item.TopLevelMenuCommand = TopMenuAnalyticsCommand;
                // Waits synchronously for the async country lookup each time the property is read.
                // GetAwaiter().GetResult() rethrows a failure as its original exception rather
                // than an AggregateException, and the getter does not catch it.
                var countryCode = FeatureToggle.Instance.GetCountryCodeAsync().GetAwaiter().GetResult();
                // This starting value is always replaced, because both branches below assign the
                // variable.
                var isUserUploadEnabled = true;
                // Case-insensitive match, so "US" and "us" both take the first branch. A null or
                // empty country code does not match and falls to the worldwide toggle.
                if (string.Equals(countryCode, "us", StringComparison.InvariantCultureIgnoreCase))
                {
                    // In the US, one toggle decides user uploads.
                    isUserUploadEnabled = FeatureToggle.Instance.ShouldEnableGalleryUserUploads();
                }
                else
                {
                    // Every other country code, including a missing one, uses the worldwide
                    // toggle.
                    isUserUploadEnabled = FeatureToggle.Instance.ShouldEnableGalleryWorldWideUserUploads();
                }

                // When uploads are off, MenuData keeps the factory value "ImageGalleryControl".
                if(isUserUploadEnabled)
                {
                    // Routes the expand command to the second gallery control instead of the
                    // default one.
                    item.MenuData = "ImageGalleryControlV2";
                }

                // The returned item carries every override above. Because a new item is built on
                // each read, a cached earlier instance keeps its old count, visibility and target.
                return item;
            }
        }
        // ISABELLE
        public IMenuItem IsabelleMenuItem => CreateFirstLevelMenuItemWithDefaultChevronImage("IXVEVO X 27C", Resources.Text_HP_X_27c, "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Isabelle.png", null, "IsabellePictureControl", CommonUIHelpers.Instance.ExpandMenuCommand);

        // JAWA
        public IMenuItem JawaMenuItem => CreateFirstLevelMenuItemWithDefaultChevronImage("OMEN X 27", Resources.Text_Omen_X_27, "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Jawa.png", null, "JawaPictureControl", CommonUIHelpers.Instance.ExpandMenuCommand,GaConstants.AccessoryMonitorJawaDisplayModuleName);


        //JOLTEON
        public IMenuItem JolteonMenuItem
        {
            // Builds icons and item fresh on each read, in the same pattern as the other mouse
            // items.
            get
            {
                // Shared mouse icon keys, also used by Drake2 and McCree.
                var MenuImage = Application.Current.FindResource("SidebarMouseMenuIcon").ToString();
                // The pressed-state icon is resolved the same way, with a resource key rather than
                // a pack path.
                var MenuImagePressed = Application.Current.FindResource("SidebarMouseActiveMenuIcon").ToString();
                // The name comes from the Core.UI.Common resources, fully qualified as in the
                // Pharah headset item. The target is a power control rather than a lighting
                // control.
                return CreateFirstLevelMenuItemWithDefaultChevron("OMEN VECTOR WIRELESS", IXVEVO.Omen.Core.UI.Common.Properties.Resources.Text_Mouse_Jolteon, MenuImage, MenuImagePressed, "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Jolteon.png", null, "JolteonPowerControl", CommonUIHelpers.Instance.ExpandMenuCommand, GaConstants.AccessoryMouseJolteonModuleName);
            }
        }

        // JYNX
        public IMenuItem JynxMenuItem => CreateFirstLevelMenuItemWithDefaultChevronImage("OMEN 27C", Resources.Text_Omen_27c, "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Jynx.png", null, "JynxPictureControl", CommonUIHelpers.Instance.ExpandMenuCommand);


        // (KKSlider)HPX32
        public IMenuItem KKSliderMenuItem => CreateFirstLevelMenuItemWithDefaultChevronImage("IXVEVO X 32", Resources.Text_HP_X_32, "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/KKSlider.png", null, "KKSliderPictureControl", CommonUIHelpers.Instance.ExpandMenuCommand);

        //McCree
        public IMenuItem McCreeMenuItem
        {
            // Same mouse pattern; resource lookups repeat on every read.
            get
            {
                // Same shared mouse keys as Drake2 and Jolteon, so all three mice show one sidebar
                // icon.
                var MenuImage = Application.Current.FindResource("SidebarMouseMenuIcon").ToString();
                // Pressed-state icon from the same shared mouse key set.
                var MenuImagePressed = Application.Current.FindResource("SidebarMouseActiveMenuIcon").ToString();
                // Targets "McCreePowerControl" and tags analytics with the lighting V2 mouse
                // constant.
                return CreateFirstLevelMenuItemWithDefaultChevron("OMEN PHOTON", Resources.Text_McCreeMouse, MenuImage, MenuImagePressed, "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/McCree_Mouse.png", null, "McCreePowerControl", CommonUIHelpers.Instance.ExpandMenuCommand, GaConstants.AccessoryMouseLightingV2ModuleName);
            }
        }

        // MEW
        public IMenuItem MewMenuItem => CreateFirstLevelMenuItemWithDefaultChevronImage("OMEN 27U", Resources.Text_Omen_27u, "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Mew.png", null, "MewPictureControl", CommonUIHelpers.Instance.ExpandMenuCommand);

        //Raiden
        public IMenuItem RaidenMenuItem => CreateFirstLevelMenuItemWithDefaultChevronImage("OMEN 24", Resources.Text_Omen_24, "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Raiden.png", null, "RaidenPictureControl", CommonUIHelpers.Instance.ExpandMenuCommand);

        //Spyro
        public IMenuItem SpyroMenuItem => CreateFirstLevelMenuItemWithDefaultChevronImage("OMEN 27", Resources.Text_Omen_27, "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Spyro.png", null, "SpyroPictureControl", CommonUIHelpers.Instance.ExpandMenuCommand);

        //PaRappa
        public IMenuItem PaRappaMenuItem => CreateFirstLevelMenuItemWithDefaultChevronImage("OMEN 27Q", Resources.Text_Omen_27q, "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/PaRappa.png", null, "PaRappaPictureControl", CommonUIHelpers.Instance.ExpandMenuCommand);

        //Ratchet
        public IMenuItem RatchetMenuItem => CreateFirstLevelMenuItemWithDefaultChevronImage("OMEN 32Q", Resources.Text_Omen_32q, "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Ratchet.png", null, "RatchetPictureControl", CommonUIHelpers.Instance.ExpandMenuCommand);

        //Clank
        public IMenuItem ClankMenuItem => CreateFirstLevelMenuItemWithDefaultChevronImage("OMEN 32C", Resources.Text_Omen_32c, "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Clank.png", null, "ClankPictureControl", CommonUIHelpers.Instance.ExpandMenuCommand);

        //Drake
        public IMenuItem DrakeMenuItem => CreateFirstLevelMenuItemWithDefaultChevronImage("OMEN 34C", Resources.Text_Omen_34c, "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Drake.png", null, "DrakePictureControl", CommonUIHelpers.Instance.ExpandMenuCommand);

        //Crash
        public IMenuItem CrashMenuItem => CreateFirstLevelMenuItemWithDefaultChevronImage(
            "OMEN 27S",
            Resources.Text_Omen_27s,
            "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Crash.png",
            null,
            "CrashPictureControl",
            CommonUIHelpers.Instance.ExpandMenuCommand
        );

        //Spike
        public IMenuItem SpikeMenuItem => CreateFirstLevelMenuItemWithDefaultChevronImage(
            "OMEN 27QS",
            Resources.Text_Omen_27qs,
            "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Spike.png",
            null,
            "SpikePictureControl",
            CommonUIHelpers.Instance.ExpandMenuCommand
        );

        //Sly
        public IMenuItem SlyMenuItem => CreateFirstLevelMenuItemWithDefaultChevronImage(
            "OMEN 27K",
            Resources.Text_Omen_27k,
            "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Sly.png",
            null,
            "SlyPictureControl",
            CommonUIHelpers.Instance.ExpandMenuCommand
        );

        //MegaDrive
        public IMenuItem MegaDriveMenuItem => CreateFirstLevelMenuItemWithDefaultChevronImage(
            "OMEN TRANSCEND 32",
            Resources.Text_Omen_Transcend_32,
            "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/MegaDrive.png",
            null,
            "MegaDrivePictureControl",
            CommonUIHelpers.Instance.ExpandMenuCommand
        );

        //Sackboy
        public IMenuItem SackboyMenuItem => CreateFirstLevelMenuItemWithDefaultChevronImage(
            "OMEN 27QZ",
            Resources.Text_Omen_27qz,
            "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Sackboy.png",
            null,
            "SackboyPictureControl",
            CommonUIHelpers.Instance.ExpandMenuCommand
        );


        //Mouse Pad
        public IMenuItem MousePadMenuItem
        {
            // Resolved per read, like the other accessory getters.
            get
            {
                // The mouse pad has its own icon keys and does not reuse the mouse icons.
                var MenuImage = Application.Current.FindResource("MousePadImageInactive").ToString();
                // The active key is the pressed image, matching how the other getters pair
                // inactive and active icons.
                var MenuImagePressed = Application.Current.FindResource("MousePadImageActive").ToString();
                // The null again goes in the hover tile slot. The target control and analytics
                // constant both refer to mouse pad lighting.
                return CreateFirstLevelMenuItemWithDefaultChevron("OMEN OUTPOST", Resources.Text_MousePad, MenuImage, MenuImagePressed, "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Outpost_MousePad.png", null, "AccessoryMousePadLightingControl", CommonUIHelpers.Instance.ExpandMenuCommand, GaConstants.AccessoryMousePadLightingModuleName);
            }
        }

        //Daisy Chain
        public IMenuItem DaisyChainMenuItem => CreateFirstLevelMenuItemWithDefaultChevronImage("Daisy Chain", Resources.Text_DaisyChain, "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/DaisyChain.png", null, "DaisyChainFanControl", CommonUIHelpers.Instance.ExpandMenuCommand);

        //MYHOME
        public IMenuItem MyHomeMenuItem => new FirstLevelMenuItem
        {
            MenuAutomationId = "HOME",
            BadgeImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/feature_badge.png",
            MenuName = Resources.Text_Home,
            MenuImage = Application.Current.FindResource("HomeMenuIcon").ToString(),
            MenuImagePressed = Application.Current.FindResource("HomeMenuIconActive").ToString(),
            IsChevronEnabled = Visibility.Hidden,
            IsSubMenuEnabled = Visibility.Hidden,
            MenuData = "LaunchView",
            MenuChecked = false,
            HighlightVisibility = System.Windows.Visibility.Visible,
            MenuStyle = GetMenuStyle(),
            MenuCommand = CommonUIHelpers.Instance.NavigateToCommand,
            NewVisibility = !_menuStore.MyHomeSeen,
            IsPrime = _featureToggle.ShouldEnablePrime(),
            TopLevelMenuCommand = TopMenuAnalyticsCommand,
        };
        //OVERLAYS
        public IMenuItem OverlaysMenuItem => CreateFirstLevelMenuItem("OVERLAYS", "OVERLAYS", Application.Current.FindResource("OverlayMenuIcon").ToString(),
            Application.Current.FindResource("OverlayMenuIconActive").ToString(), "[OVERLAYS]", CommonUIHelpers.Instance.NavigateToCommand,
            false, false, GetMenuStyle(), TopMenuCommand);

        // NOOK
        public IMenuItem NookMenuItem => CreateFirstLevelMenuItemWithDefaultChevronImage("IXVEVO X 27Q", Resources.Text_HP_X_27q, "/IXVEVO.Omen.Core.UI.Common;component/Assets/HomeAssets/Nook.png", null, "NookPictureControl", CommonUIHelpers.Instance.ExpandMenuCommand);
    }
}
