/*
 * Pins three things: how CurrentControl maps FeatureServices values to view names, how it maps
 * control names to analytics paths, and which feature views the Dictionaries table holds. Service
 * rows are checked against their feature's name rather than against literal strings, so a renamed
 * view has to change in only one row. The class is in the "Menu statics" collection, which xUnit
 * runs serially with the other classes in it. The Gallery and Performance cases write process-wide
 * state, FeatureToggle.Instance.Toggles and DeviceModel.IsDesktop, and restore it in finally
 * blocks.
 */
using System;
using IXVEVO.Omen.Core.Model.Device.Models;
using IXVEVO.Omen.Core.Utilities;
using IXVEVO.Omen.Core.Utilities.Enums;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Models;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Utils;
using Xunit;

namespace IXVEVO.Tests.Menu
{
    /// <summary>
    /// The view name CurrentControl gives each feature, and the table of feature views built from
    /// those names.
    /// </summary>
    [Collection("Menu statics")]
    public class CurrentControlTests
    {
        /// <summary>
        /// MyStuff maps to an empty string; it is the row for a feature with no view name in this
        /// mapping.
        /// </summary>
        [Theory]
        [InlineData(FeatureServices.DummyControl1, "DummyControl1")]
        [InlineData(FeatureServices.GameLauncher, "GameLauncherControl")]
        [InlineData(FeatureServices.LightSync, "LightSyncControl")]
        [InlineData(FeatureServices.SystemOptimizer, "OptimizerLauncherControl")]
        [InlineData(FeatureServices.WeGame, "WeGameView")]
        [InlineData(FeatureServices.Deals, "DealsView")]
        [InlineData(FeatureServices.GameStore, "GameStoreControl")]
        [InlineData(FeatureServices.VirtualCamera, "VirtualCameraControl")]
        [InlineData(FeatureServices.MarketPlace, "MarketPlaceView")]
        [InlineData(FeatureServices.MyStuff, "")]
        public void FeatureGivesItsViewName(FeatureServices feature, string name)
        {
            Assert.Equal(name, CurrentControl.GetName(feature));
        }

        /// <summary>
        /// Each service resolves to the same name as its feature. For example,
        /// LightingFeatureService gives whatever LightSync gives, which the first theory fixes as
        /// "LightSyncControl".
        /// </summary>
        [Theory]
        [InlineData(FeatureServices.DealsService, FeatureServices.Deals)]
        [InlineData(FeatureServices.WeGameService, FeatureServices.WeGame)]
        [InlineData(FeatureServices.GameStoreService, FeatureServices.GameStore)]
        [InlineData(FeatureServices.AwarenessFeatureService, FeatureServices.GameLauncher)]
        [InlineData(FeatureServices.MyPageFeatureService, FeatureServices.Gallery)]
        [InlineData(FeatureServices.BoosterFeatureService, FeatureServices.SystemOptimizer)]
        [InlineData(FeatureServices.LightingFeatureService, FeatureServices.LightSync)]
        [InlineData(FeatureServices.BroadcastFeatureService, FeatureServices.VirtualCamera)]
        [InlineData(FeatureServices.MarketPlaceService, FeatureServices.MarketPlace)]
        public void ServiceGivesTheViewOfItsFeature(FeatureServices service, FeatureServices feature)
        {
            Assert.Equal(CurrentControl.GetName(feature), CurrentControl.GetName(service));
        }

        /// <summary>
        /// Both upload toggles are set to the same value, so only the all-off and all-on cases are
        /// pinned here.
        /// </summary>
        [Theory]
        [InlineData(false, "ImageGalleryControl")]
        [InlineData(true, "ImageGalleryControlV2")]
        public void GalleryViewFollowsTheUploadToggle(bool uploads, string name)
        {
            FeatureToggle.Instance.Toggles["ShouldEnableGalleryUserUploads"] = uploads;
            FeatureToggle.Instance.Toggles["ShouldEnableGalleryWorldWideUserUploads"] = uploads;
            try
            {
                Assert.Equal(name, CurrentControl.GetName(FeatureServices.Gallery));
            }
            finally
            {
                // Clear empties the whole toggle table, not just the two entries set above, so
                // later tests start with no toggles at all.
                FeatureToggle.Instance.Toggles.Clear();
            }
        }

        [Fact]
        public void FeatureViewTableHoldsEveryServiceView()
        {
            // The keys are view names; each entry also carries a Value flag.
            var table = Dictionaries.DefaultInitializedFeatureServiceModules;

            Assert.All(new[] { "DealsView", "WeGameView", "GameStoreControl", "GameLauncherControl", "OptimizerLauncherControl", "LightSyncControl", "VirtualCameraControl", "MarketPlaceView" },
                view => Assert.True(table.ContainsKey(view), view));
            // Only the LightSyncControl entry's flag is pinned, and it must be true.
            Assert.True(table["LightSyncControl"].Value);
        }

        [Theory]
        [InlineData(false, "PerformanceControl")]
        [InlineData(true, "PerformanceControl_Desktop")]
        public void PerformanceViewsShareOneAnalyticsPathPerDeviceKind(bool desktop, string path)
        {
            // IsDesktop is static, so the finally block resets it to false, leaving the laptop
            // case in place for later tests.
            DeviceModel.IsDesktop = desktop;
            try
            {
                // The Unleashed performance control shares the analytics path of the plain
                // performance view for the current device kind: "PerformanceControl" on a laptop,
                // "PerformanceControl_Desktop" on a desktop.
                Assert.Equal(path, CurrentControl.GetFeatureServiceAnalyticByControlName("PerformanceControlV2Unleashed"));
            }
            finally
            {
                DeviceModel.IsDesktop = false;
            }
        }

        /// <summary>
        /// LightSyncControl gives an empty path. The same control name sends no tab-click event in
        /// MenuAnalyticsTests.
        /// </summary>
        [Theory]
        [InlineData("ImageGalleryControlV2", "/Gallery")]
        [InlineData("LightSyncControl", "")]
        public void ControlNameGivesItsAnalyticsPath(string control, string path)
        {
            Assert.Equal(path, CurrentControl.GetFeatureServiceAnalyticByControlName(control));
        }
    }
}
