/*
 * Subscribes a handler to a Prism pub-sub event at most once by checking the event's existing
 * subscriptions first.
 */
using System;
using Prism.Events;

namespace IXVEVO.Omen.Core.Common.Events
{
    public static class EventSubscribeHelper
    {
        /// <summary>Subscribes the handler unless it is subscribed already.</summary>
        public static SubscriptionToken Subscribe<TPayload>(PubSubEvent<TPayload> pubSubEvent, Action<TPayload> action)
        {
            // A repeated call for the same handler returns null instead of a second token, so only
            // the first caller gets a token.
            return pubSubEvent.Contains(action) ? null : pubSubEvent.Subscribe(action);
        }
    }
}
