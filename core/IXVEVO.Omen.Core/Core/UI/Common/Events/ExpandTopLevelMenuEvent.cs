using Prism.Events;

namespace IXVEVO.Omen.Core.UI.Common.Events
{
    /// <summary>
    /// Asks the menu to open the drawer of the top-level entry whose data is the payload.
    /// </summary>
    public class ExpandTopLevelMenuEvent : PubSubEvent<string> { }
}
