// Stand-in for the analytics service.
namespace IXVEVO.Omen.Core.Analytics
{
    public interface IAnalyticsService
    {
        void SetCustomDimension(string trackingId, int index, string value);

        void TrackView(string trackingId, string path);
    }
}
