// Stand-in for the device library's system-device query: every device is NotFound unless a caller sets its status.
using System.Collections.Generic;

namespace IXVEVO.Omen.Core.Model.Device.Models
{
    public static class Utility
    {
        public static Dictionary<string, DeviceStatus> DeviceStatuses { get; } = new Dictionary<string, DeviceStatus>();

        public static DeviceStatus GetDeviceStatus(string deviceId) => DeviceStatuses.TryGetValue(deviceId, out var status) ? status : DeviceStatus.NotFound;
    }
}
