// Stand-in for the cloud feature toggles: every toggle is off unless a caller sets it in Toggles; the country is the one the operating system reports.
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
