using Prism.Events;
using IXVEVO.Omen.Core.Analytics;

namespace IXVEVO.Omen.Core.UI.Common.Events
{
    /// <summary>
    /// A home page recommendation card was hovered (label, hover time).
    /// </summary>
    public class RecommendationHoverAnalyticsEvent : PubSubEvent<AnalyticsParameters> { }
}
