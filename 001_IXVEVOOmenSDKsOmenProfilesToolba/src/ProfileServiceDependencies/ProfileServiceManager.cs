/*
 * Reads profile state for the toolbar through an IProfileProvider and a UserID that callers set
 * before use. GetActiveProfile asks the provider for the active profile. If that comes back empty,
 * it falls back to user-level properties: first the persistent profile id when manual mode is on,
 * then the desktop mode entry, and finally DEFAULT_PROFILE_ID. GetAllProfiles loads the metadata
 * asynchronously and wraps each entry in a ProfileMetadataModel. Without a provider, the public
 * methods return an empty string or an empty collection rather than throwing.
 */
using IXVEVO.Omen.SDKs.OmenProfilesToolbar.Properties;
using IXVEVO.Omen.SDKs.OmenProfilesToolbar.Utilities;
using Hp.Omen.SDKs;
using Hp.Omen.SDKs.OmenProfileInterfaces.DataStructures;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using static IXVEVO.Omen.SDKs.OmenProfilesToolbar.Constants;
using IXVEVO.Omen.SDKs.OmenProfilesToolbar.Models;

namespace IXVEVO.Omen.SDKs.OmenProfilesToolbar.ProfileServiceDependencies
{
    public class ProfileServiceManager
    {
        /// <summary>
        /// Lets a provider be injected at construction; the public constructor leaves
        /// ProfileProvider null until it is assigned.
        /// </summary>
        internal ProfileServiceManager(IProfileProvider profileProvider)
        {
            ProfileProvider = profileProvider;
        }

        public ProfileServiceManager()
        {

        }

        // Default profile's Id is (00000000-0000-0000-0000-000000000000).
        readonly string DefaultProfileId = Guid.Empty.ToString();
        /// <summary>
        /// Passed to the provider as the user key; GetAllProfiles returns an empty list while it is
        /// null or empty, but GetActiveProfile queries with it anyway.
        /// </summary>
        internal string UserID { get; set; }
        internal IProfileProvider ProfileProvider { get; set; }
        public string GetActiveProfile()
        {
            LoggingUtility.LogInfo($"GetActiveProfile");
            if (ProfileProvider == null)
            {
                LoggingUtility.LogInfo($"GetActiveProfile, profileProvider is null");
                return string.Empty;
            }

            string activeProfile = ProfileProvider.GetActiveProfile();
            LoggingUtility.LogInfo($"GetActiveProfile, active profile is {activeProfile}");
            if (string.IsNullOrEmpty(activeProfile))
            {
                LoggingUtility.LogInfo($"GetActiveProfile, active profile is empty, looking for persistent profile if is manual mode");
                //If no active profile it is because the profileService was in Base Set mode
                //but now we are in Manual Only mode - we should return the persistent profile instead.
                var userProperties = ProfileProvider.GetAllProfiles(UserID, Resources.DefaultProfileName).UserLevelProfileProperties;
                // Every fallback below needs this dictionary, so a null dictionary goes straight
                // to DEFAULT_PROFILE_ID.
                if (userProperties != null)
                {
                    if (userProperties.ContainsKey(PROFILE_MODE_MANUAL_KEY))
                    {
                        // Goes through the virtual helper, which fetches the profiles again; a
                        // subclass can override it to supply values without a provider.
                        var val = GetValueFromUserProperties(PROFILE_MODE_MANUAL_KEY);
                        // Parses the value's string form: 1 or "1" means manual mode, while 0 or
                        // any other number skips the persistent id, and a non-numeric value throws
                        // FormatException.
                        if (val != null && int.Parse(val.ToString()) == 1)
                        {
                            //Is Manual active mode
                            //Can be empty string, if so, we need to find for desktop profile instead.
                            if (userProperties.ContainsKey(PERSISTENT_PROFILE_ID_KEY))
                            {
                                activeProfile = GetValueFromUserProperties(PERSISTENT_PROFILE_ID_KEY).ToString();
                            }
                        }
                    }

                    // This is reached both when manual mode is off and when the persistent id
                    // turned out empty.
                    if (string.IsNullOrEmpty(activeProfile))
                    {
                        //Can be last selected profile - in manual mode can happen
                         if (userProperties.ContainsKey(PROFILE_DESKTOP_MODE_KEY))
                         {
                            activeProfile = GetValueFromUserProperties(PROFILE_DESKTOP_MODE_KEY).ToString();
                         }
                    }
                }
            }

            // Example: the provider returns "", the manual flag is 1 with a persistent id of "",
            // and there is no desktop key, so the method returns DEFAULT_PROFILE_ID.
            var profileId = string.IsNullOrEmpty(activeProfile) ? DEFAULT_PROFILE_ID : activeProfile;
            LoggingUtility.LogInfo($"GetActiveProfile, returning {profileId}");
            return profileId;
        }

        /// <summary>
        /// Each call fetches every profile from the provider again; it returns null when the
        /// provider is missing or the key is absent.
        /// </summary>
        internal virtual object GetValueFromUserProperties(string key)
        {
            if (ProfileProvider != null)
            {
                var userProperties = ProfileProvider.GetAllProfiles(UserID, Properties.Resources.DefaultProfileName).UserLevelProfileProperties;
                if(userProperties != null && userProperties.ContainsKey(key))
                {
                    return userProperties[key];
                }
            }

            return null;
        }

        public async Task<ObservableCollection<IProfileMetadata>> GetAllProfiles()
        {
            LoggingUtility.LogInfo($"GetAllProfiles");
            // Both preconditions are checked before any provider call, so an unset user yields an
            // empty collection, not an exception.
            if (string.IsNullOrEmpty(UserID) || ProfileProvider == null)
            {
                LoggingUtility.LogInfo($"GetAllProfiles, userId is empty {string.IsNullOrEmpty(UserID)} or profile provider is null {ProfileProvider == null}");
                return new ObservableCollection<IProfileMetadata>();
            }

            var profilesMetadata = await ProfileProvider.GetAllProfilesMetadataAsync(UserID, Properties.Resources.DefaultProfileName);
            ObservableCollection<IProfileMetadata> profilesList = new ObservableCollection<IProfileMetadata>();
            foreach (var item in profilesMetadata)
            {
                // Wrapping gives each entry a SelectedCommand and a default icon when the path is
                // empty, and the list keeps the provider's enumeration order.
                profilesList.Add(new ProfileMetadataModel(item));
            }
            LoggingUtility.LogInfo($"GetAllProfiles, count of profile list is {profilesList.Count}");
            return profilesList;
        }
    }
}
