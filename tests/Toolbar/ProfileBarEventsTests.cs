/*
 * Checks that each of ProfileBarEvents' nine publish/subscribe channels delivers a publish to the
 * handler subscribed on it, and that an unsubscribed handler stops receiving. Each handler records
 * its payload in a ConcurrentDictionary under a channel name and signals a CountdownEvent. The
 * test waits on that event instead of reading results right after publishing, which allows
 * delivery on another thread.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using IXVEVO.Omen.SDKs.OmenProfilesToolbar.Events;
using IXVEVO.Omen.SDKs.OmenProfilesToolbar.Models;
using Xunit;

namespace IXVEVO.Tests.Toolbar
{
    public class ProfileBarEventsTests
    {
        [Fact]
        public void EachChannel_DeliversItsPublishToItsSubscribers_UntilUnsubscribed()
        {
            var events = new ProfileBarEvents();
            var received = new ConcurrentDictionary<string, object>();
            // Nine counts, one per channel: Wait returns true only after every channel's handler
            // has signalled once.
            var done = new CountdownEvent(9);
            void Got(string channel, object value)
            {
                received[channel] = value;
                done.Signal();
            }
            var profile = new ProfileMetadataModel { Id = "p1", Name = "Racing" };

            // The handler is kept in a variable so the same delegate instance can be passed to
            // UnsubscribeProfileListModified later. The other handlers are inline lambdas that are
            // never removed.
            ProfileListModifiedHandler listModified = id => Got("listModified", id);
            events.SubscribeProfileListModified(listModified);
            events.SubscribeProfileSelectedFromLogic(id => Got("fromLogic", id));
            events.SubscribeSelectedProfileChanged(id => Got("selectedChanged", id));
            events.SubscribeUserIdChanged(id => Got("userId", id));
            events.SubscribeRequestActiveProfileAfterUserChange(() => Got("requestActive", true));
            events.SubscribeProfileSelectorClick(p => Got("selectorClick", p));
            events.SubscribeProfileSelectedFromUi(p => Got("fromUi", p));
            events.SubscribeCreateNewProfileClick(() => Got("createNew", true));
            events.SubscribeProfileManagerClick(() => Got("manager", true));

            events.PublishProfileListModified("p1");
            events.PublishProfileSelectedFromLogic("p2");
            events.PublishSelectedProfileChanged("p3");
            events.PublishUserIdChanged("user");
            events.PublishRequestActiveProfileAfterUserChange();
            events.PublishProfileSelectorClick(profile);
            events.PublishProfileSelectedFromUi(profile);
            events.PublishCreateNewProfileClick();
            events.PublishProfileManagerClick();

            Assert.True(done.Wait(TimeSpan.FromSeconds(10)));
            Assert.Equal("p1", received["listModified"]);
            Assert.Equal("p2", received["fromLogic"]);
            Assert.Equal("p3", received["selectedChanged"]);
            Assert.Equal("user", received["userId"]);
            Assert.Same(profile, received["selectorClick"]);
            Assert.Same(profile, received["fromUi"]);
            // Comparing the sorted key set with all nine names shows that every handler ran.
            // Channels without a payload store true as their marker value.
            Assert.Equal(new[] { "createNew", "fromLogic", "fromUi", "listModified", "manager", "requestActive", "selectedChanged", "selectorClick", "userId" },
                new System.Collections.Generic.SortedSet<string>(received.Keys));

            events.UnsubscribeProfileListModified(listModified);
            received.Clear();
            events.PublishProfileListModified("p4");
            // A removed handler has nothing to signal, so a fixed 200 ms pause gives any stray
            // delivery time to arrive before its absence is checked.
            Thread.Sleep(200);
            Assert.False(received.ContainsKey("listModified"));

            // A null id reaches a one-parameter handler as null.
            done.Reset(1);
            // The countdown was re-armed to one above. The selected-changed handler is still
            // subscribed, so it is the one that signals.
            events.PublishSelectedProfileChanged(null);
            Assert.True(done.Wait(TimeSpan.FromSeconds(10)));
            Assert.Null(received["selectedChanged"]);
        }
    }
}
