/*
 * Holds the process-wide current profile name, starting as "Default". Whenever the name changes,
 * it calls the subscribed handlers synchronously, on the setter's thread, in subscription order.
 */
using System;
using System.Collections.Generic;

namespace IXVEVO.Omen.Features.Services.Profiles.Common.ProfileService
{
    /// <summary>
    /// Knows the current profile and tells subscribers when it changes.
    /// </summary>
    public class ProfileManager
    {
        public const string DefaultProfile = "Default";

        private readonly List<Action> _profileChangedHandlers = new List<Action>();
        private string _currentProfile = DefaultProfile;

        public static ProfileManager Instance { get; } = new ProfileManager();

        public string CurrentProfile
        {
            get => _currentProfile;
            set
            {
                // Ordinal string comparison, so setting the same name again notifies nobody.
                if (_currentProfile == value)
                {
                    return;
                }
                // Stored before the handlers run, so they read the new profile.
                _currentProfile = value;
                Action[] handlers;
                lock (_profileChangedHandlers)
                {
                    // Handlers run on a copy taken under the lock, outside it. A handler may
                    // therefore subscribe or unsubscribe without breaking this loop, and such
                    // changes take effect from the next change.
                    handlers = _profileChangedHandlers.ToArray();
                }
                foreach (Action handler in handlers)
                {
                    handler();
                }
            }
        }

        public void SubscribeProfileChanged(Action handler)
        {
            lock (_profileChangedHandlers)
            {
                _profileChangedHandlers.Add(handler);
            }
        }

        public void UnsubscribeProfileChanged(Action handler)
        {
            lock (_profileChangedHandlers)
            {
                // Removes one matching entry, so a handler added twice stays subscribed once.
                _profileChangedHandlers.Remove(handler);
            }
        }
    }
}
