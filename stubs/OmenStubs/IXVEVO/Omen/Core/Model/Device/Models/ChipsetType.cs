// Stand-in for the device library's chipset vendors.
namespace IXVEVO.Omen.Core.Model.Device.Models
{
    public enum ChipsetType
    {
        Unknown,
        Intel,
        AMD
    }
}
