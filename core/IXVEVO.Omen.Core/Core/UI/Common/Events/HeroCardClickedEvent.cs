using Prism.Events;

namespace IXVEVO.Omen.Core.UI.Common.Events
{
    /// <summary>
    /// A home page hero card asks for the view with this data.
    /// </summary>
    public class HeroCardClickedEvent : PubSubEvent<string> { }
}
