/*
 * Maps device-information fields to fixed custom-dimension index numbers. Every member has an
 * explicit value, and the numbering has gaps, so the numbers are keys and not positions.
 */
using System;

namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Enums
{
    /// <summary>
    /// The Enum for CustomDimension Name in Device information in App Launch event

    /// </summary>
    public enum DeviceInfoCustomDimensionNames
    {
        /// <summary>
        /// Values start at 3, so default(DeviceInfoCustomDimensionNames) is 0, which matches no
        /// member.
        /// </summary>
        ProductReleaseFlag = 3,
        SystemID = 4,
        ModuleAvailabilityTag = 5,
        ModuleLoadedTag = 6,
        RegisteredCountry = 7,
        RegisteredLanguage = 8,
        SKU = 9,
        LocalizationCode = 10,
        HardwareType = 11,
        PlatformCode = 12,
        PlatformNumber = 13,
        PlatformName = 14,
        Cycle = 15,
        ProductSegment = 16,
        IPCountry = 17,
        OSCountry = 18,
        ModuleName = 19,
        /// <summary>
        /// Numbering jumps here from 19 to 46, and later from 63 to 68 and from 89 to 91. Because
        /// each member keeps its explicit number, inserting a member never shifts the existing
        /// ones.
        /// </summary>
        ModelPlatform = 46,
        EntryPoint = 49,
        CurrentTPMVersion = 50,
        CurrentIsenWebServiceVersion = 51,
        CurrentOCCGameStreamClientVersion = 52,
        OnImageOCCGameClientVersion = 53,
        OnImageOCCVersion = 54,
        UpdateFromVersion = 55,
        UpdateToVersion = 56,
        UpdateSource = 57,
        ClientID = 58,
        HostID = 59,
        Role = 60,
        AutoSignIn = 61,
        GameLaunchMode = 62,
        GameWindowSize = 63,
        NumberOfActiveCores = 68,
        PlatformManufacturer = 84,
        CpuName = 85,
        CpuManufacturer = 86,
        GpuName = 87,
        GpuManufacturer = 88,
        MemoryAvailable = 89,
        HPIDIsLoggedIn = 91,
        CpuFanMode = 92,
        BornOnDate = 93,
        CloudID = 94,
        OsBuildVersion = 98,
        GPUMemoryAvailable = 99,
        BluetoothPeripherals = 100,
        RAMModule = 101

    }


}
