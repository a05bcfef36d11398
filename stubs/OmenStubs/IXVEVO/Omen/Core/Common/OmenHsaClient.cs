// Stand-in for the BIOS WMI client: keeps the last LED animation written.
using System.Threading.Tasks;

namespace IXVEVO.Omen.Core.Common
{
    public class OmenHsaClient
    {
        public static byte[] LastLedAnimation { get; private set; }

        /// <summary>Whether the BIOS drives a light bar; none unless set.</summary>
        public static bool LightBarSupported { get; set; }

        public Task<bool> BiosWmiCmd_SetLedAnimation(byte[] data)
        {
            LastLedAnimation = data;
            return Task.FromResult(true);
        }

        public Task<bool> BiosLightBarWmiCmd_GetPlatformSupport() => Task.FromResult(LightBarSupported);
    }
}
