// Stand-in for the device library's system information: SKU and localization code are empty unless a caller sets them.
namespace IXVEVO.Omen.Core.Model.Device.Models
{
    public static class DeviceInfo
    {
        public static string SKU { get; set; } = string.Empty;
        public static string LocalizationCode { get; set; } = string.Empty;

        public static string GetSKU() => SKU;

        public static string GetLocalizationCode() => LocalizationCode;
    }
}
