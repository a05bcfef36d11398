// Stand-in for the profile SDK's provider: keeps each user's profiles, the active profile and the
// user-level properties in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Hp.Omen.SDKs.OmenProfileInterfaces.DataStructures;

namespace Hp.Omen.SDKs
{
    public class InMemoryProfileProvider : IProfileProvider
    {
        private readonly Dictionary<string, UserProfiles> _users = new Dictionary<string, UserProfiles>();
        private string _activeProfileId;

        public string GetActiveProfile()
        {
            return _activeProfileId;
        }

        public void SetActiveProfile(string profileId)
        {
            _activeProfileId = profileId;
        }

        /// <summary>
        /// The user's profiles and properties; a user's first call adds the default profile (the all-zero id)
        /// under the given name.
        /// </summary>
        public UserProfiles GetAllProfiles(string userId, string defaultProfileName)
        {
            var user = GetUser(userId);
            if (!user.Profiles.Any(x => x.Id == Guid.Empty.ToString()))
            {
                new ProfileMetadata(user) { Id = Guid.Empty.ToString(), Name = defaultProfileName, IsDefault = true }.Serialize();
            }
            return user;
        }

        public Task<IEnumerable<IProfileMetadata>> GetAllProfilesMetadataAsync(string userId, string defaultProfileName)
        {
            return Task.FromResult<IEnumerable<IProfileMetadata>>(GetAllProfiles(userId, defaultProfileName).Profiles.ToList());
        }

        /// <summary>Adds a new profile, created now, to the user's profiles.</summary>
        public ProfileMetadata AddProfile(string userId, string name)
        {
            var profile = new ProfileMetadata(GetUser(userId))
            {
                Id = Guid.NewGuid().ToString(),
                Name = name,
                CreatedTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()
            };
            profile.Serialize();
            return profile;
        }

        private UserProfiles GetUser(string userId)
        {
            if (!_users.TryGetValue(userId, out var user))
            {
                user = new UserProfiles();
                _users[userId] = user;
            }
            return user;
        }
    }
}
