using Prism.Events;
using IXVEVO.Omen.Core.Analytics;

namespace IXVEVO.Omen.Core.UI.Common.Events
{
    /// <summary>
    /// A home page recommendation card was loaded (label, position).
    /// </summary>
    public class RecommendationLoadedAnalyticsEvent : PubSubEvent<AnalyticsParameters> { }
}
