// Stand-in for the analytics library: events are recorded in AnalyticsLocator.AnalyticsService, nothing is sent.
namespace IXVEVO.Omen.Core.Analytics
{
    public static class AnalyticsLocator
    {
        public static AnalyticsService AnalyticsService { get; set; } = new AnalyticsService();
    }
}
