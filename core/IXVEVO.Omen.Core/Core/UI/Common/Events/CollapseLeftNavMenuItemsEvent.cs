using Prism.Events;

namespace IXVEVO.Omen.Core.UI.Common.Events
{
    /// <summary>
    /// Asks the menu to close its open drawers.
    /// </summary>
    public class CollapseLeftNavMenuItemsEvent : PubSubEvent { }
}
