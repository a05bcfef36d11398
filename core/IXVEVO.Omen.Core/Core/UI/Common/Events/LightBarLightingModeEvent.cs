using IXVEVO.Omen.Core.Common.Events;
using IXVEVO.Omen.Core.Model.DataStructure.Modules.DojoLighting.Enums;

namespace IXVEVO.Omen.Core.UI.Common.Events
{
    public class LightBarLightingModeEvent : OmenPubSubEventBase<LightBarLightingModeEvent, LightBarLightingMode>
    {
    }
}
