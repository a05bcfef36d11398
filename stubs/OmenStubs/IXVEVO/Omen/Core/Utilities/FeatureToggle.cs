// Stand-in for the cloud feature toggles: the toggles on are those named in the environment variable IXVEVO_FEATURE_TOGGLES (comma-separated method names, e.g. ShouldEnableMarketPlaceFeature), unless a caller sets one in Toggles; the others are off; the country is the one the operating system reports.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace IXVEVO.Omen.Core.Utilities
{
    public class FeatureToggle : IFeatureToggle
    {
        private const string TogglesVariable = "IXVEVO_FEATURE_TOGGLES";

        public static FeatureToggle Instance { get; } = new FeatureToggle();

        /// <summary>Toggles by method name (e.g. "ShouldEnablePrime"); a missing name is on when IXVEVO_FEATURE_TOGGLES names it.</summary>
        public Dictionary<string, bool> Toggles { get; } = new Dictionary<string, bool>();

        public int TestReleaseVersion { get; set; }

        public Task<string> GetCountryCodeAsync() => Task.FromResult(RegionInfo.CurrentRegion.TwoLetterISORegionName);

        public int GetTestReleaseVersion() => TestReleaseVersion;

        private bool Get([CallerMemberName] string name = null) => Toggles.TryGetValue(name, out var on) ? on :
            Array.IndexOf((Environment.GetEnvironmentVariable(TogglesVariable) ?? string.Empty).Split(',', StringSplitOptions.TrimEntries), name) >= 0;

        public bool ShouldEnableDealsFeature() => Get();
        public bool ShouldEnableGalleryUserUploads() => Get();
        public bool ShouldEnableGalleryWorldWideUserUploads() => Get();
        public bool ShouldEnableGameLauncher() => Get();
        public bool ShouldEnableGameStoreFeature() => Get();
        public bool ShouldEnableGoogleAnalytics() => Get();
        public bool ShouldEnableMarketPlaceFeature() => Get();
        public bool ShouldEnableNewWallpaperTagOnNaviBar() => Get();
        public bool ShouldEnableOmenAIMvp() => Get();
        public bool ShouldEnablePrime() => Get();
        public bool ShouldEnableWeGame() => Get();
    }
}
