using Prism.Events;

namespace IXVEVO.Omen.Core.Common.Events
{
    /// <summary>
    /// The hub's single instance of an event, from the shared event aggregator.
    /// </summary>
    public class OmenPubSubEventBase<TEvent> where TEvent : EventBase, new()
    {
        public static TEvent Instance => Mediator.EventAggregator.GetEvent<TEvent>();
    }

    /// <summary>
    /// An event with a payload whose one instance, from the shared event aggregator, is
    /// <c>TEvent.Instance</c>.
    /// </summary>
    public class OmenPubSubEventBase<TEvent, TPayload> : PubSubEvent<TPayload> where TEvent : OmenPubSubEventBase<TEvent, TPayload>, new()
    {
        public static TEvent Instance => Mediator.EventAggregator.GetEvent<TEvent>();
    }
}
