/*
 * Tests ProfileServiceManager against an in-memory profile provider. It covers the order in which
 * GetActiveProfile falls back through the stored user-level properties, how GetAllProfiles wraps
 * the provider's profiles, and whether the manager's log messages reach LoggingUtility
 * subscribers. The first test edits the properties dictionary the provider returns for the user,
 * and each later assertion shows that the manager rereads those properties on every call.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Hp.Omen.SDKs;
using IXVEVO.Omen.SDKs.OmenProfilesToolbar;
using IXVEVO.Omen.SDKs.OmenProfilesToolbar.Models;
using IXVEVO.Omen.SDKs.OmenProfilesToolbar.ProfileServiceDependencies;
using IXVEVO.Omen.SDKs.OmenProfilesToolbar.Utilities;
using Xunit;

namespace IXVEVO.Tests.Toolbar
{
    public class ProfileServiceManagerTests
    {
        private const string User = "user-1";

        [Fact]
        public void GetActiveProfile_FallsBackFromActiveToPersistentToDesktopModeToDefault()
        {
            var provider = new InMemoryProfileProvider();
            var manager = new ProfileServiceManager(provider) { UserID = User };
            // Edits made to this dictionary show up in later GetActiveProfile calls without being
            // stored back through the provider.
            var properties = provider.GetAllProfiles(User, "Desktop").UserLevelProfileProperties;

            // With no active profile and no properties set, the result is the default profile id.
            Assert.Equal(Constants.DEFAULT_PROFILE_ID, manager.GetActiveProfile());

            properties[Constants.PROFILE_DESKTOP_MODE_KEY] = "desktop-mode";
            properties[Constants.PERSISTENT_PROFILE_ID_KEY] = "persistent";
            // Manual mode is "0" here, so the persistent id is passed over and the desktop-mode
            // profile wins.
            properties[Constants.PROFILE_MODE_MANUAL_KEY] = "0";
            Assert.Equal("desktop-mode", manager.GetActiveProfile());

            // The number 1 switches to manual mode, where the persistent id wins over the
            // desktop-mode profile.
            properties[Constants.PROFILE_MODE_MANUAL_KEY] = 1;
            Assert.Equal("persistent", manager.GetActiveProfile());

            // An empty persistent id in manual mode falls through to the desktop-mode profile.
            properties[Constants.PERSISTENT_PROFILE_ID_KEY] = string.Empty;
            Assert.Equal("desktop-mode", manager.GetActiveProfile());

            // An active profile set on the provider outranks every stored property.
            provider.SetActiveProfile("active");
            Assert.Equal("active", manager.GetActiveProfile());
        }

        [Fact]
        public async Task GetAllProfiles_WrapsTheProvidersProfiles_AndIsEmptyWithoutUserOrProvider()
        {
            var provider = new InMemoryProfileProvider();
            var racing = provider.AddProfile(User, "Racing");

            var profiles = await new ProfileServiceManager(provider) { UserID = User }.GetAllProfiles();

            // Every entry is wrapped as a ProfileMetadataModel, not returned as the provider's own
            // type.
            Assert.All(profiles, p => Assert.IsType<ProfileMetadataModel>(p));
            // The provider adds the default profile under the toolbar's default profile name.
            Assert.Equal(new[] { "Desktop", "Racing" }, profiles.Select(p => p.Name).OrderBy(n => n));
            Assert.Contains(profiles, p => p.Id == racing.Id);
            Assert.Contains(profiles, p => p.Id == Constants.DEFAULT_PROFILE_ID);

            // Without a UserID the list is empty.
            Assert.Empty(await new ProfileServiceManager(provider).GetAllProfiles());
            // A null provider also gives an empty list instead of an exception.
            Assert.Empty(await new ProfileServiceManager(null) { UserID = User }.GetAllProfiles());
        }

        [Fact]
        public void LoggingUtility_PassesTheManagersMessagesToSubscribers()
        {
            var messages = new System.Collections.Concurrent.ConcurrentQueue<string>();
            EventHandler<string> handler = (sender, message) => messages.Enqueue(message);
            LoggingUtility.LogInfoEvent += handler;
            try
            {
                // The result is ignored; the call is made only for the message it logs. For this
                // user the message names the default profile id.
                new ProfileServiceManager(new InMemoryProfileProvider()) { UserID = "log-user" }.GetActiveProfile();
            }
            finally
            {
                LoggingUtility.LogInfoEvent -= handler;
            }

            Assert.Contains($"GetActiveProfile, returning {Constants.DEFAULT_PROFILE_ID}", messages);
        }
    }
}
