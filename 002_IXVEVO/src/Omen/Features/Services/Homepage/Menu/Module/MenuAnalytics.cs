/*
 * Sends homepage, navigation, launch and device-info analytics events. Most methods build an event
 * with GetOrCreateBuilder from a category, an action, a label and sometimes a numeric value,
 * mostly taken from MenuAnalyticsStatics. They then return the SendAsync task for the caller. Some
 * methods instead write custom dimensions against a track id through SetCustomDimension, or report
 * through TrackEvent. The device-info methods gather values from DeviceInfo, SharedAnalyticsUtil
 * and DeviceModel and send them as numbered dimensions on one launch event. The class keeps no
 * mutable state; its only field is a constant fallback string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Enums;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Utils;
using IXVEVO.Omen.Core.Model.Device.Models;
using IXVEVO.Omen.Core.Analytics;
using IXVEVO.Omen.Core.Analytics.Infrastructure;
using static IXVEVO.Omen.Core.UI.Common.Consts.AccessoryGA.GaConstants;
using IXVEVO.Omen.Core.Common.Utilities;
using IXVEVO.Omen.Core.Utilities.Settings;
using IXVEVO.Omen.Features.Services.Gallery.Common.Utility;

namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module
{
    /// <summary>
    /// Static helpers only, inheriting the builder, dimension and exception-tracking methods from
    /// ModuleAnalyticsBase; nothing here needs an instance.
    /// </summary>
    internal class MenuAnalytics : ModuleAnalyticsBase
    {
        /// <summary>
        /// Fallback for the model-platform dimension when the device type cannot be read.
        /// </summary>
        private const string NOT_AVAILABLE = "N/A";

        /// <summary>
        /// Reads a copy of every module name from the analytics service and stores it as one
        /// comma-separated custom dimension under eventId. An empty set yields an empty string.
        /// </summary>
        internal static void TrackAllModules(string eventId)
        {
            var allModules = string.Join(SharedAnalyticsConstants.Comma, GetModulesListAsString(AnalyticsLocator.AnalyticsService.GetTotalModulesCopy()));
            SetCustomDimension(eventId, MenuAnalyticsStatics.ModuleAvailabilityTagCustomDimension, allModules);
        }

        /// <summary>
        /// Same as TrackAllModules but for the copy of loaded modules, written to the module-loaded
        /// dimension so the two lists can be compared under one track id.
        /// </summary>
        internal static void TrackLoadedModules(string trackId)
        {
                var loadedModules = string.Join(SharedAnalyticsConstants.Comma, GetModulesListAsString(AnalyticsLocator.AnalyticsService.GetLoadedModulesCopy()));
                SetCustomDimension(trackId, MenuAnalyticsStatics.ModuleLoadedTagCustomDimension, loadedModules);
        }

        /// <summary>
        /// Auto-launch event whose label is a fixed literal; nothing in this method checks the boot
        /// count, so the caller decides when it applies.
        /// </summary>
        internal static Task ThirdSystemBoot()
        {
            return GetOrCreateBuilder(MenuAnalyticsStatics.EventCategoryNameLaunch, MenuAnalyticsStatics.AutoLaunchEventAction,
                 "3rdSystemBoot")
                            .SendAsync();
        }

        /// <summary>
        /// Auto-launch event with a fixed literal label; the caller decides the timing.
        /// </summary>
        internal static Task TenDaysAfterFirstBoost()
        {
            return GetOrCreateBuilder(MenuAnalyticsStatics.EventCategoryNameLaunch, MenuAnalyticsStatics.AutoLaunchEventAction,
                 "10DaysAfter1stBoot")
                            .SendAsync();
        }

        #region release note related
        /// <summary>
        /// Screen views go through GetAnalyticsViewTask rather than the event builder, with the
        /// module and view names passed straight through.
        /// </summary>
        internal static Task ReleaseNotesScreenViewHit(string module, string currentView)
        {
            return GetAnalyticsViewTask(module, currentView);
        }

        /// <summary>
        /// The action is whatever eventId the caller supplies, so the release-notes category groups
        /// events the caller names.
        /// </summary>
        internal static Task ReleaseNotesGAEvent(string eventId, string label)
        {
            return GetOrCreateBuilder(MenuAnalyticsStatics.ReleaseNotesEventCategory, eventId, label)
                .SendAsync();
        }
        #endregion

        #region homepage ga related

        /// <summary>
        /// The card position becomes the event value, so a card in the third slot is sent with
        /// value 3 if the caller counts from one.
        /// </summary>
        internal static Task TrackRecommendCardLoaded(string cardContentName, long position)
        {

            return GetOrCreateBuilder(MenuAnalyticsStatics.HomePageEventCategory, MenuAnalyticsStatics.RecommendationLoadedAction,
                cardContentName, position)
                .SendAsync();
        }

        /// <summary>
        /// Hover time is sent as the event value, in whatever unit the caller measured.
        /// </summary>
        internal static Task TrackRecommendHoverTime(string cardContentName, long hoverTime)
        {
            return GetOrCreateBuilder(MenuAnalyticsStatics.HomePageEventCategory, MenuAnalyticsStatics.RecommendationHoverAction,
                 cardContentName, hoverTime)
                 .SendAsync();
        }

        internal static Task TrackUninstallConfirmClicked(string moduleName)
        {
            return GetOrCreateBuilder(MenuAnalyticsStatics.HomePageEventCategory, MenuAnalyticsStatics.UninstallConfirmationClickedEventAction,
                moduleName)
                .SendAsync();
        }

        internal static Task TrackRecommendCardClicked(string linkName, long position)
        {
            return GetOrCreateBuilder(MenuAnalyticsStatics.HomePageEventCategory, MenuAnalyticsStatics.RecommendationClickedEventAction,
                 linkName, position)
                 .SendAsync();
        }

        internal static Task TrackJoinNowClicked(string moduleName)
        {
            return GetOrCreateBuilder(MenuAnalyticsStatics.HomePageEventCategory, MenuAnalyticsStatics.JoinNowButtonClickedEventAction,
                moduleName)
                .SendAsync();
        }

        internal static Task TrackRemoveOfferClicked(string moduleName)
        {
            return GetOrCreateBuilder(MenuAnalyticsStatics.HomePageEventCategory, MenuAnalyticsStatics.RemoveOfferButtonClickedEventAction,
                moduleName)
                .SendAsync();
        }

        internal static Task TrackInstallMenuClicked(string moduleName)
        {
            return GetOrCreateBuilder(MenuAnalyticsStatics.HomePageEventCategory, MenuAnalyticsStatics.InstallMenuItemClickedEventAction,
                moduleName)
                .SendAsync();
        }

        /// <summary>
        /// Uses the navigation category rather than the homepage one, like the download-dialog
        /// events below.
        /// </summary>
        internal static Task TrackDownloadClicked(string appName)
        {
            return GetOrCreateBuilder(MenuAnalyticsStatics.EventCategoryNameNav, MenuAnalyticsStatics.DownloadClickedEventAction,
                appName)
                .SendAsync();
        }

        /// <summary>
        /// The dialog button name is used directly as the action and the app name as the label.
        /// </summary>
        internal static Task TrackDownloadDialogButtonClicked(string action, string appName)
        {
            return GetOrCreateBuilder(MenuAnalyticsStatics.EventCategoryNameNav, action, appName)
                .SendAsync();
        }


        /// <summary>
        /// Identical in effect to ReleaseNotesScreenViewHit; only the call site differs.
        /// </summary>
        internal static Task DownloadDialogScreenViewHit(string module, string currentView)
        {
            return GetAnalyticsViewTask(module, currentView);
        }

        internal static Task TrackMyGearCardClicked(string moduleName)
        {
            return GetOrCreateBuilder(MenuAnalyticsStatics.HomePageEventCategory, MenuAnalyticsStatics.MyGearCardClickedEventAction,
                moduleName)
                .SendAsync();
        }

        internal static Task TrackInstallButtonClicked(string moduleName)
        {
            return GetOrCreateBuilder(MenuAnalyticsStatics.HomePageEventCategory, MenuAnalyticsStatics.InstallButtonClickedEventAction,
                moduleName)
                .SendAsync();
        }

        internal static Task TrackInstallNavClicked(string moduleName)
        {
            return GetOrCreateBuilder(MenuAnalyticsStatics.HomePageEventCategory, MenuAnalyticsStatics.InstallNavClickedEventAction,
                moduleName)
                .SendAsync();
        }
        internal static Task TrackLearnMoreClicked(string moduleName)
        {
            return GetOrCreateBuilder(MenuAnalyticsStatics.HomePageEventCategory, MenuAnalyticsStatics.LearnMoreMenuItemClickedEventAction,
                moduleName)
                .SendAsync();
        }

        /// <summary>
        /// No module is involved, so the shared not-available label fills the label slot.
        /// </summary>
        internal static Task TrackHomeMenuClicked()
        {
            return GetOrCreateBuilder(MenuAnalyticsStatics.HomePageEventCategory, MenuAnalyticsStatics.HomeMenuClickedEventAction,
                MenuAnalyticsStatics.StepLabelNa)
                .SendAsync();
        }
        #endregion

        #region nav ga related
        /// <summary>
        /// Reads the stored NewGamesMenuValue setting, using 0 when it is absent, and sends it as
        /// the event value. A stored 2, for example, is sent as value 2 on the My Games launch
        /// event.
        /// </summary>
        internal static Task MyGamesClick()
        {
            int value = 0;
            OmenCommandCenterSettingsProvider.TryGetValueFromSettings("NewGamesMenuValue", out value, 0);
            return GetOrCreateBuilder(MenuAnalyticsStatics.EventCategoryNameMyGames, MenuAnalyticsStatics.LaunchEventAction,
            MenuAnalyticsStatics.StepLabelNa, (long)value)
            .SendAsync();
        }

        internal static Task GalleryClick()
        {
            return GetOrCreateBuilder(MenuAnalyticsStatics.EventCategoryNameGallery, MenuAnalyticsStatics.LaunchEventAction,
            MenuAnalyticsStatics.StepLabelNa)
            .SendAsync();
        }

        internal static Task DealsClick()
        {
            return GetOrCreateBuilder(MenuAnalyticsStatics.EventCategoryNameDeals, MenuAnalyticsStatics.LaunchEventAction,
            MenuAnalyticsStatics.StepLabelNa)
            .SendAsync();
        }

        internal static Task GameStoreClick()
        {
            return GetOrCreateBuilder(MenuAnalyticsStatics.EventCategoryNameGameStore, MenuAnalyticsStatics.GameStoreLaunch,
            MenuAnalyticsStatics.StepLabelNa)
            .SendAsync();
        }

        /// <summary>
        /// The action is built by prefixing the marketplace name to a shared suffix constant, so
        /// each marketplace gets its own action while the label repeats the name.
        /// </summary>
        internal static Task MarketPlaceClick(string currentMarketPlace)
        {
            return GetOrCreateBuilder( MenuAnalyticsStatics.EventCategoryNameNav, currentMarketPlace + MenuAnalyticsStatics.PartialMarketPlaceMenuItemClickedEventAction,
                currentMarketPlace)
                .SendAsync();
        }

        internal static Task TrackInstallationCompleted(string moduleName)
        {
            return GetOrCreateBuilder(MenuAnalyticsStatics.HomePageEventCategory, MenuAnalyticsStatics.InstallationCompletedEventAction,
                moduleName)
                .SendAsync();
        }

        /// <summary>
        /// The error text is the action and the module the label, so errors group by message under
        /// the installation-error category.
        /// </summary>
        internal static Task TrackInstallationError(string moduleName, string error)
        {
            return GetOrCreateBuilder(MenuAnalyticsStatics.EventCategoryNameInstallationError, error, moduleName)
            .SendAsync();
        }

        /// <summary>
        /// Load time is the event value; the card content name tells the promo cards apart.
        /// </summary>
        internal static Task TrackPromoCardLoaded(string cardContentName, long loadTime)
        {
            return GetOrCreateBuilder(MenuAnalyticsStatics.HomePageEventCategory, MenuAnalyticsStatics.PartnerPromoContentLoadedEventAction,
                cardContentName, loadTime)
                .SendAsync();

        }


        /// <summary>
        /// Reports one value for the whole My Gear section, so the label is the not-available
        /// constant.
        /// </summary>
        internal static Task TrackMyGearAllCardsLoaded(long loadTime)
        {
            return GetOrCreateBuilder(MenuAnalyticsStatics.HomePageEventCategory, MenuAnalyticsStatics.MyGearAllCardsLoadedEventAction,
                MenuAnalyticsStatics.StepLabelNa,
                loadTime)
                .SendAsync();
        }

        internal static Task TrackMyGearCardLoaded(string cardContentName, long loadTime)
        {
            return GetOrCreateBuilder(MenuAnalyticsStatics.HomePageEventCategory, MenuAnalyticsStatics.MyGearCardLoadedEventAction,
                cardContentName,
                loadTime)
                .SendAsync();

        }

        /// <summary>
        /// Reports through TrackEvent with the external app's analytics name as the first argument
        /// and the imported optional-app-launch action. The success flag is turned into a label by
        /// SucessOrFailureString, and the value is always 0.
        /// </summary>
        internal static void TrackLaunchExternalAppEvent(string analyticsName, bool result)
        {
            TrackEvent(analyticsName, OptionalAppLaunchModuleAction, SucessOrFailureString(result), 0);
        }

        /// <summary>
        /// Sends the same device-info launch event as TrackOnBasicDimensionsEvent but with only the
        /// platform-name dimension. It uses ForceSendAsync, like that method, where most others
        /// here use SendAsync.
        /// </summary>
        internal static Task TrackPrivacyConfigurationChangeEvent(string cd14)
        {
            return GetOrCreateBuilder(MenuAnalyticsStatics.EventCategoryNameLaunch, MenuAnalyticsStatics.DeviceInfoAction, MenuAnalyticsStatics.NoneLabel)
                        .SetCustomDimension((int)DeviceInfoCustomDimensionNames.PlatformName, cd14)
                        .ForceSendAsync();
        }


        /// <summary>
        /// Collects every dimension value first and then sends a single device-info event with
        /// ForceSendAsync. The IP-based country lookup is the only asynchronous step and is awaited
        /// before the builder is created. If any lookup throws, no event is sent.
        /// </summary>
        internal static async Task TrackOnBasicDimensionsEvent()
        {
            var systemSKUNumber = DeviceInfo.GetSKU();
            // The localization code is read and its result discarded.
            _ = DeviceInfo.GetLocalizationCode();
            var cd14 = SharedAnalyticsUtil.GetPlatformName();
            // Falls back to "N/A" rather than throwing when the device type is unavailable.
            var cd46 = GetCD46();
            var cd17 = await SharedAnalyticsUtil.GetCountryNameFromIPAsync();
            var cd18 = SharedAnalyticsUtil.GetCountryNameFromOS();
            var cd11 = SharedAnalyticsUtil.GetHardwareType();
            var cd13 = SharedAnalyticsUtil.GetPlatformNumber();

            await GetOrCreateBuilder(MenuAnalyticsStatics.EventCategoryNameLaunch, MenuAnalyticsStatics.DeviceInfoAction, MenuAnalyticsStatics.NoneLabel)
                .SetCustomDimension((int)DeviceInfoCustomDimensionNames.PlatformName, cd14)
                .SetCustomDimension((int)DeviceInfoCustomDimensionNames.ModelPlatform, cd46)
                .SetCustomDimension((int)DeviceInfoCustomDimensionNames.SKU, systemSKUNumber)
                .SetCustomDimension((int)DeviceInfoCustomDimensionNames.IPCountry, cd17)
                .SetCustomDimension((int)DeviceInfoCustomDimensionNames.OSCountry, cd18)
                .SetCustomDimension((int)DeviceInfoCustomDimensionNames.HardwareType, cd11)
                .SetCustomDimension((int)DeviceInfoCustomDimensionNames.PlatformNumber, cd13)
                .ForceSendAsync();
        }

        /// <summary>
        /// Fires the device-info event category, action and label through TrackEvent under the
        /// given track id, carrying the caller's value instead of custom dimensions.
        /// </summary>
        internal static void TrackOnGaLaunchEvent(string trackId, long value)
        {
            TrackEvent(trackId, MenuAnalyticsStatics.EventCategoryNameLaunch, MenuAnalyticsStatics.DeviceInfoAction, MenuAnalyticsStatics.NoneLabel, value);
        }
        #endregion

        #region homepage new design ga
        internal static Task TrackMyStuffCardClicked(string moduleName)
        {
            return GetOrCreateBuilder(MenuAnalyticsStatics.HomePageEventCategory, MenuAnalyticsStatics.MyStuffCardClickedEventAction,
                moduleName)
                .SendAsync();
        }
        #endregion
        /// <summary>
        /// Returns a comma separated string of modules list.
        /// </summary>
        /// <param name="moduleList">a HashSet</param>
        private static string GetModulesListAsString(HashSet<string> moduleList)
        {
            return string.Join(SharedAnalyticsConstants.Comma, moduleList.Select(module => module));
        }

        /// <summary>
        /// Track debug string via analytics.
        /// </summary>
        /// <param name="debugString">a string to describe the analytics</param>
        public static void DebugGA(string debugString, bool fatal = false)
        {
            // The "debug : " prefix keeps these reports separate from real exceptions in the same
            // exception stream; fatal is passed through unchanged.
            ModuleAnalyticsBase.TrackException("debug : " + debugString, fatal);
        }


        /// <summary>
        /// Turns the device type into text, logging any exception through OMENEventSource and
        /// returning "N/A" instead of letting it escape to callers such as
        /// TrackOnBasicDimensionsEvent.
        /// </summary>
        public static string GetCD46()
        {
            string deviceType = NOT_AVAILABLE;
            try
            {
                deviceType = DeviceModel.DeviceType.ToString();

            }
            catch (Exception e)
            {
                OMENEventSource.Log.Error($"CD46 Exception: {e}");
            }
            return deviceType;
        }

        /// <summary>
        /// Writes up to two custom dimensions against trackId: 90 for the caller's accessory text
        /// and 95 for the attached third-party devices. Each is written only when it has content.
        /// </summary>
        public static void SendDeviceInfoGaEvent(string trackId, string attachedAccessoriesInfo)
        {
            if (!string.IsNullOrEmpty(attachedAccessoriesInfo))
            {
                // Skipped for null or empty input, so an empty string is never written into
                // dimension 90.
                SetCustomDimension(trackId, 90, attachedAccessoriesInfo);
            }

            if (DeviceModel.AttachedThirdPartyDevices.Count > 0)
            {
                // Device names are joined with a comma and a space; two devices A and B become "A,
                // B".
                SetCustomDimension(trackId, 95, string.Join(", ", DeviceModel.AttachedThirdPartyDevices));
            }
        }

        /// <summary>
        /// The label is the analytics service's current view at the moment of the click.
        /// </summary>
        internal static Task PrivacyClick(string moduleName = "/Shell")
        {
            return GetOrCreateBuilder(MenuAnalyticsStatics.Privacy, MenuAnalyticsStatics.PrivacyClicked, AnalyticsLocator.AnalyticsService.CurrentView).SendAsync();
        }

        internal static Task HelpClick()
        {
            return GetOrCreateBuilder(MenuAnalyticsStatics.Help, MenuAnalyticsStatics.HelpClicked, AnalyticsLocator.AnalyticsService.CurrentView).SendAsync();
        }

        internal static Task HelpNResourceClick()
        {
            // Unlike Privacy, Help and Feedback, the label is the literal "NA" rather than the
            // current view.
            return GetOrCreateBuilder(MenuAnalyticsStatics.Support, MenuAnalyticsStatics.LaunchEventAction, "NA").SendAsync();
        }

        internal static Task FeedbackClick()
        {
            return GetOrCreateBuilder(MenuAnalyticsStatics.Feedback, MenuAnalyticsStatics.FeedbackClicked, AnalyticsLocator.AnalyticsService.CurrentView).SendAsync();
        }

        /// <summary>
        /// Maps a view or control name to a category and subtab action, then sends a tab-click
        /// event. The task returned by TabClick is not awaited, so this method returns before the
        /// send finishes.
        /// </summary>
        internal static void SendTabClickEvent(string data)
        {
            string category = string.Empty;
            string subtab = string.Empty;
            // The cases compare exact text, so a different spelling or casing of a name matches no
            // case.
            switch (data)
            {
                case "AwarenessControl":
                    category = Games.Common.Utils.GamesCommonLibStatics.MyGames;
                    subtab = Games.Common.Utils.GameLauncherStatics.SelectViewLauncherTab;
                    break;
                case "GameLauncherControl":
                    category = Games.Common.Utils.GamesCommonLibStatics.MyGames;
                    subtab = Games.Common.Utils.GameLauncherStatics.SelectViewGameTimeTab;
                    break;
                case "ImageUploadControl":
                    // Enum members are turned into their names with ToString, so the category and
                    // action are the member names themselves.
                    category = AnalyticsEventCategoryNames.ImageUploadHandler.ToString();
                    subtab = AnalyticsEventActionNames.ImageUploadHandler.ToString();
                    break;
                case "ImageGalleryControlV2":
                    category = AnalyticsEventCategoryNames.ImageUploadHandler.ToString();
                    subtab = AnalyticsEventActionNames.MyUploadsLoaded.ToString();
                    break;
                case "GameStoreControl":
                    category = MenuAnalyticsStatics.EventCategoryNameGameStore;
                    subtab = MenuAnalyticsStatics.MyAppsClicked;
                    break;
                case "WeGameView":
                    category = MenuAnalyticsStatics.EventCategoryNameGameStore;
                    subtab = MenuAnalyticsStatics.WeGameClicked;
                    break;
                case "MyPageView":
                    category = MenuAnalyticsStatics.EventCategoryNameGallery;
                    subtab = MenuAnalyticsStatics.MyPageClicked;
                    break;
            }

            // An unmatched name leaves both values empty, and then no event is sent.
            if (!string.IsNullOrEmpty(category) && !string.IsNullOrEmpty(subtab))
            {
                TabClick(category, subtab);
            }
        }

        /// <summary>
        /// Every tab click shares the same step label constant; only the category and action tell
        /// the tabs apart.
        /// </summary>
        private static Task TabClick(string module, string subtabName)
        {
            return GetOrCreateBuilder(module, subtabName, SharedAnalyticsConstants.StepLabel)
                .SendAsync();
        }
    }
}
