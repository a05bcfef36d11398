using Prism.Events;

namespace IXVEVO.Omen.Core.Common.Events.Mediator
{
    /// <summary>The hub's one event aggregator, for code that has none passed in.</summary>
    public static class EventAggregator
    {
        private static readonly IEventAggregator _instance = new Prism.Events.EventAggregator();

        public static TEvent GetEvent<TEvent>() where TEvent : EventBase, new() => _instance.GetEvent<TEvent>();
    }
}
