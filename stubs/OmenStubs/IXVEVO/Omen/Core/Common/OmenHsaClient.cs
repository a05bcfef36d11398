// Stand-in for the client of the hub's hardware service (BIOS WMI): keeps the last LED animation written;
// automatic overclocking and the light bar unsupported unless a caller sets them.
using System.Threading.Tasks;

namespace IXVEVO.Omen.Core.Common
{
    public class OmenHsaClient
    {
        public static byte[] LastLedAnimation { get; private set; }

        /// <summary>Whether the BIOS drives a light bar; none unless set.</summary>
        public static bool LightBarSupported { get; set; }

        public static bool AutoOCSupported { get; set; }

        public static bool IsAutoOCSupported() => AutoOCSupported;

        public Task<bool> BiosWmiCmd_SetLedAnimation(byte[] data)
        {
            LastLedAnimation = data;
            return Task.FromResult(true);
        }

        public Task<bool> BiosLightBarWmiCmd_GetPlatformSupport() => Task.FromResult(LightBarSupported);
    }
}
