// Stand-in for the support module's events.
using Prism.Events;

namespace IXVEVO.Omen.Features.Services.Supports.Module.Events
{
    /// <summary>
    /// The feedback entry was chosen.
    /// </summary>
    public class FeedbackClickEvent : PubSubEvent { }
}
