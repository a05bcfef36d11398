// Stand-in for the analytics library: events are recorded in AnalyticsLocator.AnalyticsService, nothing is sent.
using System.Collections.Generic;

namespace IXVEVO.Omen.Core.Analytics
{
    /// <summary>
    /// One event as it would have been sent.
    /// </summary>
    public class AnalyticsEvent
    {
        public string TrackId { get; set; }
        public string Category { get; set; }
        public string Action { get; set; }
        public string Label { get; set; }
        public long Value { get; set; }
        public bool Forced { get; set; }
        public Dictionary<int, string> CustomDimensions { get; set; } = new Dictionary<int, string>();
    }
}
