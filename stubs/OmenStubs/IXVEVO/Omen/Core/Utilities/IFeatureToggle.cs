// Stand-in for the cloud feature toggles: the toggles on are those named in the environment variable IXVEVO_FEATURE_TOGGLES (comma-separated method names, e.g. ShouldEnableMarketPlaceFeature), unless a caller sets one in Toggles; the others are off; the country is the one the operating system reports.
using System.Threading.Tasks;

namespace IXVEVO.Omen.Core.Utilities
{
    public interface IFeatureToggle
    {
        Task<string> GetCountryCodeAsync();
        int GetTestReleaseVersion();
        bool ShouldEnableDealsFeature();
        bool ShouldEnableGalleryUserUploads();
        bool ShouldEnableGalleryWorldWideUserUploads();
        bool ShouldEnableGameLauncher();
        bool ShouldEnableGameStoreFeature();
        bool ShouldEnableGoogleAnalytics();
        bool ShouldEnableMarketPlaceFeature();
        bool ShouldEnableNewWallpaperTagOnNaviBar();
        bool ShouldEnableOmenAIMvp();
        bool ShouldEnablePrime();
        bool ShouldEnableWeGame();
    }
}
