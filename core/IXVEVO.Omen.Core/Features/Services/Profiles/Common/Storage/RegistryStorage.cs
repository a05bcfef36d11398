/*
 * Maps IStorage onto registry keys under HKEY_CURRENT_USER\rootPath; each method opens its key for
 * that call and disposes it. Reads open the key read-only and turn a missing key into null, false
 * or an empty array. Writes go through CreateSubKey, which opens or creates the whole path.
 */
using IXVEVO.Omen.Core.Common.Storage;
using Microsoft.Win32;

namespace IXVEVO.Omen.Features.Services.Profiles.Common.Storage
{
    /// <summary>
    /// An <see cref="IStorage"/> kept under HKEY_CURRENT_USER\<c>rootPath</c>.
    /// </summary>
    public class RegistryStorage : IStorage
    {
        private readonly string _rootPath;

        public RegistryStorage(string rootPath)
        {
            _rootPath = rootPath;
        }

        public object GetValue(string name) => GetValue(null, name);

        public object GetValue(string subKey, string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(PathOf(subKey)))
            {
                return key?.GetValue(name);
            }
        }

        public void SetValue(string name, object value) => SetValue(null, name, value);

        public void SetValue(string subKey, string name, object value)
        {
            // CreateSubKey opens the key writable and creates any missing levels, so a first write
            // to a new profile or subkey works.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(PathOf(subKey)))
            {
                key.SetValue(name, value);
            }
        }

        public bool IsExist(string subKey, string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(PathOf(subKey)))
            {
                // A null or empty name only checks that the key exists; otherwise the value must
                // exist too.
                return key != null && (string.IsNullOrEmpty(name) || key.GetValue(name) != null);
            }
        }

        public bool CreateSubKey(string subKey)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(PathOf(subKey)))
            {
                return key != null;
            }
        }

        /// <summary>
        /// Removes the key with all its subkeys; false makes a missing key no error. An empty
        /// subKey removes the root key itself.
        /// </summary>
        public void DeleteSubKey(string subKey) => Registry.CurrentUser.DeleteSubKeyTree(PathOf(subKey), false);

        public void DeleteValue(string name)
        {
            // Opened writable, since deleting needs write access. Only root values are removed,
            // and a missing root or value is ignored.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(_rootPath, true))
            {
                key?.DeleteValue(name, false);
            }
        }

        public string[] GetSubKeyNames() => GetSubKeyNames(null);

        public string[] GetSubKeyNames(string subKey)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(PathOf(subKey)))
            {
                return key?.GetSubKeyNames() ?? new string[0];
            }
        }

        public string[] GetValueNames(string subKey)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(PathOf(subKey)))
            {
                return key?.GetValueNames() ?? new string[0];
            }
        }

        /// <summary>
        /// Root "A\B" with subKey "C" gives "A\B\C"; a null or empty subKey gives "A\B".
        /// </summary>
        private string PathOf(string subKey) => string.IsNullOrEmpty(subKey) ? _rootPath : _rootPath + "\\" + subKey;
    }
}
