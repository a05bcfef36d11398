// Stand-in for the device library's graphics-switch support check: no platform supports it unless a caller adds it.
using System.Collections.Generic;

namespace IXVEVO.Omen.Core.Model.Device.Models
{
    public class SmartAccessGraphicsHelp
    {
        public static class SAGHelper
        {
            public static HashSet<string> SupportedPlatforms { get; } = new HashSet<string>();

            public static bool IsSmartAccessGraphicsSupport(string platform) => SupportedPlatforms.Contains(platform);
        }
    }
}
