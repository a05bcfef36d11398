using System.Collections.ObjectModel;
using IXVEVO.Omen.Core.UI.Common.Models;
using Prism.Events;

namespace IXVEVO.Omen.Core.UI.Common.Events
{
    /// <summary>
    /// The shell's third-level menu: a module publishes its top navigation items, or null to clear them.
    /// </summary>
    public class ThirdMenuChange : PubSubEvent<ObservableCollection<IMenuItem>>
    {
    }
}
