// Stand-in for the analytics locator: its service records what it is given and sends nothing.
using System.Collections.Generic;

namespace IXVEVO.Omen.Core.Analytics
{
    public static class AnalyticsLocator
    {
        public static IAnalyticsService AnalyticsService { get; set; } = new RecordingAnalyticsService();

        /// <summary>Records what it is given and sends nothing.</summary>
        public class RecordingAnalyticsService : IAnalyticsService
        {
            public List<string> Records { get; } = new List<string>();

            public void SetCustomDimension(string trackingId, int index, string value) => Records.Add($"dimension {trackingId} {index} {value}");

            public void TrackView(string trackingId, string path) => Records.Add($"view {trackingId} {path}");
        }
    }
}
