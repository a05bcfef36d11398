using Prism.Events;
using System.Collections.ObjectModel;
using IXVEVO.Omen.Core.UI.Common.Models;

namespace IXVEVO.Omen.Core.UI.Common.Events
{
    /// <summary>
    /// The third-level menu to show; null hides it.
    /// </summary>
    public class ThirdMenuChange : PubSubEvent<ObservableCollection<IMenuItem>> { }
}
