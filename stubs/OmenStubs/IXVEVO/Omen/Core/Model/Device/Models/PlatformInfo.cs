// Stand-in for the device library's description of this platform (DeviceModel.OmenPlatform).
using System.Collections.Generic;

namespace IXVEVO.Omen.Core.Model.Device.Models
{
    /// <summary>
    /// The platform's feature names and chipset vendor; empty and Unknown unless a caller sets them.
    /// </summary>
    public class PlatformInfo
    {
        public List<string> Feature { get; set; } = new List<string>();

        public ChipsetType ChipsetVendor { get; set; } = ChipsetType.Unknown;
    }
}
