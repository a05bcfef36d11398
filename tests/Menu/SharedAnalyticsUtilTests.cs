/*
 * Pins how SharedAnalyticsUtil.GetPlatformName picks a name from the static DeviceModel brand
 * flags and the device-type environment variable. Each test sets these process-wide values.
 * Dispose restores the Omen-only flags and clears the variable, so the next test in the "Menu
 * statics" collection starts from a known device.
 */
using System;
using IXVEVO.Omen.Core.Model.Device.Models;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Utils;
using Xunit;

namespace IXVEVO.Tests.Menu
{
    /// <summary>
    /// The platform name the menu's analytics report for the device the device library detects.
    /// </summary>
    [Collection("Menu statics")]
    public class SharedAnalyticsUtilTests : IDisposable
    {
        public void Dispose()
        {
            DeviceModel.IsOmen = true;
            DeviceModel.IsVictus = false;
            DeviceModel.IsHP = false;
            Environment.SetEnvironmentVariable(DeviceModel.DeviceTypeVariable, null);
        }

        [Fact]
        public void FirstBrandInOrderWins()
        {
            DeviceModel.IsOmen = true;
            // With both Omen and Victus set, the Omen name is still returned.
            DeviceModel.IsVictus = true;

            Assert.Equal("IXVEVO OMEN", SharedAnalyticsUtil.GetPlatformName());
        }

        [Theory]
        [InlineData("HP_PAVILION_GAMING", "IXVEVO Pavilion Gaming")]
        [InlineData("Unknown", "IXVEVO Other")]
        public void OtherHpDeviceIsNamedPavilionGamingOnlyForThatType(string deviceType, string name)
        {
            DeviceModel.IsOmen = false;
            DeviceModel.IsHP = true;
            Environment.SetEnvironmentVariable(DeviceModel.DeviceTypeVariable, deviceType);

            Assert.Equal(name, SharedAnalyticsUtil.GetPlatformName());
        }
    }
}
