// Stand-in for the client of the hub's hardware service (BIOS WMI): keeps the last LED animation written;
// automatic overclocking unsupported unless a caller sets it; the light bar present on the Dojo device types
// (IXVEVO_DEVICE_TYPE SonicDojo or SonicDojoCe).
using System.Threading.Tasks;
using IXVEVO.Omen.Core.Model.Device.Models;

namespace IXVEVO.Omen.Core.Common
{
    public class OmenHsaClient
    {
        public static byte[] LastLedAnimation { get; private set; }

        /// <summary>Whether the BIOS drives a light bar: it does on the Dojo machines.</summary>
        public static bool LightBarSupported =>
            DeviceModel.ThisDevice == DeviceEnums.DeviceType.SonicDojo || DeviceModel.ThisDevice == DeviceEnums.DeviceType.SonicDojoCe;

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
