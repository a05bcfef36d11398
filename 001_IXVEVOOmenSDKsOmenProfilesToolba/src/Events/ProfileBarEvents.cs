/*
 * Implements the event hub as one process-wide instance reached through Instance. Subscribe and
 * Unsubscribe add or remove a delegate on the matching event. Publish takes a single snapshot of
 * that event's delegate and hands it to InvokeHandlers, which queues each subscriber as its own
 * thread-pool work item. Publish therefore returns at once, handlers may run concurrently and in
 * any order, and a handler that touches WPF objects needs to marshal to the UI thread itself.
 */
using System;
using System.Threading;
using Hp.Omen.SDKs.OmenProfileInterfaces.DataStructures;
using IXVEVO.Omen.SDKs.OmenProfilesToolbar.Models;

namespace IXVEVO.Omen.SDKs.OmenProfilesToolbar.Events
{
    public class ProfileBarEvents : IProfileBarEvents
    {
        /// <summary>
        /// Lazy&lt;T&gt; built from a factory is thread-safe by default, so racing first calls to
        /// Instance still create exactly one hub.
        /// </summary>
        private static readonly Lazy<IProfileBarEvents> _lazyInstance = new Lazy<IProfileBarEvents>(() => new ProfileBarEvents());

        public event ProfileSelectedFromLogicHandler ProfileSelectedFromLogicEvent;

        public event ProfileListModifiedHandler ProfileListModifiedEvent;

        /// <summary>
        /// Not declared as an event on IProfileBarEvents, so code holding the interface reaches it
        /// only through its Subscribe, Unsubscribe and Publish methods; the same holds for
        /// RequestActiveProfileEvent and ProfileSelectorClickEvent.
        /// </summary>
        public event SelectedProfileChangeHandler SelectedProfileChangedEvent;

        public event UserIdChangeHandler UserIdChangedEvent;

        public event RequestActiveProfileHandler RequestActiveProfileEvent;

        public event ProfileSelectorClickHandler ProfileSelectorClickEvent;

        public event ProfileSelectedFromUiHandler ProfileSelectedFromUiEvent;

        public event CreateNewButtonClickHandler CreateNewProfileButtonClickEvent;

        public event ProfileManagerButtonClickHandler ProfileManagerButtonClickEvent;

        /// <summary>
        /// Exposed as the interface type, which hides the three events that the interface does not
        /// declare.
        /// </summary>
        public static IProfileBarEvents Instance => _lazyInstance.Value;

        public void SubscribeProfileListModified(ProfileListModifiedHandler handler)
        {
            // Adding the same handler twice makes it run twice on each publish, and one
            // Unsubscribe call removes only one of those entries.
            ProfileListModifiedEvent += handler;
        }

        public void SubscribeProfileSelectedFromLogic(ProfileSelectedFromLogicHandler handler)
        {
            ProfileSelectedFromLogicEvent += handler;
        }

        public void SubscribeSelectedProfileChanged(SelectedProfileChangeHandler handler)
        {
            SelectedProfileChangedEvent += handler;
        }

        public void SubscribeUserIdChanged(UserIdChangeHandler handler)
        {
            UserIdChangedEvent += handler;
        }

        public void SubscribeRequestActiveProfileAfterUserChange(RequestActiveProfileHandler handler)
        {
            RequestActiveProfileEvent += handler;
        }

        public void SubscribeProfileSelectorClick(ProfileSelectorClickHandler handler)
        {
            ProfileSelectorClickEvent += handler;
        }

        public void SubscribeProfileSelectedFromUi(ProfileSelectedFromUiHandler handler)
        {
            ProfileSelectedFromUiEvent += handler;
        }

        public void SubscribeCreateNewProfileClick(CreateNewButtonClickHandler handler)
        {
            CreateNewProfileButtonClickEvent += handler;
        }

        public void SubscribeProfileManagerClick(ProfileManagerButtonClickHandler handler)
        {
            ProfileManagerButtonClickEvent += handler;
        }

        public void UnsubscribeProfileListModified(ProfileListModifiedHandler handler)
        {
            // Removing a handler that was never added leaves the event unchanged and does not
            // throw.
            ProfileListModifiedEvent -= handler;
        }

        public void UnsubscribeProfileSelectedFromLogic(ProfileSelectedFromLogicHandler handler)
        {
            ProfileSelectedFromLogicEvent -= handler;
        }

        public void UnsubscribeSelectedProfileChanged(SelectedProfileChangeHandler handler)
        {
            SelectedProfileChangedEvent -= handler;
        }

        public void UnsubscribeUserIdChanged(UserIdChangeHandler handler)
        {
            UserIdChangedEvent -= handler;
        }

        public void UnsubscribeRequestActiveProfileAfterUserChange(RequestActiveProfileHandler handler)
        {
            RequestActiveProfileEvent -= handler;
        }

        public void UnsubscribeProfileSelectorClick(ProfileSelectorClickHandler handler)
        {
            ProfileSelectorClickEvent -= handler;
        }

        public void UnsubscribeProfileSelectedFromUi(ProfileSelectedFromUiHandler handler)
        {
            ProfileSelectedFromUiEvent -= handler;
        }

        public void UnsubscribeCreateNewProfileClick(CreateNewButtonClickHandler handler)
        {
            CreateNewProfileButtonClickEvent -= handler;
        }

        public void UnsubscribeProfileManagerClick(ProfileManagerButtonClickHandler handler)
        {
            ProfileManagerButtonClickEvent -= handler;
        }

        public void PublishProfileListModified(string profileId)
        {
            // Reads the event once: handlers added after this read are not called for this
            // publish, and handlers removed after it still are.
            var profileListModifiedEvent = Volatile.Read(ref ProfileListModifiedEvent);
            InvokeHandlers(profileListModifiedEvent, profileId);
        }

        public void PublishProfileSelectedFromLogic(string profileId)
        {
            var profileSelectedFromLogicEvent = Volatile.Read(ref ProfileSelectedFromLogicEvent);
            InvokeHandlers(profileSelectedFromLogicEvent, profileId);
        }

        public void PublishUserIdChanged(string userId)
        {
            var userIdChangedEvent = Volatile.Read(ref UserIdChangedEvent);
            InvokeHandlers(userIdChangedEvent, userId);
        }

        public void PublishRequestActiveProfileAfterUserChange()
        {
            var requestActiveProfileEvent = Volatile.Read(ref RequestActiveProfileEvent);
            InvokeHandlers(requestActiveProfileEvent);
        }

        public void PublishSelectedProfileChanged(string selectedProfileId)
        {
            var selectedProfileChangedEvent = Volatile.Read(ref SelectedProfileChangedEvent);
            InvokeHandlers(selectedProfileChangedEvent, selectedProfileId);
        }

        public void PublishProfileSelectorClick(IProfileMetadata profile)
        {
            // DynamicInvoke does not convert its argument, so the profile must really be a
            // ProfileMetadataModel, as ProfileMetadataModel.SelectedExecute passes.
            var selectedProfileChangedEvent = Volatile.Read(ref ProfileSelectorClickEvent);
            InvokeHandlers(selectedProfileChangedEvent, profile);
        }

        public void PublishProfileSelectedFromUi(IProfileMetadata profile)
        {
            var selectedProfileChangedEvent = Volatile.Read(ref ProfileSelectedFromUiEvent);
            InvokeHandlers(selectedProfileChangedEvent, profile);
        }

        public void PublishCreateNewProfileClick()
        {
            var selectedProfileChangedEvent = Volatile.Read(ref CreateNewProfileButtonClickEvent);
            InvokeHandlers(selectedProfileChangedEvent);
        }

        public void PublishProfileManagerClick()
        {
            var selectedProfileChangedEvent = Volatile.Read(ref ProfileManagerButtonClickEvent);
            InvokeHandlers(selectedProfileChangedEvent);
        }

        /// <summary>
        /// param defaults to null for the events that carry no payload; parameterless handlers
        /// ignore it.
        /// </summary>
        private void InvokeHandlers(Delegate handlers, object param = null)
        {
            if (handlers != null)
            {
                // Splitting the multicast delegate lets each subscriber run as a separate work
                // item instead of all of them running in sequence on one thread.
                Delegate[] handlerList = handlers.GetInvocationList();
                foreach (var handler in handlerList)
                {
                    // A handler that takes no parameters is called with none; every other handler
                    // gets the argument, even when it is null.
                    if (handler.Method.GetParameters().Length == 0)
                    {
                        // foreach gives every iteration a fresh handler variable, so each queued
                        // lambda calls its own subscriber rather than the last one.
                        ThreadPool.QueueUserWorkItem((state) =>
                        {
                            handler.DynamicInvoke();
                        });
                    }
                    else
                    {
                        ThreadPool.QueueUserWorkItem((state) =>
                        {
                            // DynamicInvoke binds through reflection and wraps any exception the
                            // handler throws in a TargetInvocationException on the worker thread.
                            handler.DynamicInvoke(param);
                        });
                    }
                }
            }
        }
    }
}
