/*
 * Holds the fixed names that the homepage menu code passes to its analytics calls: screen paths,
 * event categories, event actions, labels and three custom-dimension indexes. Every member is
 * read-only, and each getter-only auto-property is set once by the class's static initializer.
 * AggressiveInlining only asks the JIT to inline the trivial getter. In this document,
 * DownloadPromptViewModel reads DownloadCancelClickedEventAction,
 * DownloadInstallClickedEventAction, DownloadOLSLabel and InstallLightStudio and hands them to
 * MenuAnalytics. Changing one of these strings changes the value those calls receive.
 */
using System.Runtime.CompilerServices;
using IXVEVO.Omen.Core.Analytics.Infrastructure;

namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module
{

    internal static class MenuAnalyticsStatics
    {
        /// <summary>
        /// This is the only const in the class, so its value is compiled into every place that uses
        /// it, and those callers must be rebuilt to see a change. Like InstallLightStudio, it
        /// starts with a slash.
        /// </summary>
        internal const string SHELL_MODULE_NAME_VIEW = "/Shell";

        /// <summary>
        /// Copied from SharedAnalyticsConstants when this class is first initialised, so it follows
        /// that shared value instead of holding a number of its own.
        /// </summary>
        internal static int CustomDimensionModuleName { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } =
            SharedAnalyticsConstants.CustomDimensionNamesModuleName;

        /// <summary>
        /// Fixed here at 5 instead of being read from SharedAnalyticsConstants, so it does not
        /// follow changes made in that shared class.
        /// </summary>
        internal static int ModuleAvailabilityTagCustomDimension { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = 5;

        /// <summary>
        /// Fixed at 6 as a separate literal, so changing the availability index does not move this
        /// one.
        /// </summary>
        internal static int ModuleLoadedTagCustomDimension { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = 6;

        internal static string AutoLaunchEventAction { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "AutoLaunch";

        internal static string DeviceInfoAction { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "DeviceInfo";

        /// <summary>
        /// Holds "Feedback", the same value as the Feedback property further down; they are
        /// separate members, so changing one leaves the other as it is.
        /// </summary>
        internal static string EventCategoryNamesFeedback
        { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "Feedback";

        internal static string EventCategoryNameGallery { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "Gallery";
        internal static string EventCategoryNameMyPage { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "MyPage";
        internal static string EventCategoryNameDeals
        { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "Deals";
        internal static string EventCategoryNameGameStore
        { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "GameStore";
        internal static string EventCategoryNameInstallationError { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "InstallationError";

        internal static string EventCategoryNameLaunch { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "Launch";

        internal static string EventCategoryNameMyGames { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "MyGames";

        /// <summary>
        /// The value is "NAVBar", with casing that differs from the property name; callers receive
        /// the value, not the name.
        /// </summary>
        internal static string EventCategoryNameNav { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "NAVBar";

        /// <summary>
        /// The value is "PerformanceMode", even though the property name says PerformanceControl;
        /// go by the value.
        /// </summary>
        internal static string EventCategoryNamePerformanceControl
        { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "PerformanceMode";

        internal static string EventCategoryNamePerformanceControlDesktop
        { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "PerformanceModeDesktop";

        internal static string HomeMenuClickedEventAction { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "HomeMenuClicked";

        internal static string HomePageEventCategory { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "HomePage";

        /// <summary>
        /// Holds only the word "Clicked", with nothing naming the marketplace item.
        /// </summary>
        internal static string PartialMarketPlaceMenuItemClickedEventAction
        { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "Clicked";
        internal static string Feedback { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "Feedback";

        internal static string Help { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "Help";

        internal static string Privacy { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "Privacy";

        internal static string Support { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "Support";

        internal static string FeedbackClicked
        { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "FeedbackClicked";

        internal static string HelpClicked
        { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "HelpClicked";

        internal static string PrivacyClicked
        { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "PrivacyClicked";

        /// <summary>
        /// ChevronClicked, ChevronCollapsed, ModuleClicked and DownloadClickedEventAction keep
        /// lower-case letters after their first word ("Chevronclicked", "moduleclicked",
        /// "Downloadclicked"). .NET string equality is case-sensitive by default, so keep the
        /// casing exactly as written.
        /// </summary>
        internal static string ChevronClicked
        { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "Chevronclicked";

        internal static string ChevronCollapsed
        { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "Chevroncollapsed";

        internal static string ModuleClicked
        { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "moduleclicked";

        internal static string SupportClicked
        { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "SupportClicked";

        internal static string DealsClicked { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "DealsClicked";

        internal static string GameStoreClicked
        { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "GameStoreClicked";

        /// <summary>
        /// GameStoreLaunch, LaunchEventAction and EventCategoryNameLaunch all hold "Launch". A
        /// receiver cannot tell them apart by value, only by the argument they are passed in.
        /// </summary>
        internal static string GameStoreLaunch
        { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "Launch";

        internal static string MyStuffCardClickedEventAction
        { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "MyStuffCardClicked";

        internal static string MyAppsClicked { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "MyAppsClicked";

        internal static string WeGameClicked { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "WeGameClicked";

        /// <summary>
        /// The value is "MyPageTabClicked", which contains "Tab" even though the property name does
        /// not.
        /// </summary>
        internal static string MyPageClicked
        { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "MyPageTabClicked";

        internal static string InstallationCompletedEventAction { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "InstallationCompleted";
        internal static string InstallButtonClickedEventAction { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "InstallButtonClicked";

        internal static string InstallMenuItemClickedEventAction { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "InstallMenuItemClicked";

        internal static string InstallNavClickedEventAction { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "InstallNavClicked";

        internal static string JoinNowButtonClickedEventAction { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "JoinNowButtonClicked";

        internal static string LaunchEventAction { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "Launch";

        internal static string LaunchModuleEventAction { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "LaunchModule";

        internal static string LearnMoreMenuItemClickedEventAction { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "LearnMoreMenuItemClicked";

        internal static string MyGearAllCardsLoadedEventAction { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "MyGear_AllCardsLoaded";

        internal static string MyGearCardClickedEventAction { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "MyGearCardClicked";

        internal static string MyGearCardLoadedEventAction { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "MyGearCardLoaded";

        internal static string NoneLabel { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "None";

        internal static string PartnerPromoContentLoadedEventAction
        { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "PartnerPromoContentLoaded";

        internal static string RecommendationClickedEventAction { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "RecommendationClicked";

        internal static string RecommendationHoverAction { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "RecommendationHover";

        internal static string RecommendationLoadedAction { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "RecommendationLoaded";

        internal static string ReleaseNotesEventCategory { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "ReleaseNotes";

        internal static string RemoveOfferButtonClickedEventAction { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "RemoveOfferButtonClicked";

        /// <summary>
        /// Read from SharedAnalyticsConstants.StepLabel when the class is initialised, instead of
        /// holding its own literal.
        /// </summary>
        internal static string StepLabelNa { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = SharedAnalyticsConstants.StepLabel;

        internal static string UninstallConfirmationClickedEventAction { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "UninstallConfirmationClicked";

        internal static string DownloadClickedEventAction
        { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "Downloadclicked";

        /// <summary>
        /// DownloadPromptViewModel.InstallCommandExecute passes this as the action for the install
        /// button; its value has no Download prefix.
        /// </summary>
        internal static string DownloadInstallClickedEventAction
        { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "InstallClicked";

        /// <summary>
        /// CloseExecute passes this when the prompt is dismissed without installing.
        /// </summary>
        internal static string DownloadCancelClickedEventAction
        { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "CancelClicked";

        /// <summary>
        /// Copied into the dialog's _currentViewLabel when it opens with the "LIGHT STUDIO" key,
        /// then sent as the label with both button events above.
        /// </summary>
        internal static string DownloadOLSLabel
        { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "LightStudio";

        /// <summary>
        /// Sent as the screen-view label when the dialog opens for the "LIGHT STUDIO" key; unlike
        /// DownloadOLSLabel, it starts with a slash.
        /// </summary>
        internal static string InstallLightStudio
        { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; } = "/InstallLightStudio";
    }
}
