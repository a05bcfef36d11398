/*
 * Adapts the shared keyboard lighting model to notebook per-key RGB keyboards. It resolves the
 * device type once from DeviceModel and caches it, and each device-specific member switches on
 * that type. The type selects the light-studio and Windows-lighting constant, the USB vendor and
 * product IDs used to open the device, the embedded key-layout JSON, the color slots that are
 * zeroed and the default animation list. The parameterless constructor creates the pipe client and
 * profile storage on a background task, so both may still be null just after construction.
 */
using Hp.Bridge.Client.SDKs.McuSDK2;
using Hp.Bridge.Client.SDKs.McuSDK2.General.Enums;
using IXVEVO.Omen.Core.Common;
using IXVEVO.Omen.Core.Common.Extensions;
using IXVEVO.Omen.Core.Common.Utilities;
using IXVEVO.Omen.Core.Model.Device.Models;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.DraxLightingModule.Enums;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace IXVEVO.Omen.DraxLightingModule.Models
{
    public class NbPerKeyRgbLightingModel : StarmadeKBLightingModel
    {
        /// <summary>
        /// Cached device type. Unknown means not yet resolved, so the ThisDevice getter keeps
        /// reading DeviceModel.ThisDevice on every access until that returns something other than
        /// Unknown.
        /// </summary>
        DeviceEnums.DeviceType _thisDevice;

        public DeviceEnums.DeviceType ThisDevice
        {
            get
            {
                if (_thisDevice == DeviceEnums.DeviceType.Unknown)
                {
                    _thisDevice = DeviceModel.ThisDevice;
                }

                return _thisDevice;
            }
        }

        public override bool IsLightStudioItem
        {
            get
            {
                // The helper is built on first read and reused after that. Its constant comes from
                // GetOmenDeviceConst, so the device type must be resolvable by the time this
                // property is first read.
                if (lightStudioHelper == null)
                {
                    string valvaraConst = GetOmenDeviceConst();

                    lightStudioHelper = new Core.Common.LightStudio.LightStudioHelper(valvaraConst);
                }

                return lightStudioHelper.IsLightStudioItem;
            }
        }

        public override bool IsWindowsLightingControlEnabled
        {
            get
            {
                if (_windowsLightingHelper == null)
                {
                    string valvaraConst = GetOmenDeviceConst();

                    // Besides the device constant, the helper gets SharedConfigsChangedHandler as
                    // a callback.
                    _windowsLightingHelper = new Core.Common.WindowsLighting.WindowsLightingHelper(valvaraConst, SharedConfigsChangedHandler);
                }

                return _windowsLightingHelper.IsWindowsLightingControlEnabled;
            }
        }

        public NbPerKeyRgbLightingModel()
        {
            // Fire-and-forget task, so the constructor returns before pipeclient and storage are
            // assigned. The pipe name carries the current process's session id, so it differs per
            // Windows session. The storage key carries the device type name, for example
            // "NbPerKeyRgbLighting_VocoLightingControl".
            Task.Run(() =>
            {
                pipeclient = new Core.Common.PipeUtility.PipeClientV2("IXVEVO.Omen.Background.NbPerKeyRgbLightingBg" + System.Diagnostics.Process.GetCurrentProcess().SessionId);
                storage = Features.Services.Profiles.Common.ProfileService.ProfileFactory.CreateProfileStorage("NbPerKeyRgbLighting_" + DeviceModel.ThisDevice);
            });
        }

        /// <summary>
        /// The test constructor pins the device to HendricksPerKeyRGB, so ThisDevice never consults
        /// DeviceModel. It creates no pipe client or storage.
        /// </summary>
        public NbPerKeyRgbLightingModel(bool test) : base(test)
        {
            if (test )
            {
                _thisDevice = DeviceEnums.DeviceType.HendricksPerKeyRGB;
            }
        }

        protected virtual string GetOmenDeviceConst()
        {
            // Fallback for any type not listed below, Unknown included: those devices share
            // Ralph's constant.
            string valvaraConst = "RalphPerKeyRGB";

            switch (ThisDevice)
            {
                case DeviceEnums.DeviceType.CybugPerKeyRGB:
                    valvaraConst = "CybugPerKeyRGB";
                    break;
                case DeviceEnums.DeviceType.RalphPerKeyRGB:
                    valvaraConst = "RalphPerKeyRGB";
                    break;
                case DeviceEnums.DeviceType.HendricksPerKeyRGB:
                    valvaraConst = "HendricksPerKeyRGB";
                    break;
                case DeviceEnums.DeviceType.Brunobear:
                    valvaraConst = "BrunobearPerKeyRGB";
                    break;
                case DeviceEnums.DeviceType.QuakerLightingControl:
                    valvaraConst = "QuakerPerKeyRGB";
                    break;
                case DeviceEnums.DeviceType.VocoLightingControl:
                    valvaraConst = "VocoPerKeyRGB";
                    break;
            }

            return valvaraConst;
        }

        /// <summary>
        /// async void, so callers cannot await completion, and every exception is caught and logged
        /// here. The result is left in _handleIndex, where a value of 0 or less means no device was
        /// opened.
        /// </summary>
        public override async void OpenHandler()
        {
            try
            {
                // Each device type maps to a list of candidate product IDs. Brunobear and Quaker
                // have two, which are tried in order until one opens. Voco also switches to vendor
                // 0xD62 and interface string "mi_03". For a type not listed, the list stays empty,
                // the loop does nothing and _handleIndex keeps its previous value.
                List<int> pidOfCurrentDevice = new List<int>();
                int vid = 0x461;
                string compareString = "mi_02";

                switch (ThisDevice)
                {
                    case DeviceEnums.DeviceType.CybugPerKeyRGB:
                        pidOfCurrentDevice.Add(0x4E9A);
                        break;
                    case DeviceEnums.DeviceType.RalphPerKeyRGB:
                        pidOfCurrentDevice.Add(0x4E9B);
                        break;
                    case DeviceEnums.DeviceType.HendricksPerKeyRGB:
                        pidOfCurrentDevice.Add(0x4F03);
                        break;
                    case DeviceEnums.DeviceType.Brunobear:
                    case DeviceEnums.DeviceType.QuakerLightingControl:
                        pidOfCurrentDevice.Add(0x4F11);
                        pidOfCurrentDevice.Add(0x4F1E);
                        break;
                    case DeviceEnums.DeviceType.VocoLightingControl:
                        pidOfCurrentDevice.Add(0x1A32);
                        vid = 0xD62;
                        compareString = "mi_03";
                        break;
                }

                foreach (int pid in pidOfCurrentDevice)
                {
                    // A positive index from OpenDevice means success and ends the search.
                    // Otherwise the next candidate PID is tried, overwriting the failed result.
                    _handleIndex = await McuGeneralHelper.OpenDevice(pid, vid, compareString);

                    if (_handleIndex > 0) break;
                }

                if (_handleIndex <= 0)
                {
                    this.LogWarn("NbPerKeyRgbLightingModel (OpenHandler): Failed");
                }
            }
            catch (Exception ex)
            {
                this.LogError("NbPerKeyRgbLightingModel (OpenHandler): " + ex.Message);
                VSAppCenterLogger.Instance.SendEvent("RpcCallEvent", "NbPerKeyRgbLightingModel (OpenHandler): " + ex.Message);
            }
        }

        public override List<string[]> GetKeyLayout(KeyboardLang keyboardLang)
        {
            // Resource names are built from the enum name. For example, HendricksPerKeyRGB with JP
            // first tries "...PerKey.HendricksPerKeyRGBKBKeysJPData.json" and then falls back to
            // "...HendricksPerKeyRGBKBKeysGlobalData.json". If neither is embedded, keys stays
            // null and the StreamReader constructor throws ArgumentNullException.
            string productName = ThisDevice.ToString();
            string resourceName = $"IXVEVO.Omen.DraxLightingModule.JSON.PerKey.{productName}KBKeys{KeyboardLang.Global}Data.json";
            string keyboardLangResourceName = $"IXVEVO.Omen.DraxLightingModule.JSON.PerKey.{productName}KBKeys{keyboardLang}Data.json";
            Stream keys = Assembly.GetExecutingAssembly().GetManifestResourceStream(keyboardLangResourceName);

            if (keys == null)
            {
                keys = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
            }

            TextReader tReader = new StreamReader(keys);
            // The whole resource is read and deserialized as a list of string arrays before both
            // the stream and the reader are disposed.
            List<string[]> deserializedKeys = Newtonsoft.Json.JsonConvert.DeserializeObject<List<string[]>>(tReader.ReadToEnd());
            keys.Dispose();
            tReader.Dispose();

            return deserializedKeys;
        }

        public override async Task<KeyboardLang> GetKeyboardLang()
        {
            try
            {
                // Every device type handled in this class returns Global without querying the
                // hardware. Only other device types reach the SDK call, which needs an open
                // handle.
                switch (ThisDevice)
                {
                    case DeviceEnums.DeviceType.CybugPerKeyRGB:
                    case DeviceEnums.DeviceType.RalphPerKeyRGB:
                    case DeviceEnums.DeviceType.HendricksPerKeyRGB:
                    case DeviceEnums.DeviceType.Brunobear:
                    case DeviceEnums.DeviceType.QuakerLightingControl:
                    case DeviceEnums.DeviceType.VocoLightingControl:
                        // all new devices kb language are same as before.
                        return KeyboardLang.Global;
                }

                var result = await McuGeneralHelper.GetKeyboardLanguage(handleIndex);

                // Item2 of the SDK result holds the language, which is then mapped to the UI enum.
                return ConvertFromSDKEnumToUIMainEnum(result.Item2);
            }
            catch (Exception ex)
            {
                this.LogError("NbPerKeyRgbLightingModel (GetKeyboardLang): " + ex.Message);
                VSAppCenterLogger.Instance.SendEvent("RpcCallEvent", "NbPerKeyRgbLightingModel (GetKeyboardLang): " + ex.Message);
            }


            return KeyboardLang.Global;
        }

        /// <summary>
        /// Only Japanese and English2 have their own UI values, JP and UK_English. Every other SDK
        /// language maps to Global.
        /// </summary>
        protected static KeyboardLang ConvertFromSDKEnumToUIMainEnum(KeyboardLanguage keyboardLanguage)
        {
            switch (keyboardLanguage)
            {
                case KeyboardLanguage.Japanese:
                    return KeyboardLang.JP;
                case KeyboardLanguage.English2:
                    return KeyboardLang.UK_English;
                default:
                    return KeyboardLang.Global;
            }
        }

        /// <summary>
        /// Zeroes the R, G and B entries at positions listed per device, in all three arrays alike.
        /// Ralph, Hendricks, Brunobear and Quaker use the base class positions. Cybug and Voco use
        /// their own ranges. Any other device type leaves the arrays unchanged.
        /// </summary>
        public override void SetNullBytes(byte[] colorR, byte[] colorG, byte[] colorB)
        {
            switch (ThisDevice)
            {
                case DeviceEnums.DeviceType.CybugPerKeyRGB:
                    // 48-P203229-895, for your ref
                    SetNullBytesTo0(39, 42, colorR, colorG, colorB); //hyperx backlight colors on keys 0-3
                    SetNullBytesTo0(47, 60, colorR, colorG, colorB); //media keys and fn lock
                    SetNullBytesTo0(102, 107, colorR, colorG, colorB); //arrow keys 1,2,3
                    SetNullBytesTo0(108, 120, colorR, colorG, colorB); //arrow keys 4 and <- and /?shift
                    SetNullBytesTo0(141, 143, colorR, colorG, colorB); //right side logo lights 
                    SetNullBytesTo0(149, 150, colorR, colorG, colorB);
                    SetNullBytesTo0(161, 163, colorR, colorG, colorB);
                    break;
                case DeviceEnums.DeviceType.RalphPerKeyRGB:
                case DeviceEnums.DeviceType.HendricksPerKeyRGB:
                case DeviceEnums.DeviceType.Brunobear:
                case DeviceEnums.DeviceType.QuakerLightingControl:
                    base.SetNullBytes(colorR, colorG, colorB);
                    break;
                case DeviceEnums.DeviceType.VocoLightingControl:
                    // Voco's positions differ from Cybug's and from the base class's, so it gets
                    // its own ranges.
                    SetNullBytesTo0(57, 58, colorR, colorG, colorB);
                    SetNullBytesTo0(90, 103, colorR, colorG, colorB);
                    SetNullBytesTo0(104, 120, colorR, colorG, colorB);
                    break;
            }
        }

        /// <summary>
        /// The base list is always computed first. For Voco it is discarded and replaced by the
        /// embedded KbAnimationDefaultSetting_Voco.json, while every other device keeps the base
        /// defaults.
        /// </summary>
        protected override List<KBLightingAniEffectInfo> GetDefaultEffectList()
        {
            var defaultList = base.GetDefaultEffectList();

            if (ThisDevice == DeviceEnums.DeviceType.VocoLightingControl)
            {
                using (var stream = Core.Model.DataStructure.CommonDataStructureHelper.GetAJsonStreamFromCommonDataStructure("IXVEVO.Omen.Core.Model.DataStructure.Modules.RgbKbLighting.JSON.KbAnimationDefaultSetting_Voco.json"))
                {
                    defaultList = Newtonsoft.Json.JsonConvert.DeserializeObject<List<KBLightingAniEffectInfo>>(new StreamReader(stream).ReadToEnd());
                }
            }

            return defaultList;
        }
    }
}
