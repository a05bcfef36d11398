// Stand-in for the cloud feature toggles: every toggle is off unless a caller sets it in Toggles; the country is the one the operating system reports.
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace IXVEVO.Omen.Core.Utilities
{
    public class FeatureToggle : IFeatureToggle
    {
        public static FeatureToggle Instance { get; } = new FeatureToggle();

        /// <summary>Toggles by method name (e.g. "ShouldEnablePrime"); a missing name is off.</summary>
        public Dictionary<string, bool> Toggles { get; } = new Dictionary<string, bool>();

        public int TestReleaseVersion { get; set; }

        public Task<string> GetCountryCodeAsync() => Task.FromResult(RegionInfo.CurrentRegion.TwoLetterISORegionName);

        public int GetTestReleaseVersion() => TestReleaseVersion;

        private bool Get([CallerMemberName] string name = null) => Toggles.TryGetValue(name, out var on) && on;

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
