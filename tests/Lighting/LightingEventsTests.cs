/*
 * Checks the delivery rules the lighting pages rely on: a payload reaches only the subscribers of
 * the event class it was published on, stops reaching a handler once it unsubscribes, reaches the
 * last subscriber first, and reaches a handler that EventSubscribeHelper was given twice only
 * once. Each test subscribes local functions that record into local lists or variables, publishes,
 * unsubscribes, and only then asserts on what was recorded. Several tests subscribe through one
 * way of reaching a channel and publish through the other, so they pass only if both ways give the
 * same channel.
 */
using System.Collections.Generic;
using IXVEVO.Omen.Core.Common.Events;
using IXVEVO.Omen.DraxLightingModule.Enums;
using IXVEVO.Omen.DraxLightingModule.Events;
using IXVEVO.Omen.DraxLightingModule.Models;
using Xunit;

namespace IXVEVO.Tests.Lighting
{
    /// <summary>
    /// The lighting pages talk through the module's events: one channel per event class and payload
    /// type, reached the same way through <c>X.Instance</c> and <c>OmenPubSubEventBase&lt;X, T&gt;.Instance</c>.
    /// </summary>
    public class LightingEventsTests
    {
        [Fact]
        public void NavigationEvent_ReachesItsSubscribersOnly_UntilTheyUnsubscribe()
        {
            var navigations = new List<DraxSwitchViews>();
            var keyboardEvents = new List<DraxSwitchViews>();
            void OnNavigate(DraxSwitchViews view) => navigations.Add(view);
            void OnKeyboardEvent(DraxSwitchViews view) => keyboardEvents.Add(view);
            DraxLightingEvents<DraxSwitchViews>.Instance.Subscribe(OnNavigate);
            KBLightingEvents<DraxSwitchViews>.Instance.Subscribe(OnKeyboardEvent);

            // Published through the generic base's Instance while OnNavigate was subscribed
            // through DraxLightingEvents' Instance, so OnNavigate hears it only if both name one
            // channel.
            OmenPubSubEventBase<DraxLightingEvents<DraxSwitchViews>, DraxSwitchViews>.Instance.Publish(DraxSwitchViews.ModuleNavigateTo);
            // Unsubscribe is handed a new delegate for OnNavigate; it has to match the subscribed
            // one by delegate equality (same method and target) for the next publish to miss it.
            DraxLightingEvents<DraxSwitchViews>.Instance.Unsubscribe(OnNavigate);
            DraxLightingEvents<DraxSwitchViews>.Instance.Publish(DraxSwitchViews.ModuleNavigateFrom);
            // Unsubscribing before the asserts means the handlers are gone even when an assertion
            // then fails.
            KBLightingEvents<DraxSwitchViews>.Instance.Unsubscribe(OnKeyboardEvent);

            Assert.Equal(new[] { DraxSwitchViews.ModuleNavigateTo }, navigations);
            Assert.Empty(keyboardEvents);
        }

        [Fact]
        public void NavigationEvent_ReachesTheLastSubscriberFirst()
        {
            // The mode pages, subscribed after the keyboard page, reload their data before it shows one.
            var order = new List<string>();
            void OnKeyboardPage(DraxSwitchViews view) => order.Add("keyboard");
            void OnStaticPage(DraxSwitchViews view) => order.Add("static");
            DraxLightingEvents<DraxSwitchViews>.Instance.Subscribe(OnKeyboardPage);
            DraxLightingEvents<DraxSwitchViews>.Instance.Subscribe(OnStaticPage);

            DraxLightingEvents<DraxSwitchViews>.Instance.Publish(DraxSwitchViews.ModuleNavigateTo);
            DraxLightingEvents<DraxSwitchViews>.Instance.Unsubscribe(OnKeyboardPage);
            DraxLightingEvents<DraxSwitchViews>.Instance.Unsubscribe(OnStaticPage);

            // OnStaticPage was subscribed second yet is expected first, so delivery has to run in
            // reverse order of subscription.
            Assert.Equal(new[] { "static", "keyboard" }, order);
        }

        [Fact]
        public void LightBarSync_ReachesTheKeyboardPage()
        {
            // Starts as null, so Assert.True fails both when nothing is delivered and when false
            // is delivered.
            bool? received = null;
            void OnLightSyncMenuChange(bool sync) => received = sync;
            OmenPubSubEventBase<DojoLightingDataEvent<bool>, bool>.Instance.Subscribe(OnLightSyncMenuChange);

            DojoLightingDataEvent<bool>.Instance.Publish(true);
            DojoLightingDataEvent<bool>.Instance.Unsubscribe(OnLightSyncMenuChange);

            Assert.True(received);
        }

        [Fact]
        public void EventSubscribeHelper_SubscribesAHandlerOnce()
        {
            int calls = 0;
            void ReceivedLightingData(KeyboardMode mode) => calls++;
            var keyboardModeEvent = OmenPubSubEventBase<DojoLightingDataEvent<KeyboardMode>, KeyboardMode>.Instance;

            EventSubscribeHelper.Subscribe(keyboardModeEvent, ReceivedLightingData);
            // The second call must leave the handler subscribed once, so the single publish below
            // gives calls equal to 1, not 2.
            EventSubscribeHelper.Subscribe(keyboardModeEvent, ReceivedLightingData);
            keyboardModeEvent.Publish(KeyboardMode.Static);
            // One Unsubscribe then removes the only subscription, leaving the handler off the
            // channel.
            keyboardModeEvent.Unsubscribe(ReceivedLightingData);

            Assert.Equal(1, calls);
        }
    }
}
