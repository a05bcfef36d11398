// Stand-in for the device library's detection of this machine and its accessories. The device type comes from the environment variable IXVEVO_DEVICE_TYPE (a DeviceEnums.DeviceType name; Unknown when unset or not a name), the machine's features from IXVEVO_DEVICE_FEATURES (comma-separated DeviceEnums.DeviceFeature names), the attached accessories and their features from IXVEVO_ACCESSORIES (comma-separated "AccessoryType:Feature+Feature" entries); names that are not in the enumerations are skipped. Everything else is plain: an Omen machine with no optional devices and no third-party devices, until a caller sets them through the settable members below.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using IXVEVO.Omen.Core.Model.Device.Enums;

namespace IXVEVO.Omen.Core.Model.Device.Models
{
    /// <summary>
    /// What the hub knows about this machine.
    /// </summary>
    public class DeviceModel
    {
        public const string DeviceTypeVariable = "IXVEVO_DEVICE_TYPE";
        private const string DeviceFeaturesVariable = "IXVEVO_DEVICE_FEATURES";
        private const string AccessoriesVariable = "IXVEVO_ACCESSORIES";

        public static DeviceModel Instance { get; } = new DeviceModel();

        /// <summary>
        /// The device named by IXVEVO_DEVICE_TYPE, read on each call; Unknown when unset or unknown.
        /// </summary>
        public static DeviceEnums.DeviceType ThisDevice =>
            Enum.TryParse(Environment.GetEnvironmentVariable(DeviceTypeVariable), true, out DeviceEnums.DeviceType type) ? type : DeviceEnums.DeviceType.Unknown;

        public static DeviceEnums.DeviceType DeviceType => ThisDevice;

        public static bool IsHP { get; set; }
        public static bool IsOmen { get; set; } = true;
        public static bool IsVictus { get; set; }
        public static bool IsEnvy { get; set; }
        public static bool IsEnvyAIO { get; set; }
        public static bool IsSpectre { get; set; }
        public static bool IsPavilion { get; set; }
        public static bool IsPavilionGaming { get; set; }
        public static bool IsOPP { get; set; }
        public static bool IsDesktop { get; set; }
        public static bool IsNvStudio { get; set; }

        public static string ThisSystemID { get; set; } = string.Empty;
        public static bool ThisPlatformSupportedOC { get; set; }
        public static string FeatureByte { get; set; } = string.Empty;
        public static PlatformInfo OmenPlatform { get; set; } = new PlatformInfo();
        public static List<string> AttachedThirdPartyDevices { get; set; } = new List<string>();

        /// <summary>Features of this machine, named by IXVEVO_DEVICE_FEATURES, read on each call.</summary>
        public static Collection<DeviceEnums.DeviceFeature> DeviceFeatures => Features(Environment.GetEnvironmentVariable(DeviceFeaturesVariable), ',');

        /// <summary>The attached accessories and the features of each, named by IXVEVO_ACCESSORIES, read on each call.</summary>
        public static Dictionary<AccessoryEnums.AccessoryType, Collection<DeviceEnums.DeviceFeature>> AccessoryFeatures =>
            Names(Environment.GetEnvironmentVariable(AccessoriesVariable), ',').Select(entry => entry.Split(':', 2))
                .Where(entry => Enum.TryParse(entry[0], true, out AccessoryEnums.AccessoryType _))
                .ToDictionary(entry => Enum.Parse<AccessoryEnums.AccessoryType>(entry[0], true), entry => Features(entry.ElementAtOrDefault(1), '+'));

        /// <summary>Features of each optional Omen device present.</summary>
        public static Dictionary<OmenOptionalDeviceEnum, Collection<DeviceEnums.DeviceFeature>> OmenOptionalDevices { get; } = new Dictionary<OmenOptionalDeviceEnum, Collection<DeviceEnums.DeviceFeature>>();

        public bool IsAccessoryAttached(AccessoryEnums.AccessoryType accessory) => AccessoryFeatures.ContainsKey(accessory);

        public DeviceEnums.DeviceType GetDevice() => ThisDevice;

        /// <summary>The product name; "unknown" for a machine the hub does not know (the menu then shows no card for it).</summary>
        public string GetDisplayName() => ThisDevice == DeviceEnums.DeviceType.Unknown ? "unknown" : ThisDevice.ToString();

        public Collection<DeviceEnums.DeviceFeature> GetDeviceFeatures(DeviceEnums.DeviceType device) =>
            new Collection<DeviceEnums.DeviceFeature>(device == ThisDevice ? DeviceFeatures.ToList() : new List<DeviceEnums.DeviceFeature>());

        public Collection<DeviceEnums.DeviceFeature> GetAccessoryFeatures(AccessoryEnums.AccessoryType accessory) =>
            new Collection<DeviceEnums.DeviceFeature>(AccessoryFeatures.TryGetValue(accessory, out var features) ? features.ToList() : new List<DeviceEnums.DeviceFeature>());

        public bool IsOmenOptionalDeviceExist(OmenOptionalDeviceEnum device) => OmenOptionalDevices.ContainsKey(device);

        public Collection<DeviceEnums.DeviceFeature> GetOmenOptionalFeatures(OmenOptionalDeviceEnum device) =>
            new Collection<DeviceEnums.DeviceFeature>(OmenOptionalDevices.TryGetValue(device, out var features) ? features.ToList() : new List<DeviceEnums.DeviceFeature>());

        private static string[] Names(string list, char separator) =>
            (list ?? string.Empty).Split(separator, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);

        private static Collection<DeviceEnums.DeviceFeature> Features(string list, char separator) =>
            new Collection<DeviceEnums.DeviceFeature>(Names(list, separator).Where(name => Enum.TryParse(name, true, out DeviceEnums.DeviceFeature _))
                .Select(name => Enum.Parse<DeviceEnums.DeviceFeature>(name, true)).ToList());

        /// <summary>Orders the features as the enumeration lists them.</summary>
        public Collection<DeviceEnums.DeviceFeature> SortDeviceFeatures(Collection<DeviceEnums.DeviceFeature> features) =>
            new Collection<DeviceEnums.DeviceFeature>(features.OrderBy(f => f).ToList());
    }
}
