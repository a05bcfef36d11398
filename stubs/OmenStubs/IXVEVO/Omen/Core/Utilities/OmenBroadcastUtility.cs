// Stand-in for the broadcast module's platform check: no platform is supported unless a caller adds it.
using System.Collections.Generic;

namespace IXVEVO.Omen.Core.Utilities
{
    public static class OmenBroadcastUtility
    {
        public static HashSet<string> SupportedSystemIds { get; } = new HashSet<string>();

        public static bool IsPlatformSupport(string systemId) => systemId != null && SupportedSystemIds.Contains(systemId);
    }
}
