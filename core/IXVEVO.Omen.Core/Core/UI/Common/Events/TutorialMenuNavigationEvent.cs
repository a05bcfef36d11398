using Prism.Events;

namespace IXVEVO.Omen.Core.UI.Common.Events
{
    /// <summary>
    /// A tutorial moved to the menu entry with this label.
    /// </summary>
    public class TutorialMenuNavigationEvent : PubSubEvent<string> { }
}
