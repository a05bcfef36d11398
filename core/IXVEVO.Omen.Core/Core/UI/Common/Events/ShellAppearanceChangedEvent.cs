using IXVEVO.Omen.Core.Common.Events;
using IXVEVO.Omen.Core.UI.Common.Enums;

namespace IXVEVO.Omen.Core.UI.Common.Events
{
    public class ShellAppearanceChangedEvent : OmenPubSubEventBase<ShellAppearanceChangedEvent, ShellAppearanceEnum>
    {
    }
}
