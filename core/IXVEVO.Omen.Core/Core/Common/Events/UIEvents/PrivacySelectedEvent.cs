using Prism.Events;

namespace IXVEVO.Omen.Core.Common.Events.UIEvents
{
    /// <summary>
    /// The privacy page was chosen from the menu.
    /// </summary>
    public class PrivacySelectedEvent : PubSubEvent { }
}
