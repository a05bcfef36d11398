// Stand-in for the device library's optional Omen devices.
namespace IXVEVO.Omen.Core.Model.Device.Enums
{
    public enum OmenOptionalDeviceEnum
    {
        F4zZoneKeyboardLight,
        FuryMemory,
        TufB1,
        Turing
    }
}
