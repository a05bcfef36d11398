// Stand-in for the analytics library: events are recorded in AnalyticsLocator.AnalyticsService, nothing is sent.
using System.Collections.Generic;

namespace IXVEVO.Omen.Core.Analytics
{
    /// <summary>
    /// Keeps the screen views reported and the custom dimensions set for them.
    /// </summary>
    public class AnalyticsService : IAnalyticsService
    {
        private readonly Dictionary<string, Dictionary<int, string>> _pendingDimensions = new Dictionary<string, Dictionary<int, string>>();

        public List<KeyValuePair<string, string>> ScreenViews { get; } = new List<KeyValuePair<string, string>>();

        /// <summary>Keeps a custom dimension for the event sent later under the same track id.</summary>
        public void SetCustomDimension(string trackId, int index, string value)
        {
            if (!_pendingDimensions.TryGetValue(trackId ?? string.Empty, out var dimensions))
            {
                dimensions = new Dictionary<int, string>();
                _pendingDimensions[trackId ?? string.Empty] = dimensions;
            }
            dimensions[index] = value;
        }

        public void TrackView(string trackId, string view) => ScreenViews.Add(new KeyValuePair<string, string>(trackId, view));
    }
}
