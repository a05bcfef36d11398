/*
 * Shortens GetEvent<T>().Subscribe and GetEvent<T>().Publish into one generic call on
 * IEventAggregator, passing every argument through unchanged.
 */
using System;
using Prism.Events;

namespace IXVEVO.Omen.Core.Common.Extensions
{
    /// <summary>
    /// Short forms of GetEvent&lt;T&gt;().Subscribe/Publish.
    /// </summary>
    public static class EventAggregatorExtensions
    {
        /// <summary>
        /// The parameterless form subscribes with Prism's defaults: the publisher's thread and a
        /// weakly held action.
        /// </summary>
        public static SubscriptionToken Subscribe<TEvent>(this IEventAggregator eventAggregator, Action action)
            where TEvent : PubSubEvent, new()
        {
            return eventAggregator.GetEvent<TEvent>().Subscribe(action);
        }

        /// <summary>
        /// When keepSubscriberReferenceAlive is false, the aggregator holds the action weakly, so a
        /// subscriber that has been garbage collected stops receiving the event.
        /// </summary>
        public static SubscriptionToken Subscribe<TEvent, TPayload>(this IEventAggregator eventAggregator, Action<TPayload> action,
            ThreadOption threadOption = ThreadOption.PublisherThread, bool keepSubscriberReferenceAlive = false)
            where TEvent : PubSubEvent<TPayload>, new()
        {
            return eventAggregator.GetEvent<TEvent>().Subscribe(action, threadOption, keepSubscriberReferenceAlive);
        }

        public static void Publish<TEvent, TPayload>(this IEventAggregator eventAggregator, TPayload payload)
            where TEvent : PubSubEvent<TPayload>, new()
        {
            eventAggregator.GetEvent<TEvent>().Publish(payload);
        }
    }
}
