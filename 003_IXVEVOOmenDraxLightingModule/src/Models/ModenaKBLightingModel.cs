/*
 * Drives a Modena keyboard's per-key RGB lighting through three channels: an MCU device handle
 * opened by the constructor, a named pipe to a background lighting process, and a profile storage
 * that keeps the lights-on flag, the mode, animation effects and static color templates. Setters
 * send commands to the device and, when asked to persist, also write storage and store the
 * lighting to MCU flash. InitializeEffect and InitializeStaticData read the saved settings back
 * and merge them with defaults from embedded JSON; the static data is delivered by publishing it
 * rather than by returning it. Every device call uses the shared handleIndex, so OpenHandler has
 * to finish first, and the constructor blocks until it does.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using IXVEVO.Omen.Core.Common;
using IXVEVO.Omen.Core.Common.Events;
using IXVEVO.Omen.Core.Common.Extensions;
using IXVEVO.Omen.Core.Common.Utilities;
using IXVEVO.Omen.Core.Common.LightStudio;
using IXVEVO.Omen.Core.Common.PipeUtility;
using IXVEVO.Omen.Core.Common.Storage;
using IXVEVO.Omen.Core.Model.DataStructure;
using IXVEVO.Omen.Core.Model.Device.Models;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.Core.UI.Common.ViewModels;
using IXVEVO.Omen.DraxLightingModule.Enums;
using IXVEVO.Omen.DraxLightingModule.Events;
using IXVEVO.Omen.Features.Services.Profiles.Common;
using Hp.Bridge.Client.SDKs.McuSDK2;
using Hp.Bridge.Client.SDKs.McuSDK2.General.Enums;
using Hp.Bridge.Client.SDKs.McuSDK2.General.Enums.Lighting;
using Newtonsoft.Json;
using Prism.Events;

namespace IXVEVO.Omen.DraxLightingModule.Models
{
    public class ModenaKBLightingModel : IKBLightingDraxModel
    {
        /// <summary>
        /// Created lazily on the first read of IsLightStudioItem and reused after that.
        /// </summary>
        private LightStudioHelper lightStudioHelper;
        /// <summary>
        /// Set once by OpenHandler. If opening the device throws, it keeps its default of 0, and
        /// later device calls pass that value.
        /// </summary>
        private int handleIndex;

        public bool IsLightStudioItem
        {
            get
            {
                if (lightStudioHelper == null)
                {
                    lightStudioHelper = new LightStudioHelper("ModenaPerKeyRGB");
                }

                return lightStudioHelper.IsLightStudioItem;
            }
        }

        //Modena support disable windows lighting control.
        public bool IsWindowsLightingControlEnabled => false;

        /// <summary>
        /// Windows lighting control is fixed to false here, so this always equals
        /// IsLightStudioItem.
        /// </summary>
        public bool IsLightingControlledByOther => IsLightStudioItem || IsWindowsLightingControlEnabled;

        /// <summary>
        /// The pipe name ends with the current process's session id, so each session addresses its
        /// own background lighting pipe.
        /// </summary>
        private readonly PipeClientV2 pipeclient = new PipeClientV2(string.Concat("IXVEVO.Omen.Background.ModenaLightingBg", Process.GetCurrentProcess().SessionId.ToString()), null, false);
        /// <summary>
        /// Top-level values are LightsOn, KbLightingMode, AniEffect, StaticTemplate and the
        /// Last*Command arrays. Subkeys are named by effect number for animation settings and by
        /// KbStaticMode name for static templates.
        /// </summary>
        private readonly IStorage storage = Features.Services.Profiles.Common.ProfileService.ProfileFactory.CreateProfileStorage("NbPerKeyRgbLighting_Modena", null);

        /// <summary>
        /// Looked up in application resources when the object is built. SetKeyColor compares key
        /// brushes against it to find keys that have no color.
        /// </summary>
        private readonly SolidColorBrush _noColorBackgroundBrush = 
            Application.Current.Resources["GreyishBrownColor"] as SolidColorBrush;

        /// <summary>
        /// Waits on OpenHandler so that handleIndex is set before any method can use it. It then
        /// subscribes to view changes so that closing the window stops the background host.
        /// </summary>
        public ModenaKBLightingModel()
        {
            OpenHandler().Wait();
            OmenPubSubEventBase<DraxLightingEvents<DraxSwitchViews>, DraxSwitchViews>.Instance.Subscribe(OnLightingModuleNavigateChange);
        }

        public SolidColorBrush NoColorBackgroundBrush => _noColorBackgroundBrush;

        public KeyboardMode KeyboardMode
        {
            get
            {
                // LightsOn counts only when it is stored as a string and Convert.ToBoolean reads
                // it as true, for example "True". A missing value or any other type gives Off.
                var isLightsOnObj = storage.GetValue("LightsOn");
                bool isLightOn = false;

                if (isLightsOnObj is string)
                {
                    var isLightsOn = isLightsOnObj as string;
                    isLightOn = Convert.ToBoolean(isLightsOn);
                }

                if (isLightOn)
                {
                    // With the lights on, the stored mode number (0 if absent) is cast to
                    // KeyboardMode. For example, a stored 2 returns (KeyboardMode)2.
                    var tmpMode = GetRegistryValue("KbLightingMode", 0);
                    return (KeyboardMode)tmpMode;

                }

                return KeyboardMode.Off;
            }
        }

        public List<string[]> GetKeyLayout(KeyboardLang keyboardLang)
        {
            // Global selects the global layout file, and every other language selects the UK file.
            // The format string has no placeholders, so the keyboardLang argument does not change
            // the resource name.
            string fileResourceName = string.Format(keyboardLang == KeyboardLang.Global ? "IXVEVO.Omen.DraxLightingModule.JSON.Modena.ModenaKBKeysGlobalData.json" : "IXVEVO.Omen.DraxLightingModule.JSON.Modena.ModenaKBKeysUKData.json", keyboardLang);
            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(fileResourceName);
            TextReader textReader = new StreamReader(stream);
            // The JSON is an array of string arrays, deserialized as they appear in the file.
            List<string[]> keyLayout = JsonConvert.DeserializeObject<List<string[]>>(textReader.ReadToEnd());
            stream.Dispose();
            textReader.Dispose();
            return keyLayout;
        }

        /// <summary>
        /// The current animation effect number, which is 1 when AniEffect has never been saved.
        /// </summary>
        public int AnimationMode => GetRegistryValue("AniEffect", 1);

        /// <summary>
        /// Copies every value under one subkey into a dictionary keyed by value name. On any
        /// exception it returns whatever it had collected so far, possibly an empty dictionary, so
        /// callers get partial data instead of an error.
        /// </summary>
        private Dictionary<string, object> ReadRegistryKeyValueNames(string subKeyName)
        {
            Dictionary<string, object> keyValuePairs = new Dictionary<string, object>();
            try
            {
                var valueNames = storage.GetValueNames(subKeyName);
                foreach (string valueName in valueNames)
                {
                    keyValuePairs.Add(valueName, storage.GetValue(subKeyName, valueName));
                }

                return keyValuePairs;
            }
            catch
            {
                return keyValuePairs;
            }
        }

        /// <summary>
        /// Starts from the default effect list in common JSON. For each effect number 1..N that has
        /// a saved subkey, it adds a copy of that default with the saved values laid over it.
        /// EffectList keys are zero-based: subkey "3" copies DefaultEffectList[2] into
        /// EffectList[2]. Effects without a subkey are absent from EffectList.
        /// </summary>
        public KBAnimationModeData InitializeEffect()
        {
            KBAnimationModeData kBAnimationModeData = new KBAnimationModeData();
            kBAnimationModeData.EffectList = new Dictionary<int, KBLightingAniEffectInfo>();

            //Default setting from json.
            using (Stream stream = CommonDataStructureHelper.GetAJsonStreamFromCommonDataStructure("IXVEVO.Omen.Core.Model.DataStructure.Modules.RgbKbLighting.JSON.KbAnimationDefaultSetting.json"))
            {
                string jsonFileString = new StreamReader(stream).ReadToEnd();
                kBAnimationModeData.DefaultEffectList = JsonConvert.DeserializeObject<List<KBLightingAniEffectInfo>>(jsonFileString);
            }
            try
            {
                //Read current registry.
                kBAnimationModeData.Effect = AnimationMode;
                for (int i = 1; i <= kBAnimationModeData.DefaultEffectList.Count; i++)
                {
                    string subKeyName = i.ToString();
                    var isExist = storage.IsExist(subKeyName, string.Empty);
                    // The block runs only when the subkey exists.
                    if (!isExist.Equals(false))
                    {
                        //If registry exists, start from "DefaultEffectList".
                        KBLightingAniEffectInfo info = new KBLightingAniEffectInfo();
                        //CopyTo.
                        kBAnimationModeData.DefaultEffectList[i - 1].CopyTo(info);
                        kBAnimationModeData.EffectList.Add(i - 1, info);
                        //Read current effect setting.
                        info.Direction = GetRegistryValue("Direction", info.Direction, subKeyName);
                        info.Size = GetRegistryValue("Size", info.Size, subKeyName);
                        info.Scheme = GetRegistryValue("Scheme", info.Scheme, subKeyName);
                        info.Themes = GetRegistryValue("Theme", info.Themes, subKeyName);
                        info.Speed = GetRegistryValue("Speed", info.Speed, subKeyName);

                        // SetAnimationEffect saves ColorArray as a JSON string. When it is missing
                        // or empty, the default colors stay.
                        var colorArrayString = GetRegistryValue("ColorArray", string.Empty, subKeyName);
                        if (!string.IsNullOrEmpty(colorArrayString))
                        {
                            info.ColorArray = JsonConvert.DeserializeObject<List<SolidColorBrush>>(colorArrayString);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On a failure the message is logged, and the data filled so far, including
                // entries already added, is still returned.
                this.LogError("ModenaKbLightingModel (InitializeEffect): " + ex.Message);
            }

            return kBAnimationModeData;
        }

        /// <summary>
        /// Reads a top-level value when subKeyName is null or empty, otherwise a value inside that
        /// subkey. A null result becomes defaultValue. The final cast unboxes, so the stored object
        /// must already be a T: a stored int read as int works, while a stored string read as int
        /// throws InvalidCastException.
        /// </summary>
        private T GetRegistryValue<T>(string keyName, T defaultValue, string subKeyName = null)
        {
            object keyValue = null;
            if (string.IsNullOrEmpty(subKeyName))
            {
                keyValue = storage.GetValue(keyName);
            }
            else
            {
                keyValue = storage.GetValue(subKeyName, keyName);
            }

            if (keyValue == null) keyValue = defaultValue;
            return (T)keyValue;
        }

        private async Task OpenHandler()
        {
            try
            {
                // The device is opened by two numeric ids and the "mi_02" interface name. The
                // returned index is shared by every later device call.
                this.handleIndex = await McuGeneralHelper.OpenDevice(8760, 8137, "mi_02", "");
            }
            catch (Exception ex)
            {
                // Failures are logged and reported, and the constructor still finishes.
                this.LogError("ModenaKBLightingModel (OpenHandler): " + ex.Message);
                VSAppCenterLogger.Instance.SendEvent("RpcCallEvent", "ModenaKBLightingModel (OpenHandler): " + ex.Message);
            }
        }

        /// <summary>
        /// async void: callers cannot await it; exceptions from device or pipe calls are logged
        /// here.
        /// </summary>
        public async void SetAnimationEffect(KBLightingAniEffectInfo effectItem, bool saveToRegistry = false, bool isResetToDefault = false)
        {
            // A null effect does nothing: nothing is written and no command is sent.
            if (effectItem == null) return;
            // A reset takes precedence over saving. It deletes the effect's subkey so the next
            // InitializeEffect falls back to defaults, and it leaves AniEffect unchanged.
            if (isResetToDefault)
            {
                storage.DeleteSubKey(effectItem.Effect.ToString());
            }
            else if (saveToRegistry)
            {
                // Marks this effect as current, then writes its settings under a subkey named by
                // the effect number, but only if that subkey could be created. Enum settings are
                // stored as ints and the colors as a JSON string.
                storage.SetValue("AniEffect", effectItem.Effect);
                var subkeyname = effectItem.Effect.ToString();
                if (storage.CreateSubKey(subkeyname))
                {
                    storage.SetValue(subkeyname, "Scheme", (int)effectItem.Scheme);
                    storage.SetValue(subkeyname, "Theme", (int)effectItem.Themes);
                    storage.SetValue(subkeyname, "Speed", (int)effectItem.Speed);
                    storage.SetValue(subkeyname, "Direction", (int)effectItem.Direction);
                    storage.SetValue(subkeyname, "Size", (int)effectItem.Size);
                    storage.SetValue(subkeyname, "ColorArray", JsonConvert.SerializeObject(effectItem.ColorArray));

                }
            }


            try
            {
                //Beat.
                if (effectItem.Effect == (int)KeyboardLightingConsts.KbEffects.Beat)
                {
                    var msg = new PerseusRevMsg();
                    msg.FuncType = (int)LightingBackgroundFunctionType.Beat;
                    msg.SendParameter = JsonConvert.SerializeObject(effectItem.ColorArray);
                    await this.pipeclient.SendMsgAsync(msg);
                }
                else
                {
                    //Stop Audio Pulse for other ani effects.
                    await StopAudioPulse();

                    if (!await McuGeneralHelper.SetKeyboardLightingOn(this.handleIndex))
                    {
                        this.LogError("ModenaKbLightingModel (SetKeyboardLightingOn): FAIL");
                    }

                    List<Color> colors = null;
                    // Colors are passed only for the Custom scheme; every other scheme passes
                    // null.
                    if ((KeyboardLightingConsts.KbColorScheme)effectItem.Scheme == KeyboardLightingConsts.KbColorScheme.Custom)
                    {
                        colors = new List<Color>();
                        foreach (SolidColorBrush item in effectItem.ColorArray)
                        {
                            colors.Add(item.Color);
                        }
                    }

                    if (!await ModenaKbLightingEffectCommandHelper.SetLightingEffect(this.handleIndex, effectItem.Effect, (int)effectItem.Themes, (int)effectItem.Speed, (int)effectItem.Direction, (int)effectItem.Size, colors))
                    {
                        this.LogError("ModenaKbLightingModel (SetAnimationEffect): FAIL");
                    }
                }

                //Save to MCU flash.
                if (isResetToDefault | saveToRegistry)
                {
                    await McuGeneralHelper.StoreLightingToFlash(this.handleIndex, LightingEffectTarget.Normal);
                }
            }
            catch (Exception ex)
            {
                this.LogError("ModenaKbLightingModel (SetAnimationEffect): " + ex.Message);
            }
        }

        public void SetKeyColor(ObservableCollection<KBLightingInfoValue> keysCollection, bool isSetLightingOn = false, string modeName = "")
        {
            // A non-empty modeName deletes that mode's saved template, then sends the colors and
            // persists them. Otherwise the colors are only sent. The private task is not awaited,
            // so this method returns before the device call finishes.
            if (string.IsNullOrEmpty(modeName).Equals(false))
            {
                storage.DeleteSubKey(modeName);
                SetKeyColor(keysCollection, isSetLightingOn, true);
                return;
            }
            SetKeyColor(keysCollection, isSetLightingOn, false);
        }

        public void SetKeyColor(KBStaticModeColorData colorData, ObservableCollection<KBLightingInfoValue> keysCollection, bool isSetLightingOn = false)
        {
            // The private send is started without awaiting it, and WriteKeyColor then saves the
            // template to storage immediately.
            SetKeyColor(keysCollection, isSetLightingOn, true);
            WriteKeyColor(colorData);
        }
        /// <summary>
        /// Builds three per-channel byte arrays indexed by key position, with 20 extra zero bytes
        /// after the last key: 100 keys give arrays of 120, and entries 100..119 stay 0. The audio
        /// pulse is stopped when the current effect is Beat or when the lights are being turned on.
        /// </summary>
        private async Task SetKeyColor(ObservableCollection<KBLightingInfoValue> keyCollection, bool isSetLightingOn, bool isWriteRegistry)
        {
            //Stop Audio Pulse.
            if (AnimationMode == (int)KeyboardLightingConsts.KbEffects.Beat | isSetLightingOn)
            {
                await StopAudioPulse();
            }

            byte[] colorR = new byte[keyCollection.Count + 20];
            byte[] colorG = new byte[keyCollection.Count + 20];
            byte[] colorB = new byte[keyCollection.Count + 20];

            for (int i = 0; i < keyCollection.Count(); i++)
            {
                SolidColorBrush brush = keyCollection[i].curKeyItem.MenuBackgroundBrush;
                // Brushes are compared by their string form. A key showing the no-color background
                // is sent as the hardware no-color brush instead.
                if (brush.ToString().Equals(NoColorBackgroundBrush.ToString()))
                {
                    brush = KbLightingConst.NoColorHWBrush;
                }

                colorR[i] = brush.Color.R;
                colorG[i] = brush.Color.G;
                colorB[i] = brush.Color.B;
            }

            try
            {
                // Lighting is turned on only when asked. A failure is logged, and the static
                // colors are still sent.
                if (isSetLightingOn && !await McuGeneralHelper.SetKeyboardLightingOn(this.handleIndex))
                {
                    this.LogError("ModenaKbLightingModel (SetKeyboardLightingOn): FAIL");
                }

                if (!await McuGeneralHelper.SetKeyboardStaticLighting(this.handleIndex, colorR, colorG, colorB))
                {
                    this.LogError("ModenaKbLightingModel (SetKeyColor): FAIL");
                }
            }
            catch (Exception ex)
            {
                this.LogError("ModenaKbLightingModel (SetKeyColor): " + ex.Message);
                VSAppCenterLogger.Instance.SendEvent("RpcCallEvent", "ModenaKbLightingModel (SetKeyColor): " + ex.Message);
            }

            //Write registry if need.
            if (isWriteRegistry)
            {
                await McuGeneralHelper.StoreLightingToFlash(this.handleIndex, LightingEffectTarget.Normal);
                storage.SetValue("LastRedCommand", colorR);
                storage.SetValue("LastGreenCommand", colorG);
                storage.SetValue("LastBlueCommand", colorB);
            }
        }

        /// <summary>
        /// Zeroes indices from (inclusive) to to (exclusive) in all three channel arrays.
        /// </summary>
        private static void SetNullBytesTo0(int from, int to, byte[] colorR, byte[] colorG, byte[] colorB)
        {
            for (int i = from; i < to; i++)
            {
                colorR[i] = 0;
                colorG[i] = 0;
                colorB[i] = 0;
            }
        }

        /// <summary>
        /// Records the mode as the current template. It then replaces the mode's subkey completely,
        /// deleting and recreating it, so keys from an earlier save do not remain. If the subkey
        /// cannot be created, nothing more is written. Each key is stored as a value named "Key"
        /// plus its index, with the index as the value: key 15 becomes "Key15" = 15.
        /// </summary>
        private void WriteKeyColor(KBStaticModeColorData colorData)
        {
            storage.SetValue("StaticTemplate", colorData.Mode);
            var modename = ((KbStaticMode)colorData.Mode).ToString();
            storage.DeleteSubKey(modename);

            var isSuccess = storage.CreateSubKey(modename);
            if (isSuccess.Equals(false))
            {
                return;
            }

            if (colorData.Mode == (int)KbStaticMode.Multizone)
            {
                // Each zone gets a nested subkey named by its Index, holding its name, its color
                // string and its key values. A zone whose subkey cannot be created is skipped.
                foreach (var zone in colorData.MultiZones)
                {
                    var subkeyname = modename + @"\" + zone.Index.ToString();
                    isSuccess = storage.CreateSubKey(subkeyname);
                    if (isSuccess.Equals(false))
                    {
                        continue;
                    }

                    storage.SetValue(subkeyname, "zoneName", zone.Name);
                    storage.SetValue(subkeyname, "zoneColor", zone.Color.ToString());
                    foreach (var keyname in zone.KeyList)
                    {
                        storage.SetValue(subkeyname, "Key" + keyname.ToString(), keyname);
                    }
                }
            }
            else
            {
                // SolidColorBrush.ToString gives a color string such as "#FFFF0000", which
                // BrushConverter parses back in InitializeStaticData.
                storage.SetValue(modename, "zone0", colorData.BrushZone0.ToString());
                storage.SetValue(modename, "zone1", colorData.BrushZone1.ToString());
                foreach (var keyname in colorData.keyCollection.Keys)
                {
                    storage.SetValue(modename, "Key" + keyname.ToString(), keyname);
                }
            }
        }

        /// <summary>
        /// English2 maps to UK_English. Every other language, and any error, maps to Global.
        /// </summary>
        private async Task<KeyboardLang> KbLangConvert()
        {
            try
            {
                var KbLang = await McuGeneralHelper.GetKeyboardLanguage(handleIndex);
                if (KbLang.Item2 == KeyboardLanguage.English2)
                {
                    return KeyboardLang.UK_English;
                }
            }
            catch (Exception ex)
            {
                VSAppCenterLogger.Instance.SendEvent("RpcCallEvent", "InitializeStaticData: " + ex.Message);
            }

            return KeyboardLang.Global;
        }

        /// <summary>
        /// Builds KBStaticModeData from the defaults JSON (chosen by DeviceModel.IsNvStudio), the
        /// keyboard language read from the device and the saved templates. The data is always
        /// published, even when nothing was saved (Mode 0, empty list) or reading failed partway.
        /// As an async void, it returns at the first await, so subscribers receive the data later.
        /// </summary>
        public async void InitializeStaticData()
        {
            KBStaticModeData data = new KBStaticModeData();
            data.Mode = 0;
            data.ModeDataList = new List<KBStaticModeColorData>();
            data.Language = KeyboardLang.Global;

            string staticDefaultSettingJsonFileName = DeviceModel.IsNvStudio ? "IXVEVO.Omen.DraxLightingModule.JSON.KbStaticDefaultSetting_NvStudio.json" : "IXVEVO.Omen.DraxLightingModule.JSON.KbStaticDefaultSetting.json";

            var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(staticDefaultSettingJsonFileName);

            var jsonFileString = new StreamReader(stream).ReadToEnd();
            data.DefaultModeDataList = JsonConvert.DeserializeObject<List<KBStaticModeDefaultColorData>>(jsonFileString);
            stream.Dispose();

            var keyboardLang = await KbLangConvert();
            data.Language = keyboardLang;

            try
            {
                var template = storage.GetValue("StaticTemplate");
                if (template != null)
                {
                    //Set current mode.
                    data.Mode = (int)template;
                    //Start to get color template data.
                    var brushConverter = new BrushConverter();
                    //Get all mode names.
                    foreach (string name in Enum.GetNames(typeof(KbStaticMode)))
                    {
                        // Modes with no saved subkey are left out of ModeDataList.
                        if (storage.IsExist(name, string.Empty))
                        {
                            KBStaticModeColorData modeData = new KBStaticModeColorData();
                            modeData.keyCollection = new Dictionary<int, SolidColorBrush>();
                            //Set Mode (key name).
                            KbStaticMode curMode = (KbStaticMode)Enum.Parse(typeof(KbStaticMode), name);
                            modeData.Mode = (int)curMode;

                            if (curMode == KbStaticMode.Multizone)
                            {
                                modeData.MultiZones = new List<MultiZoneData>();
                                Dictionary<string, object> keyValuePairs = null;
                                foreach (var subKeyName in storage.GetSubKeyNames(name))
                                {
                                    MultiZoneData multiZoneData = new MultiZoneData();
                                    multiZoneData.KeyList = new List<int>();
                                    // Index follows the order in which zones are read, not the
                                    // subkey name, so saved zones 0, 2 and 5 reload as 0, 1 and 2.
                                    multiZoneData.Index = modeData.MultiZones.Count;
                                    keyValuePairs = ReadRegistryKeyValueNames(name + @"\" + subKeyName);
                                    // Value names are classified as zoneName, zoneColor, or
                                    // anything containing "Key". The dictionary values stay null
                                    // because only the key indices are used. A key index repeated
                                    // across zones throws on Add, and the outer catch then ends
                                    // reading, so only the modes collected before it are
                                    // published.
                                    foreach (var zonekey in keyValuePairs.Keys)
                                    {
                                        if (zonekey == "zoneName")
                                        {
                                            multiZoneData.Name = keyValuePairs[zonekey].ToString();
                                            continue;
                                        }
                                        else if (zonekey == "zoneColor")
                                        {
                                            SolidColorBrush zoneColor = (SolidColorBrush)brushConverter.ConvertFromString(keyValuePairs[zonekey].ToString());
                                            multiZoneData.Color = zoneColor;
                                            continue;
                                        }
                                        else if (zonekey.Contains("Key"))
                                        {
                                            // Convert.ToInt16 limits key indices to 32767.
                                            var zoneKeyIndex = Convert.ToInt16(keyValuePairs[zonekey]);
                                            modeData.keyCollection.Add(zoneKeyIndex, null);
                                            multiZoneData.KeyList.Add(zoneKeyIndex);
                                        }
                                    }

                                    modeData.MultiZones.Add(multiZoneData);

                                }
                            }
                            else
                            {
                                // Other modes keep zone0 and zone1 colors and their key values
                                // directly in the mode's subkey.
                                Dictionary<string, object> keyValuePairs = ReadRegistryKeyValueNames(name);

                                foreach (var itemkey in keyValuePairs.Keys)
                                {
                                    //Get zone0 color.
                                    if (itemkey == "zone0")
                                    {
                                        SolidColorBrush zone0Brush = (SolidColorBrush)brushConverter.ConvertFromString(keyValuePairs[itemkey].ToString());
                                        modeData.BrushZone0 = zone0Brush;
                                        continue;
                                    }
                                    //Get zone1 color.
                                    else if (itemkey == "zone1")
                                    {
                                        SolidColorBrush zone1Brush = (SolidColorBrush)brushConverter.ConvertFromString(keyValuePairs[itemkey].ToString());
                                        modeData.BrushZone1 = zone1Brush;
                                        continue;
                                    }
                                    //Get key index from registry.
                                    else if (itemkey.Contains("Key"))
                                    {
                                        var keyIndex = Convert.ToInt16(keyValuePairs[itemkey]);
                                        modeData.keyCollection.Add(keyIndex, null);
                                    }
                                }
                            }

                            data.ModeDataList.Add(modeData);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogError("ModenaKBLightingModel (InitializeStaticData): " + ex.Message);
            }

            // Subscribers to KBLightingEvents<KBStaticModeData> receive the result here.
            OmenPubSubEventBase<KBLightingEvents<KBStaticModeData>, KBStaticModeData>.Instance.Publish(data);
        }

        public async void SetKeyOff()
        {
            try
            {
                // The background beat is stopped before the device lighting is switched off.
                // Storage is not changed.
                await StopAudioPulse();
                await McuGeneralHelper.SetKeyboardLightingOff(this.handleIndex);
            }
            catch (Exception ex)
            {
                this.LogError("ModenaKBLightingModel (SetKeyOff): " + ex.Message);
                VSAppCenterLogger.Instance.SendEvent("RpcCallEvent", "ModenaKBLightingModel (SetKeyOff): " + ex.Message);
            }
        }

        /// <summary>
        /// Updates storage only and sends no lighting command. Off stores the current lighting to
        /// flash, then clears LightsOn while leaving KbLightingMode as it was.
        /// </summary>
        public async void SetMode(KeyboardMode mode)
        {
            if (mode == KeyboardMode.Off)
            {
                try
                {
                    await McuGeneralHelper.StoreLightingToFlash(this.handleIndex, LightingEffectTarget.Normal);
                }
                catch (Exception ex)
                {
                    this.LogError("ModenaKBLightingModel (SetMode): " + ex.Message);
                }
                storage.SetValue("LightsOn", false);
            }
            else
            {
                storage.SetValue("LightsOn", true);
                storage.SetValue("KbLightingMode", (int)mode);
            }
        }

        /// <summary>
        /// Asks the background process over the pipe to stop the audio pulse and returns the send
        /// result. Callers in this class ignore that result.
        /// </summary>
        private async Task<bool> StopAudioPulse()
        {
            var msg = new PerseusRevMsg();
            msg.FuncType = (int)LightingBackgroundFunctionType.StopAudioPulse;
            return await this.pipeclient.SendMsgAsync(msg);
        }

        protected virtual void OnLightingModuleNavigateChange(DraxSwitchViews switchViews)
        {
            // Only the window-close view change matters here. It tells the background host to
            // stop, without awaiting the send.
            if (switchViews == DraxSwitchViews.OmenWindowClose)
            {
                var msg = new PerseusRevMsg();
                msg.FuncType = (int)LightingBackgroundFunctionType.StopHostApp;
                this.pipeclient.SendMsgAsync(msg);
            }
        }
    }
}
