// Stand-in for the analytics library: events are recorded in AnalyticsLocator.AnalyticsService, nothing is sent.
namespace IXVEVO.Omen.Core.Analytics.Infrastructure
{
    public static class SharedAnalyticsConstants
    {
        public const string Comma = ",";
        public const string StepLabel = "NA";
        public const int CustomDimensionNamesModuleName = 2;
    }
}
