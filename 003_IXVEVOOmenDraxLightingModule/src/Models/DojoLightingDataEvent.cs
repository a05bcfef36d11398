/*
 * Declares a pub-sub event type whose payload type callers choose.
 */
using IXVEVO.Omen.Core.Common.Events;

namespace IXVEVO.Omen.DraxLightingModule.Models
{
    public class DojoLightingDataEvent<TPayload> : OmenPubSubEventBase<DojoLightingDataEvent<TPayload>, TPayload>
    {
    }
}
