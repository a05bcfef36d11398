using Prism.Events;

namespace IXVEVO.Omen.Core.UI.Common.Events
{
    /// <summary>
    /// The tutorial was closed.
    /// </summary>
    public class TutorialExitedEvent : PubSubEvent { }
}
