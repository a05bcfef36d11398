/*
 * Checks that ProfileManager.Instance notifies its subscribers once for each real change of the
 * current profile. The handler counts calls, the same name is set twice, and the handler is
 * unsubscribed before the original profile is put back.
 */
using IXVEVO.Omen.Features.Services.Profiles.Common.ProfileService;
using Xunit;

namespace IXVEVO.Tests.Lighting
{
    /// <summary>
    /// The lighting pages reload their settings when the profile changes, and only then.
    /// </summary>
    public class ProfileManagerTests
    {
        [Fact]
        public void ProfileChange_NotifiesSubscribers_OnlyWhenTheProfileDiffers()
        {
            int changes = 0;
            void OnProfileChanged() => changes++;
            string original = ProfileManager.Instance.CurrentProfile;
            ProfileManager.Instance.SubscribeProfileChanged(OnProfileChanged);
            try
            {
                ProfileManager.Instance.CurrentProfile = "Gaming";
                // Setting the same name a second time must not notify, so the count stays at one.
                ProfileManager.Instance.CurrentProfile = "Gaming";
                ProfileManager.Instance.UnsubscribeProfileChanged(OnProfileChanged);
                // The handler is already unsubscribed, so restoring the original profile is not
                // counted.
                ProfileManager.Instance.CurrentProfile = original;
            }
            finally
            {
                ProfileManager.Instance.UnsubscribeProfileChanged(OnProfileChanged);
                ProfileManager.Instance.CurrentProfile = original;
            }

            Assert.Equal(1, changes);
        }
    }
}
