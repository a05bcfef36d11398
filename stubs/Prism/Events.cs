// Stand-in for Prism's event aggregator (PubSubEvent, PubSubEvent<T>, ThreadOption): only the members
// this hub calls, delivering to subscribers on the publisher's thread or the UI thread, as Prism does from the
// last subscriber to the first.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Prism.Events
{
    public enum ThreadOption
    {
        PublisherThread,
        UIThread
    }

    /// <summary>
    /// An empty token that cannot end its subscription, unlike Prism's, which is disposable and
    /// unsubscribes when disposed.
    /// </summary>
    public class SubscriptionToken
    {
    }

    public abstract class EventBase
    {
        private readonly List<(Delegate Action, ThreadOption Option)> _subscriptions = new List<(Delegate, ThreadOption)>();

        public SynchronizationContext SynchronizationContext { get; set; }

        protected SubscriptionToken InternalSubscribe(Delegate action, ThreadOption option)
        {
            lock (_subscriptions)
            {
                _subscriptions.Add((action, option));
            }
            return new SubscriptionToken();
        }

        protected void InternalUnsubscribe(Delegate action)
        {
            lock (_subscriptions)
            {
                _subscriptions.RemoveAll(s => Equals(s.Action, action));
            }
        }

        protected bool InternalContains(Delegate action)
        {
            lock (_subscriptions)
            {
                return _subscriptions.Any(s => Equals(s.Action, action));
            }
        }

        protected void InternalPublish(params object[] arguments)
        {
            List<(Delegate Action, ThreadOption Option)> subscriptions;
            lock (_subscriptions)
            {
                subscriptions = Enumerable.Reverse(_subscriptions).ToList();
            }
            foreach (var subscription in subscriptions)
            {
                // DynamicInvoke wraps a handler's exception in TargetInvocationException; Prism
                // calls handlers directly, so their exceptions surface unwrapped.
                Action deliver = () => subscription.Action.DynamicInvoke(arguments);
                switch (subscription.Option)
                {
                    // Runs inline when already on the UI context or when none was captured; Prism
                    // always posts UIThread deliveries and refuses such a subscription without a
                    // context.
                    case ThreadOption.UIThread when SynchronizationContext != null && SynchronizationContext.Current != SynchronizationContext:
                        SynchronizationContext.Post(_ => deliver(), null);
                        break;
                    default:
                        deliver();
                        break;
                }
            }
        }
    }

    public class PubSubEvent : EventBase
    {
        public SubscriptionToken Subscribe(Action action, ThreadOption threadOption = ThreadOption.PublisherThread, bool keepSubscriberReferenceAlive = false)
        {
            return InternalSubscribe(action, threadOption);
        }

        public void Publish() => InternalPublish();
    }

    public class PubSubEvent<TPayload> : EventBase
    {
        public SubscriptionToken Subscribe(Action<TPayload> action) => Subscribe(action, ThreadOption.PublisherThread);

        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption) => Subscribe(action, threadOption, false);

        /// <summary>
        /// keepSubscriberReferenceAlive is ignored and every handler is held strongly; Prism keeps
        /// only a weak reference when it is false.
        /// </summary>
        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive)
        {
            return InternalSubscribe(action, threadOption);
        }

        public void Unsubscribe(Action<TPayload> action) => InternalUnsubscribe(action);

        public bool Contains(Action<TPayload> action) => InternalContains(action);

        public void Publish(TPayload payload) => InternalPublish(payload);
    }

    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> _events = new Dictionary<Type, EventBase>();
        private readonly SynchronizationContext _uiContext = SynchronizationContext.Current;

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (_events)
            {
                if (!_events.TryGetValue(typeof(TEventType), out var existing))
                {
                    existing = new TEventType { SynchronizationContext = _uiContext };
                    _events[typeof(TEventType)] = existing;
                }
                return (TEventType)existing;
            }
        }
    }
}
