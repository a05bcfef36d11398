// Stand-in for the hub's check of pending-reboot flags in the registry: no flag is set unless a caller adds it.
using System.Collections.Generic;

namespace IXVEVO.Omen.Core.Utilities.RegistryProvider
{
    public static class SanityCheckRestartRequiredHelper
    {
        public static HashSet<string> RebootFlags { get; } = new HashSet<string>();

        public static bool CheckRebootRegExist(string name) => RebootFlags.Contains(name);
    }
}
