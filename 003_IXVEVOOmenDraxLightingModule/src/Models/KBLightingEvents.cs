/*
 * Pub/sub event type keyed by its payload type, used to publish lighting data.
 */
using IXVEVO.Omen.Core.Common.Events;

namespace IXVEVO.Omen.DraxLightingModule.Models
{
    internal sealed class KBLightingEvents<TPayload> : OmenPubSubEventBase<KBLightingEvents<TPayload>, TPayload>
    {
    }

}
