/*
 * Gathers device, locale and platform attributes as plain strings. Each getter is standalone and
 * keeps no state. Device family, model, system ID and attached third-party devices come from
 * DeviceModel. Hardware type, product number and platform code are read from values under one HKLM
 * key. Country comes either from the feature-toggle service or from the current OS culture.
 * Several getters catch failures, log them through OMENEventSource and substitute a placeholder.
 * GetCountryNameFromOS instead returns an empty string when its lookup throws.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using IXVEVO.Omen.Core.Utilities;
using IXVEVO.Omen.Core.Model.Device.Models;
using static IXVEVO.Omen.Core.Model.Device.Models.DeviceEnums;
using IXVEVO.Omen.Core.Utilities.Settings;
using IXVEVO.Omen.Core.Common.Utilities;

namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Utils
{
    public static class SharedAnalyticsUtil
    {
        /// <summary>
        /// Used when none of the DeviceModel family flags in GetPlatformName is true.
        /// </summary>
        private const string PLATFORM_NAME_OTHER = "Other";
        private const string PLATFORM_NAME_HPOMEN = "IXVEVO OMEN";
        private const string PLATFORM_NAME_HPPAVILION = "IXVEVO Pavilion Gaming";
        private const string PLATFORM_NAME_HPENVY = "IXVEVO ENVY";
        private const string PLATFORM_NAME_HPOTHER = "IXVEVO Other";
        private const string PLATFORM_NAME_HPSPECTRE = "IXVEVO Spectre";
        private const string PLATFORM_NAME_HPENVYAIO = "IXVEVO Envy AIO";
        private const string PLATFORM_NAME_HPVICTUS = "IXVEVO Victus";
        private const string PLATFORM_NAME_HPOPP = "IXVEVO OPP";
        private const string PLATFORM_NAME_HPPAVILIONBRAND = "IXVEVO Pavilion Brand";
        /// <summary>
        /// Placeholder from the two country-code/name getters that use it, GetHardwareType and
        /// GetPlatformNumber; the model, code, system-ID and third-party-device getters use N/A
        /// instead.
        /// </summary>
        private const string UNKNOWN = "Unknown";
        private const string NOT_AVAILABLE = "N/A";
        private const string PLATFORM_CODE = "platformcode";
        /// <summary>
        /// Registry subkey under HKLM that GetHardwareType, GetPlatformNumber and GetPlatformCode
        /// read, each with its own value name.
        /// </summary>
        private const string DEVICE_INFO_PATH = @"SOFTWARE\MellaDor\System Properties";
        private const string HARDWARE_TYPE = "hardwaretype";
        private const string PRODUCT_NUMBER = "productnumber";

        public static string GetPlatformName()
        {
            // The flags are tested in a fixed order and the first true one wins, so a device
            // reporting both IsOmen and IsHP is named IXVEVO OMEN.
            var platformName = PLATFORM_NAME_OTHER;
            if (DeviceModel.IsOmen)
            {
                platformName = PLATFORM_NAME_HPOMEN;
            }
            else if (DeviceModel.IsVictus)
            {
                platformName = PLATFORM_NAME_HPVICTUS;
            }
            else if (DeviceModel.IsEnvy)
            {
                platformName = PLATFORM_NAME_HPENVY;
            }
            else if (DeviceModel.IsSpectre)
            {
                platformName = PLATFORM_NAME_HPSPECTRE;
            }
            else if (DeviceModel.IsEnvyAIO)
            {
                platformName = PLATFORM_NAME_HPENVYAIO;
            }
            else if (DeviceModel.IsPavilion)
            {
                platformName = PLATFORM_NAME_HPPAVILIONBRAND;
            }
            else if (DeviceModel.IsOPP)
            {
                platformName = PLATFORM_NAME_HPOPP;
            }
            else if (DeviceModel.IsHP)
            {
                platformName = PLATFORM_NAME_HPOTHER;
                // Within the generic branch, Pavilion Gaming devices get their own name; others
                // fall back to "IXVEVO Other".
                if( DeviceModel.ThisDevice == DeviceType.HP_PAVILION_GAMING )
                {
                    platformName = PLATFORM_NAME_HPPAVILION;
                }
            }

            return platformName;
        }

        public static async Task<string> GetCountryNameFromIPAsync()
        {
            try
            {
                string countryCode = await FeatureToggle.Instance.GetCountryCodeAsync();
                // RegionInfo is built before the emptiness check, so a null or unrecognised code
                // throws here and the catch turns it into Unknown; a code such as GB yields United
                // Kingdom.
                string countryName = new RegionInfo(countryCode).EnglishName;
                OMENEventSource.Log.Info($"GetCountryNameFromIPAsync: ISO Code: {countryCode}, English name: {countryName}");
                if (string.IsNullOrWhiteSpace(countryCode))
                {
                    return UNKNOWN;
                }

                return countryName;
            }
            catch (Exception ex)
            {
                OMENEventSource.Log.Error(ex.ToString());
                return UNKNOWN;
            }
        }

        public static string GetOSCultureInfo()
        {
            string currentCulture = CultureInfo.CurrentCulture.Name;
            OMENEventSource.Log.Info($"GetOSCultureInfo: {currentCulture}");
            return currentCulture;
        }

        public static string GetISOCountryCodeFromOS()
        {
            string osRegionName = string.Empty;
            try
            {
                // The current culture name goes to RegionInfo, so en-US maps to the region code
                // US; a name RegionInfo rejects throws, and the result ends as Unknown.
                var osRegion = new RegionInfo(new CultureInfo(CultureInfo.CurrentCulture.Name).Name);
                OMENEventSource.Log.Info($"GetISOCountryCodeFromOS: ISO Region name: {osRegion?.TwoLetterISORegionName}");
                osRegionName = osRegion?.TwoLetterISORegionName;
            }
            catch (Exception ex)
            {
                OMENEventSource.Log.Error($"GetISOCountryCodeFromOS: exception: {ex.Message}");
            }

            // A null or whitespace-only region code is also reported as Unknown.
            osRegionName = string.IsNullOrWhiteSpace(osRegionName) ? UNKNOWN : osRegionName;
            OMENEventSource.Log.Info($"GetISOCountryCodeFromOS: {osRegionName}");
            return osRegionName;
        }

        public static string GetCountryNameFromOS()
        {
            string osRegionCountryName = string.Empty;
            try
            {
                var osRegion = new RegionInfo(new CultureInfo(CultureInfo.CurrentCulture.Name).Name);
                OMENEventSource.Log.Info($"GA4:GetOSCountryName ISO Region name: {osRegion?.TwoLetterISORegionName}");
                // For the culture en-US, the code US goes through GetCountryFromRegion and returns
                // United States.
                osRegionCountryName = GetCountryFromRegion(osRegion?.TwoLetterISORegionName);
                if (string.IsNullOrWhiteSpace(osRegionCountryName))
                {
                    // Falls back to the localized display name only when the English name is
                    // blank.
                    osRegionCountryName = osRegion.DisplayName;
                }
            }
            catch (Exception ex)
            {
                // After an exception the empty initial value is returned, not a placeholder.
                OMENEventSource.Log.Error($"GA4:GetOSCountryName : exception: {ex.Message}");
            }

            OMENEventSource.Log.Info($"GA4:GetOSCountryName : {osRegionCountryName}");
            return osRegionCountryName;
        }

        // Generic way to define the country name based on the ISO Region
        private static string GetCountryFromRegion(string region)
        {
            // Throws for a null or unrecognised code; the only caller catches that.
            var regionInfo = new RegionInfo(region);
            return regionInfo.EnglishName;
        }

        public static string GetHardwareType()
        {
            var hardwareType = string.Empty;
            try
            {
                // Success is judged by the out value rather than the returned flag: null or empty
                // becomes Unknown, while a whitespace-only value is returned as is.
                OmenCommandCenterSettingsProvider.TryGetValueFromHKLM(DEVICE_INFO_PATH, HARDWARE_TYPE,
                    out string value);
                hardwareType = value;
            }
            catch (Exception ex)
            {
                OMENEventSource.Log.Error($"GetHardwareType: exception: {ex.Message}");
            }

            hardwareType = string.IsNullOrEmpty(hardwareType) ? UNKNOWN : hardwareType;
            OMENEventSource.Log.Info($"GetHardwareType: {hardwareType}");
            return hardwareType;
        }

        public static string GetPlatformNumber()
        {
            var platformNumber = string.Empty;
            try
            {
                // Same pattern as GetHardwareType, reading the product number value instead.
                OmenCommandCenterSettingsProvider.TryGetValueFromHKLM(DEVICE_INFO_PATH, PRODUCT_NUMBER,
                    out string value);
                platformNumber = value;
            }
            catch (Exception ex)
            {
                OMENEventSource.Log.Error($"GetPlatformNumber: exception: {ex.Message}");
            }

            platformNumber = string.IsNullOrEmpty(platformNumber) ? UNKNOWN : platformNumber;
            OMENEventSource.Log.Info($"GetPlatformNumber: {platformNumber}");
            return platformNumber;
        }

        public static string GetPlatformModel()
        {
            string platformModel = string.Empty;
            try
            {
                // Enum ToString yields the member name, or the number itself when the value has no
                // named member.
                platformModel = DeviceModel.DeviceType.ToString();
            }
            catch (Exception ex)
            {
                OMENEventSource.Log.Error($"CD46 Exception: {ex}");
            }

            return string.IsNullOrWhiteSpace(platformModel) ? NOT_AVAILABLE : platformModel;
        }

        public static string GetPlatformCode()
        {
            // With no try/catch here, an exception from the settings provider reaches the caller;
            // blank or whitespace values become N/A.
            OmenCommandCenterSettingsProvider.TryGetValueFromHKLM(
                DEVICE_INFO_PATH, PLATFORM_CODE, out string platformCode);

            return string.IsNullOrWhiteSpace(platformCode) ? NOT_AVAILABLE : platformCode;
        }

        public static string GetSystemId()
        {
            // Null, empty or whitespace IDs are all reported as N/A.
            var sysId = DeviceModel.ThisSystemID;
            return string.IsNullOrWhiteSpace(sysId) ? NOT_AVAILABLE : sysId;
        }

        public static string GetAttached3rdPartyDevices()
        {
            // Two attached devices A and B give "A, B"; an empty collection joins to an empty
            // string and becomes N/A.
            var attached3PDevices = string.Join(", ", DeviceModel.AttachedThirdPartyDevices.ToArray());
            return string.IsNullOrWhiteSpace(attached3PDevices) ? NOT_AVAILABLE : attached3PDevices;
        }
    }
}
