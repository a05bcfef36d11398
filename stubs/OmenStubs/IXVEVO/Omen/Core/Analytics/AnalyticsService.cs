// Stand-in for the analytics library: events are recorded in AnalyticsLocator.AnalyticsService, nothing is sent.
using System.Collections.Generic;

namespace IXVEVO.Omen.Core.Analytics
{
    /// <summary>
    /// Keeps the events, screen views and exceptions reported, and the modules known and loaded.
    /// </summary>
    public class AnalyticsService : IAnalyticsService
    {
        private readonly Dictionary<string, Dictionary<int, string>> _pendingDimensions = new Dictionary<string, Dictionary<int, string>>();

        public List<AnalyticsEvent> SentEvents { get; } = new List<AnalyticsEvent>();
        public List<KeyValuePair<string, string>> ScreenViews { get; } = new List<KeyValuePair<string, string>>();
        public List<string> Exceptions { get; } = new List<string>();
        public HashSet<string> TotalModules { get; } = new HashSet<string>();
        public HashSet<string> LoadedModules { get; } = new HashSet<string>();
        public string CurrentView { get; set; } = string.Empty;

        public HashSet<string> GetTotalModulesCopy() => new HashSet<string>(TotalModules);

        public HashSet<string> GetLoadedModulesCopy() => new HashSet<string>(LoadedModules);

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

        public void Send(AnalyticsEvent analyticsEvent)
        {
            if (analyticsEvent.TrackId != null && _pendingDimensions.TryGetValue(analyticsEvent.TrackId, out var dimensions))
            {
                foreach (var dimension in dimensions)
                {
                    if (!analyticsEvent.CustomDimensions.ContainsKey(dimension.Key))
                    {
                        analyticsEvent.CustomDimensions[dimension.Key] = dimension.Value;
                    }
                }
                _pendingDimensions.Remove(analyticsEvent.TrackId);
            }
            SentEvents.Add(analyticsEvent);
        }

        public void TrackView(string trackId, string view) => ScreenViews.Add(new KeyValuePair<string, string>(trackId, view));
    }
}
