using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Hp.Bridge.Client.SDKs.McuSDK2;
using Hp.Bridge.Client.SDKs.McuSDK2.General.Enums;
using IXVEVO.Omen.Core.Model.Device.Models;
using IXVEVO.Omen.DraxLightingModule.Enums;
using IXVEVO.Omen.DraxLightingModule.Models;
using Xunit;

namespace IXVEVO.Tests.Lighting
{
    /// <summary>
    /// The keyboard static page loads the key layout of the language the controller reports and sends
    /// one byte per layout row and colour, with the positions the device reserves blanked.
    /// The models' constructors build a brush and open the device, so the models are taken without
    /// them; the methods used here read only the device type (IXVEVO_DEVICE_TYPE, shared with the
    /// menu tests, hence their collection) and the module's embedded layouts.
    /// </summary>
    [Collection("Menu statics")]
    public class KeyboardFrameTests : IDisposable
    {
        public void Dispose()
        {
            Environment.SetEnvironmentVariable(DeviceModel.DeviceTypeVariable, null);
            McuGeneralHelper.KeyboardLanguage = KeyboardLanguage.English;
        }

        private static StarmadeKBLightingModel Model(Type modelType, string deviceType)
        {
            Environment.SetEnvironmentVariable(DeviceModel.DeviceTypeVariable, deviceType);
            return (StarmadeKBLightingModel)RuntimeHelpers.GetUninitializedObject(modelType);
        }

        [Theory]
        [InlineData(KeyboardLanguage.Japanese, KeyboardLang.JP)]
        [InlineData(KeyboardLanguage.English2, KeyboardLang.UK_English)]
        [InlineData(KeyboardLanguage.English, KeyboardLang.Global)]
        public async Task DojoKeyboardLanguage_IsTheOneTheControllerReports(KeyboardLanguage reported, KeyboardLang expected)
        {
            var model = Model(typeof(DojoKbLightingModel), "SonicDojo");
            McuGeneralHelper.KeyboardLanguage = reported;

            Assert.Equal(expected, await model.GetKeyboardLang());
        }

        [Theory]
        [InlineData(typeof(StarmadeKBLightingModel), "Starmade", 35)]
        [InlineData(typeof(DojoKbLightingModel), "SonicDojo", 5)]
        [InlineData(typeof(DojoKbLightingModel), "SonicDojoCe", 5)]
        public void StaticFrame_SpansTheLayout_AndBlanksTheReservedPositions(Type modelType, string deviceType, int reserved)
        {
            var model = Model(modelType, deviceType);
            // No JP layout is embedded for these keyboards: the global one is used.
            int keys = model.GetKeyLayout(KeyboardLang.JP).Count;
            byte[] red = Enumerable.Repeat((byte)0xFF, keys).ToArray(), green = (byte[])red.Clone(), blue = (byte[])red.Clone();

            model.SetNullBytes(red, green, blue);

            Assert.Equal(reserved, red.Count(b => b == 0));
            Assert.True(red.SequenceEqual(green) && red.SequenceEqual(blue));
            Assert.Equal(0xFF, red[0]);
        }
    }
}
