/*
 * Checks the category, action, label, value and custom dimensions that MenuAnalytics hands to the
 * analytics service for each menu action. xUnit creates a new instance for every test, so the
 * constructor installs a fresh AnalyticsService in the static AnalyticsLocator each time, and
 * SentEvents holds only the current test's events. The "Menu statics" collection keeps this static
 * write from overlapping the other classes that touch menu statics.
 */
using System.Linq;
using System.Threading.Tasks;
using IXVEVO.Omen.Core.Analytics;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module;
using Xunit;

namespace IXVEVO.Tests.Menu
{
    /// <summary>
    /// What the menu's analytics send through the analytics service for a click, a launch and an
    /// install result.
    /// </summary>
    [Collection("Menu statics")]
    public class MenuAnalyticsTests
    {
        private readonly AnalyticsService _service = new AnalyticsService();

        public MenuAnalyticsTests()
        {
            AnalyticsLocator.AnalyticsService = _service;
        }

        /// <summary>
        /// Sent asserts that exactly one event was recorded, so every test that reads it also fails
        /// if a call sends no event or several.
        /// </summary>
        private AnalyticsEvent Sent => Assert.Single(_service.SentEvents);

        [Fact]
        public void GalleryClickSendsTheGalleryLaunchEvent()
        {
            MenuAnalytics.GalleryClick();

            Assert.Equal(("Gallery", "Launch", "NA"), (Sent.Category, Sent.Action, Sent.Label));
        }

        [Fact]
        public void MarketPlaceClickNamesTheMarketPlaceInActionAndLabel()
        {
            MenuAnalytics.MarketPlaceClick("Shop");

            // The action is the market-place name followed by a fixed suffix: "Shop" followed by
            // PartialMarketPlaceMenuItemClickedEventAction.
            Assert.Equal("Shop" + MenuAnalyticsStatics.PartialMarketPlaceMenuItemClickedEventAction, Sent.Action);
            Assert.Equal("Shop", Sent.Label);
        }

        [Theory]
        [InlineData(true, "Success")]
        [InlineData(false, "Failure")]
        public void LaunchOfAnExternalAppReportsItsResult(bool result, string label)
        {
            MenuAnalytics.TrackLaunchExternalAppEvent("LIGHT STUDIO", result);

            // The launch result goes into the label as Success or Failure, and the value stays 0
            // in both cases.
            Assert.Equal(("LIGHT STUDIO", label, 0L), (Sent.Category, Sent.Label, Sent.Value));
        }

        [Fact]
        public void CompletedInstallIsAHomePageEventLabelledWithTheModule()
        {
            MenuAnalytics.TrackInstallationCompleted("OMENLightStudio");

            Assert.Equal(("HomePage", "InstallationCompleted", "OMENLightStudio"), (Sent.Category, Sent.Action, Sent.Label));
        }

        [Fact]
        public void FailedInstallPutsTheErrorInTheActionAndTheModuleInTheLabel()
        {
            MenuAnalytics.TrackInstallationError("OMENLightStudio", "0x80070005");

            // Unlike a completed install, the category is InstallationError, and the error code
            // takes the action slot.
            Assert.Equal(("InstallationError", "0x80070005", "OMENLightStudio"), (Sent.Category, Sent.Action, Sent.Label));
        }

        [Theory]
        [InlineData("GameStoreControl", "GameStore", "MyAppsClicked")]
        [InlineData("MyPageView", "Gallery", "MyPageTabClicked")]
        public void TabClickIsSentUnderTheTabsCategory(string tab, string category, string action)
        {
            MenuAnalytics.SendTabClickEvent(tab);

            Assert.Equal((category, action), (Sent.Category, Sent.Action));
        }

        [Fact]
        public void TabWithoutAnalyticsNameSendsNothing()
        {
            // LightSyncControl has no analytics name, so no event is recorded at all.
            MenuAnalytics.SendTabClickEvent("LightSyncControl");

            Assert.Empty(_service.SentEvents);
        }

        [Fact]
        public void ModuleListsGoIntoTheirCustomDimensionsOfTheTrackedEvent()
        {
            // Both module lists are read from the service itself, so filling them here feeds the
            // tracked event.
            _service.TotalModules.Add("Menu");
            _service.LoadedModules.Add("Menu");

            MenuAnalytics.TrackAllModules("track");
            MenuAnalytics.TrackLoadedModules("track");
            // Because Sent requires a single event, the three calls together must send exactly one
            // event, and that event carries both module lists.
            MenuAnalytics.TrackOnGaLaunchEvent("track", 3);

            Assert.Equal("Menu", Sent.CustomDimensions[MenuAnalyticsStatics.ModuleAvailabilityTagCustomDimension]);
            Assert.Equal("Menu", Sent.CustomDimensions[MenuAnalyticsStatics.ModuleLoadedTagCustomDimension]);
        }

        [Fact]
        public void HelperEntriesAreLabelledWithTheViewTheyWereOpenedFrom()
        {
            // Privacy, Help and Feedback take the current view as their label. The
            // help-and-resources entry sends category Support labelled NA, whatever the current
            // view.
            _service.CurrentView = "LaunchView";

            MenuAnalytics.PrivacyClick();
            MenuAnalytics.HelpClick();
            MenuAnalytics.FeedbackClick();
            MenuAnalytics.HelpNResourceClick();

            Assert.Equal(
                new[] { ("Privacy", "LaunchView"), ("Help", "LaunchView"), ("Feedback", "LaunchView"), ("Support", "NA") },
                _service.SentEvents.Select(e => (e.Category, e.Label)));
        }

        [Fact]
        public async Task BasicDimensionsNameThePlatformAndMarkMissingSettingsUnknown()
        {
            await MenuAnalytics.TrackOnBasicDimensionsEvent();

            // Custom dimension 14 holds the platform name, the same name GetPlatformName gives an
            // Omen device in SharedAnalyticsUtilTests. Dimensions 11 and 13 read Unknown.
            Assert.Equal("IXVEVO OMEN", Sent.CustomDimensions[14]);
            Assert.Equal(("Unknown", "Unknown"), (Sent.CustomDimensions[11], Sent.CustomDimensions[13]));
        }
    }
}
