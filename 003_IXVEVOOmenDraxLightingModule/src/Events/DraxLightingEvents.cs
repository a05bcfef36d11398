/*
 * Pub/sub event keyed by its payload type; the keyboard model subscribes with DraxSwitchViews
 * payloads.
 */
using IXVEVO.Omen.Core.Common.Events;

namespace IXVEVO.Omen.DraxLightingModule.Events
{
    internal sealed class DraxLightingEvents<TPayload> : OmenPubSubEventBase<DraxLightingEvents<TPayload>, TPayload>
    {
    }
}
