// Stand-in for device detection: reports the device type named by the setting IXVEVO_DEVICE_TYPE (default Starmade).
using System;

namespace IXVEVO.Omen.Core.Model.Device.Models
{
    public class DeviceModel
    {
        // The setting that picks the device type this machine reports; parsed by name.
        public const string DeviceTypeVariable = "IXVEVO_DEVICE_TYPE";

        public static DeviceModel Instance { get; } = new DeviceModel();

        public static DeviceEnums.DeviceType ThisDevice
        {
            get
            {
                string name = Environment.GetEnvironmentVariable(DeviceTypeVariable);
                return Enum.TryParse(name, true, out DeviceEnums.DeviceType type) ? type : DeviceEnums.DeviceType.Starmade;
            }
        }

        public static bool IsNvStudio { get; set; }

        public DeviceEnums.DeviceType GetDevice() => ThisDevice;
    }
}
