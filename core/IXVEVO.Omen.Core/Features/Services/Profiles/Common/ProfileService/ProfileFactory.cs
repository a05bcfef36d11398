/*
 * Gives features an IStorage kept per profile in the current user's registry, under
 * SOFTWARE\IXVEVO\OMEN\Profiles\<profile>\<feature>. The returned ProfileStorage holds no key.
 * Each call builds a fresh RegistryStorage from the path worked out at that moment. With no
 * profile name it follows ProfileManager's current profile; with a name it stays on that profile.
 */
using IXVEVO.Omen.Core.Common.Storage;
using IXVEVO.Omen.Features.Services.Profiles.Common.Storage;

namespace IXVEVO.Omen.Features.Services.Profiles.Common.ProfileService
{
    public static class ProfileFactory
    {
        public const string ProfilesRootPath = "SOFTWARE\\IXVEVO\\OMEN\\Profiles";

        /// <summary>
        /// The storage of one feature inside the current profile; it follows the profile when the
        /// profile changes.
        /// </summary>
        public static IStorage CreateProfileStorage(string featureName, string profileName = null)
        {
            return new ProfileStorage(featureName, profileName);
        }

        private class ProfileStorage : IStorage
        {
            private readonly string _featureName;
            private readonly string _profileName;

            public ProfileStorage(string featureName, string profileName)
            {
                _featureName = featureName;
                _profileName = profileName;
            }

            /// <summary>
            /// Rebuilt on every access. For feature "Lighting" with current profile "Default", the
            /// path is SOFTWARE\IXVEVO\OMEN\Profiles\Default\Lighting; after a profile change, the
            /// next call uses the new profile's key.
            /// </summary>
            private IStorage Current => new RegistryStorage(ProfilesRootPath + "\\" + (_profileName ?? ProfileManager.Instance.CurrentProfile) + "\\" + _featureName);

            /// <summary>
            /// Two calls made on either side of a profile change reach different keys, so a read
            /// followed by a write can span two profiles.
            /// </summary>
            public object GetValue(string name) => Current.GetValue(name);

            public object GetValue(string subKey, string name) => Current.GetValue(subKey, name);

            public void SetValue(string name, object value) => Current.SetValue(name, value);

            public void SetValue(string subKey, string name, object value) => Current.SetValue(subKey, name, value);

            public bool IsExist(string subKey, string name) => Current.IsExist(subKey, name);

            public bool CreateSubKey(string subKey) => Current.CreateSubKey(subKey);

            public void DeleteSubKey(string subKey) => Current.DeleteSubKey(subKey);

            public void DeleteValue(string name) => Current.DeleteValue(name);

            public string[] GetSubKeyNames() => Current.GetSubKeyNames();

            public string[] GetSubKeyNames(string subKey) => Current.GetSubKeyNames(subKey);

            public string[] GetValueNames(string subKey) => Current.GetValueNames(subKey);
        }
    }
}
