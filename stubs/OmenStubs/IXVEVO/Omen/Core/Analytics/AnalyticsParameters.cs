// Stand-in for the analytics library: events are recorded in AnalyticsLocator.AnalyticsService, nothing is sent.
namespace IXVEVO.Omen.Core.Analytics
{
    /// <summary>
    /// What a home page card reports: its label and a number (position or time).
    /// </summary>
    public class AnalyticsParameters
    {
        public string label { get; set; }
        public long value { get; set; }
    }
}
