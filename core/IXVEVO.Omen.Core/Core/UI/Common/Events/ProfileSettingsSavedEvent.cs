using IXVEVO.Omen.Core.Common.Events;
using Prism.Events;

namespace IXVEVO.Omen.Core.UI.Common.Events
{
    public class ProfileSettingsSavedEvent : PubSubEvent
    {
        public static ProfileSettingsSavedEvent Instance => OmenPubSubEventBase<ProfileSettingsSavedEvent>.Instance;
    }
}
