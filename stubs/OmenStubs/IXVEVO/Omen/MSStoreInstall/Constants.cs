// Stand-in for the Microsoft Store install library: an in-memory set of installed packages; nothing is installed unless a call installs it. The product-id map is empty unless a caller fills it.
using System.Collections.Generic;

namespace IXVEVO.Omen.MSStoreInstall
{
    public static class Constants
    {
        public static Dictionary<string, string> ProductIDToPackageFamilyName { get; } = new Dictionary<string, string>();
    }
}
