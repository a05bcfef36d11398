// Stand-in for the overlays feature's launch event.
using Prism.Events;

namespace IXVEVO.Omen.Core.Common.Events.FeatureEvents
{
    /// <summary>
    /// Asks the overlays feature to start.
    /// </summary>
    public class OverlaysLaunchEvent : PubSubEvent { }
}
