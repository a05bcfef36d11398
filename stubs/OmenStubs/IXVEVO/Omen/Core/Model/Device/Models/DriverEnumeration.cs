// Stand-in for the driver detection of the device library: no driver is reported unless a caller adds it to SupportedDrivers.
namespace IXVEVO.Omen.Core.Model.Device.Models
{
    public enum DriverEnumeration
    {
        Core,
        Contextual
    }
}
