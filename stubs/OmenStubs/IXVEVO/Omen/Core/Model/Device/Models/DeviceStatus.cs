// Stand-in for the device library's status of a system device.
namespace IXVEVO.Omen.Core.Model.Device.Models
{
    public enum DeviceStatus
    {
        NotFound,
        Disabled,
        Enabled
    }
}
