using Prism.Events;

namespace IXVEVO.Omen.Core.UI.Common.Events
{
    /// <summary>
    /// Asks the menu to open the second-level entry with this data.
    /// </summary>
    public class SecondLevelFeatureNavigatedEvent : PubSubEvent<string> { }
}
