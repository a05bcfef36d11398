/*
 * Adapts the per-key RGB keyboard model to the two Dojo device types. It supplies the device name,
 * the USB identifiers used to open the device, the key layout from embedded JSON with a
 * Global-language fallback, and the keyboard language read through the MCU SDK. It also supplies
 * the Dojo default animation list and registry-backed helpers for clearing settings and writing
 * zone colours. Device-specific branches cover only SonicDojo and SonicDojoCe; any other device
 * gets the base or default behaviour.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Hp.Bridge.Client.SDKs.McuSDK2;
using Hp.Bridge.Client.SDKs.McuSDK2.General.Enums;
using IXVEVO.Omen.Core.Common.Extensions;
using IXVEVO.Omen.Core.Common.Utilities;
using IXVEVO.Omen.Core.Model.Device.Models;
using IXVEVO.Omen.Core.Model.DataStructure;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.Core.UI.Common.ViewModels;
using IXVEVO.Omen.DraxLightingModule.Enums;
using Newtonsoft.Json;
using Assembly = System.Reflection.Assembly;
using DeviceType = IXVEVO.Omen.Core.Model.Device.Models.DeviceEnums.DeviceType;
using IXVEVO.Omen.Core.Common;

namespace IXVEVO.Omen.DraxLightingModule.Models
{
    public class DojoKbLightingModel : NbPerKeyRgbLightingModel
    {
        public DojoKbLightingModel() : base() { }
        /// <summary>
        /// Yields "Vibrance" for SonicDojoCe and "Dojo" for SonicDojo or any other device.
        /// </summary>
        protected override string GetOmenDeviceConst()
        {
            string currentDeviceName = "Dojo";
            switch (ThisDevice)
            {
                case DeviceType.SonicDojo:
                    currentDeviceName = "Dojo";
                    break;
                case DeviceType.SonicDojoCe:
                    currentDeviceName = "Vibrance";
                    break;
            }

            return currentDeviceName;
        }
        /// <summary>
        /// Being async void, callers cannot await completion or see exceptions; failures are only
        /// logged here.
        /// </summary>
        public override async void OpenHandler()
        {
            try
            {
                var pids = new List<int>();
                var vid = 0x0461;
                var compareString = "mi_02";
                // Both Dojo types use PID 0x54BF, VID 0x0D62 and interface "mi_03"; any other
                // device leaves the list empty, so the open loop never runs.
                switch (ThisDevice)
                {
                    case DeviceType.SonicDojo:
                        pids.Add(0x54BF);
                        vid = 0x0D62;
                        compareString = "mi_03";
                        break;
                    case DeviceType.SonicDojoCe:
                        pids.Add(0x54BF);
                        vid = 0x0D62;
                        compareString = "mi_03";
                        break;
                }

                foreach (var pid in pids)
                {
                    _handleIndex = await McuGeneralHelper.OpenDevice(pid, vid, compareString);
                    // Stops at the first PID that yields a positive handle; a result of zero or
                    // less counts as failure.
                    if (_handleIndex > 0) break;
                }

                if (_handleIndex <= 0)
                {
                    this.LogWarn($"NbPerKeyRgbLightingModel (OpenHandler): Failed", nameof(OpenHandler));
                }
            }
            catch (Exception x)
            {
                this.LogError($"NbPerKeyRgbLightingModel (OpenHandler): {x.Message}", nameof(OpenHandler));
                VSAppCenterLogger.Instance.SendEvent("RpcCallEvent", $"NbPerKeyRgbLightingModel (OpenHandler): {x.Message}");
            }
        }

        /// <summary>
        /// With SonicDojo and some language L, the resource is
        /// "...PerKey.SonicDojoKBKeysLData.json"; if that is not embedded, the Global file is used.
        /// </summary>
        public override List<string[]> GetKeyLayout(KeyboardLang keyboardLang)
        {
            string currentDevice = ThisDevice.ToString();

            //Default is global model;
            string globalFileName = $"IXVEVO.Omen.DraxLightingModule.JSON.PerKey.{currentDevice}KBKeys{KeyboardLang.Global}Data.json";
            string fileName = $"IXVEVO.Omen.DraxLightingModule.JSON.PerKey.{currentDevice}KBKeys{keyboardLang}Data.json";
            var jsonStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(fileName);
            if (jsonStream == null)
            {
                jsonStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(globalFileName);
            }
            // If neither resource exists, jsonStream is null here and the StreamReader constructor
            // throws.
            TextReader tr = new StreamReader(jsonStream);
            List<string[]> deviceKeySet = JsonConvert.DeserializeObject<List<string[]>>(tr.ReadToEnd());
            jsonStream.Dispose();
            tr.Dispose();
            return deviceKeySet;
        }

        public override async Task<KeyboardLang> GetKeyboardLang()
        {
            try
            {
                var model = ThisDevice;
                // Item2 of the SDK result holds the language, which is mapped to the UI enum
                // below.
                var result = await McuGeneralHelper.GetKeyboardLanguage((int)handleIndex);

                var sdkReturnLang = result.Item2;
                var uiEnumLang = ConvertFromSDKEnumToUIMainEnum(sdkReturnLang);
                this.LogInfo($"SDK return language: {sdkReturnLang.ToString()}, UI enum language: {uiEnumLang.ToString()}", nameof(GetKeyboardLang));

                return uiEnumLang;

            }
            catch (Exception x)
            {
                this.LogError($"DojoKbLightingModel (GetKeyboardLang): {x.Message}", nameof(GetKeyboardLang));
                VSAppCenterLogger.Instance.SendEvent("RpcCallEvent", $"DojoKbLightingModel (GetKeyboardLang): {x.Message}");
            }

            // Reached only after an exception, so any SDK failure yields the Global layout.
            return KeyboardLang.Global;
        }

        /// <summary>
        /// Only the Dojo types pass bounds 175 and 180 to the base helper for all three channel
        /// arrays; other devices leave the arrays untouched.
        /// </summary>
        public override void SetNullBytes(byte[] colorR, byte[] colorG, byte[] colorB)
        {
            switch (ThisDevice)
            {
                case DeviceType.SonicDojo:
                case DeviceType.SonicDojoCe:
                    SetNullBytesTo0(175, 180, colorR, colorG, colorB);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// For the Dojo types the base list is replaced wholesale by the embedded default JSON, not
        /// merged with it.
        /// </summary>
        protected override List<KBLightingAniEffectInfo> GetDefaultEffectList()
        {
            var aniEffectArray = base.GetDefaultEffectList();
            switch (ThisDevice)
            {
                case DeviceType.SonicDojo:
                case DeviceType.SonicDojoCe:
                    using (Stream animationJsonStream = CommonDataStructureHelper.GetAJsonStreamFromCommonDataStructure("IXVEVO.Omen.Core.Model.DataStructure.Modules.RgbKbLighting.JSON.KbAnimationDefaultSetting_Voco.json"))
                    {
                        aniEffectArray = JsonConvert.DeserializeObject<List<KBLightingAniEffectInfo>>(
                                                new StreamReader(animationJsonStream).ReadToEnd());
                    }
                    break;
            }
            return aniEffectArray;
        }

        /// <summary>
        /// Subkeys go first, then the named values; the first exception stops the remaining
        /// deletions and is only logged.
        /// </summary>
        public void DeleteAllUserSetting()
        {
            try
            {
                var keys = storage.GetSubKeyNames();
                foreach(var key in keys)
                {
                    storage.DeleteSubKey(key);
                }
                
                storage.DeleteValue("LightsOn");
                storage.DeleteValue("KbLightingMode");
                storage.DeleteValue("AniEffect");
                storage.DeleteValue("LastRedCommand");
                storage.DeleteValue("LastGreenCommand");
                storage.DeleteValue("LastBlueCommand");
            }
            catch (Exception x)
            {
                this.LogError($"DojoKbLightingModel Exception (DeleteAllUserSetting): {x.Message}", nameof(DeleteAllUserSetting));
            }
        }

        /// <summary>
        /// Does nothing outside Static mode; a named mode's stored subkey is deleted first, then
        /// the base overload runs with its third argument true.
        /// </summary>
        public override void SetKeyColor(ObservableCollection<KBLightingInfoValue> keysCollection, bool isSetLightingOn = false, string modeName = "")
        {
            if (KeyboardMode != KeyboardMode.Static)
            {
                return;
            }

            if (!string.IsNullOrEmpty(modeName))
            {
                storage.DeleteSubKey(modeName);
            }
            
            {
                SetKeyColor(keysCollection, isSetLightingOn, true);
            }
        }

        /// <summary>
        /// Persists the given colour data through WriteKeyColor.
        /// </summary>
        public override void SetKeyColor(KBStaticModeColorData colorData, ObservableCollection<KBLightingInfoValue> keysCollection, bool isSetLightingOn = false)
        {
            WriteKeyColor(colorData);
        }

        /// <summary>
        /// For index 2 the subkey is "Multizone\2"; if CreateSubKey returns false, neither the name
        /// nor the colour is written.
        /// </summary>
        public void WriteZoneColor(MultiZoneData zoneItem)
        {
            var subKey = $@"{KbStaticMode.Multizone}\{zoneItem.Index.ToString()}";
            if (!storage.CreateSubKey(subKey))
            {
                return;
            }
            storage.SetValue(subKey, "zoneName", zoneItem.Name);
            storage.SetValue(subKey, "zoneColor", zoneItem.Color.ToString());
        }
    }
}
