using IXVEVO.Omen.Core.Common.Events;
using IXVEVO.Omen.Core.UI.Common.Enums;
using Prism.Events;

namespace IXVEVO.Omen.Core.UI.Common.Events
{
    /// <summary>
    /// Opens the tutorial of the given kind.
    /// </summary>
    public class TutorialButtonToggleEvent : PubSubEvent<CommonTutorialEnum>
    {
        public static TutorialButtonToggleEvent Instance => OmenPubSubEventBase<TutorialButtonToggleEvent>.Instance;
    }
}
