// Stand-in for the driver detection of the device library: no driver is reported unless a caller adds it to SupportedDrivers.
using System.Collections.Generic;

namespace IXVEVO.Omen.Core.Model.Device.Models
{
    public class DriverDetect
    {
        public static HashSet<string> SupportedDrivers { get; } = new HashSet<string>();

        public bool IsDriverSupport(DriverEnumeration driver, string menuId) => SupportedDrivers.Contains(driver + ":" + menuId);
    }
}
