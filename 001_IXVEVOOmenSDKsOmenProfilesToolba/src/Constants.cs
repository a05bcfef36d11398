/*
 * Shared string values for the toolbar: two sort-order names, three setting key names and a
 * default profile id.
 */
using System;

namespace IXVEVO.Omen.SDKs.OmenProfilesToolbar {
    public static class Constants {
        public const string SORT_BY_CREATED = "CREATED";
        public const string SORT_BY_ALPHABET = "ALPHABET";
        /// <summary>
        /// This is static readonly rather than const because Guid.ToString is not a compile-time
        /// constant.
        /// </summary>
        public static readonly string DEFAULT_PROFILE_ID = Guid.Empty.ToString();
        public static readonly string PROFILE_MODE_MANUAL_KEY = "ProfileModeManual";
        public static readonly string PERSISTENT_PROFILE_ID_KEY = "PersistentProfile";
        public static readonly string PROFILE_DESKTOP_MODE_KEY = "DesktopModeProfileId";
    }
}
