using System;
using System.Collections.Generic;

namespace IXVEVO.Omen.Core.Utilities.Settings
{
    /// <summary>
    /// The hub's settings: the settings and root stores of the hub, and machine-wide values by path.
    /// Values live in memory for the run; a missing value gives the default and false.
    /// </summary>
    public static class OmenCommandCenterSettingsProvider
    {
        public const string SettingsStore = "Settings";
        public const string RootStore = "Root";

        /// <summary>Values by "store\name" (store = Settings, Root or a machine path).</summary>
        public static Dictionary<string, object> Values { get; } = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public static bool TryGetValueFromSettings<T>(string name, out T value, T defaultValue = default(T)) => TryGet(SettingsStore, name, out value, defaultValue);

        public static bool TryGetValueFromRoot<T>(string name, out T value, T defaultValue = default(T)) => TryGet(RootStore, name, out value, defaultValue);

        public static bool TryGetValueFromHKLM<T>(string path, string name, out T value, T defaultValue = default(T)) => TryGet(path, name, out value, defaultValue);

        private static bool TryGet<T>(string store, string name, out T value, T defaultValue)
        {
            if (Values.TryGetValue(store + "\\" + name, out var found) && found is T typed)
            {
                value = typed;
                return true;
            }
            value = defaultValue;
            return false;
        }
    }
}
