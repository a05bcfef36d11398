using System;
using Prism.Events;

namespace IXVEVO.Omen.Core.Common.Events
{
    /// <summary>
    /// One process-wide instance per event type: publishers and subscribers meet on
    /// <c>TEvent.Instance</c> without an event aggregator being passed around.
    /// </summary>
    public class OmenPubSubEventBase<TEvent> : PubSubEvent where TEvent : OmenPubSubEventBase<TEvent>, new()
    {
        private static readonly Lazy<TEvent> _instance = new Lazy<TEvent>(() => new TEvent());

        public static TEvent Instance => _instance.Value;
    }

    public class OmenPubSubEventBase<TEvent, TPayload> : PubSubEvent<TPayload> where TEvent : OmenPubSubEventBase<TEvent, TPayload>, new()
    {
        private static readonly Lazy<TEvent> _instance = new Lazy<TEvent>(() => new TEvent());

        public static TEvent Instance => _instance.Value;
    }
}
