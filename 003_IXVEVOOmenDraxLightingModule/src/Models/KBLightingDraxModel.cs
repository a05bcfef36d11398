/*
 * Keeps the keyboard lighting state in a per-user registry key and drives the keyboard controller
 * through McuKeyboardHelper. The audio-pulse effect is handled separately, by sending messages
 * over a named pipe. The static constructor starts opening the device, opens the registry key and
 * subscribes to view events; all instances share the handle, key and pipe client it sets up.
 * InitializeEffect and InitializeStaticData start from embedded JSON defaults and overlay saved
 * registry values; the static data is published on the event bus rather than returned.
 * SetKeyColor, SetAnimationEffect and SetKeyOff stop any audio pulse and send colors or effects to
 * the device, and can optionally save them so the Initialize methods can rebuild them later. The
 * device open is not awaited, so handleIndex stays 0 until it completes.
 */
using IXVEVO.Omen.Core.Common;
using IXVEVO.Omen.Core.Common.Events;
using IXVEVO.Omen.Core.Common.Extensions;
using IXVEVO.Omen.Core.Common.Utilities;
using IXVEVO.Omen.Core.Common.PipeUtility;
using IXVEVO.Omen.Core.Model.DataStructure;
using IXVEVO.Omen.Core.Model.Device.Models;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.Core.UI.Common.ViewModels;
using IXVEVO.Omen.DraxLightingModule.Enums;
using IXVEVO.Omen.DraxLightingModule.Events;
using Hp.Bridge.Client.SDKs.McuSDK;
using Hp.Bridge.Client.SDKs.McuSDK.Keyboard.Data;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Win32;
using Newtonsoft.Json;
using DeviceInfo = Hp.Bridge.Client.SDKs.McuSDK.DeviceInfo;

namespace IXVEVO.Omen.DraxLightingModule.Models
{
    public partial class KBLightingDraxModel : ResourceDictionary, IKBLightingDraxModel
    {
        #region Refactor
        /// <summary>
        /// Fixed at false; it feeds IsLightingControlledByOther.
        /// </summary>
        public bool IsLightStudioItem
        {
            get
            {
                return false;
            }
        }

        public bool IsWindowsLightingControlEnabled
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Both inputs return false in the getters here, so this is false as well.
        /// </summary>
        public bool IsLightingControlledByOther => IsLightStudioItem || IsWindowsLightingControlEnabled;

        #endregion

        #region Registry Key Values
        /// <summary>
        /// Opened under the current-user hive by the static constructor; its KeyboardLighting
        /// subkey becomes rootKey, which holds every value and per-mode subkey this class reads or
        /// writes.
        /// </summary>
        private const string KeyRootPath = "SOFTWARE\\IXVEVO\\OMEN Ally\\DraxLighting";
        private const string KeyKeyboardRootName = "KeyboardLighting";
        private const string KeyKeyboardModeName = "DraxKbLightingMode";
        /// <summary>
        /// Holds the mode that was active before SetMode switched the keyboard to Off.
        /// </summary>
        public const string KeyKeyboardPreModeName = "DraxKbLightingPreMode";
        private const string KeyCommandName = "Command";
        #endregion

        #region Animation Registry Key Values
        /// <summary>
        /// DWORD with the last saved animation effect number; each effect's own settings live in a
        /// subkey named by that number.
        /// </summary>
        private const string KeyAniMode = "AniEffect";
        /// <summary>
        /// These three binary values hold the per-key red, green and blue arrays that SetKeyColor
        /// last sent while registry writing was on.
        /// </summary>
        private const string KeyLastRedCommand = "LastRedCommand";
        private const string KeyLastGreenCommand = "LastGreenCommand";
        private const string KeyLastBlueCommand = "LastBlueCommand";
        /// <summary>
        /// String value in the audio pulse effect subkey holding the effect's color list as JSON.
        /// </summary>
        private const string KeyAudioSetting = "AudioSetting";
        #endregion
        #region StaticMode Registry Key Values

        /// <summary>
        /// DWORD with the selected KbStaticMode; each mode's colors are stored in a subkey named
        /// after the enum member name.
        /// </summary>
        private const string KeyStaticMode = "StaticTemplate";
        /// <summary>
        /// Key ids are written as value names "Key" plus the id; readers pick up any value name
        /// that contains "Key".
        /// </summary>
        private const string KeyKeyName = "Key";
        private const string KeyKBZone0Name = "zone0";
        private const string KeyKBZone1Name = "zone1";
        /// <summary>
        /// The zone name and zone color values are written into each numbered zone subkey under the
        /// Multizone key.
        /// </summary>
        private const string KeyKBZoneName = "zoneName";
        private const string KeyKBZoneColor = "zoneColor";

        #endregion

        /// <summary>
        /// Joined with a color letter and a 1-based index to build KBLightingAniMcuData field names
        /// for reflection, e.g. "MultiColor" + "G" + "3" gives "MultiColorG3".
        /// </summary>
        private const string ColorFieldName = "MultiColor";
        private const string RedFieldName = "R";
        private const string GreenFieldName = "G";
        private const string BlueFieldName = "B";

        /// <summary>
        /// Device handle set by OpenHandler once its await completes; any call made before then
        /// passes 0.
        /// </summary>
        private static int handleIndex = 0;

        /// <summary>
        /// Shared KeyboardLighting key, kept open for the life of the process; it stays null if
        /// creation failed, which the ?. guards absorb on most paths.
        /// </summary>
        private static RegistryKey rootKey = null;

        /// <summary>
        /// The pipe name ends with the current process's session id, so the client only reaches a
        /// server that uses the same session suffix.
        /// </summary>
        private static PipeClientV2 pipeclient = new PipeClientV2("IXVEVO.Omen.Background.DraxLightingBg" + Process.GetCurrentProcess().SessionId.ToString());

        /// <summary>
        /// Read from the application resources when each instance is constructed, so
        /// Application.Current must exist; SetKeyColor treats keys with this brush as uncolored.
        /// </summary>
        private readonly SolidColorBrush _noColorBackgroundBrush = Application.Current.Resources["AnotherDarkGreyColor"] as SolidColorBrush;
        public SolidColorBrush NoColorBackgroundBrush => _noColorBackgroundBrush;

        public int AnimationMode
        {
            get
            {
                // Falls back to 1 when no AniEffect value has been written yet.
                return (int)rootKey?.GetValue(KeyAniMode, 1);
            }
        }

        public KeyboardMode KeyboardMode
        {
            get
            {
                // -1 marks a mode that has never been written.
                int mode = (int)rootKey?.GetValue(KeyKeyboardModeName, -1);
                if (mode == -1)
                {
                    // On first read the default is Static for NvStudio devices and Off otherwise;
                    // the default is saved together with AniEffect so later reads find stored
                    // values.
                    mode = DeviceModel.IsNvStudio ? (int)KeyboardMode.Static : (int)KeyboardMode.Off;
                    WriteModeReg(mode);
                    // AnimationMode returns 1 when absent, so on a fresh key this writes 1, and an
                    // existing value is rewritten unchanged.
                    rootKey?.SetValue(KeyAniMode, AnimationMode, RegistryValueKind.DWord);
                }

                return (KeyboardMode)mode;
            }
        }
        /// <summary>
        /// Set by InitializeStaticData from the device and falls back to Global on failure;
        /// SetKeyColor uses it to choose which key indexes it zeroes.
        /// </summary>
        private KeyboardLang keyboardLanguage;

        #region Static Methods

        /// <summary>
        /// Runs once before first use: it starts the device open without waiting, opens or creates
        /// the registry keys, and subscribes so that closing the window stops the audio process.
        /// </summary>
        static KBLightingDraxModel()
        {
            OpenHandler();

            // CreateSubKey opens the key or creates it; the temporary parent is disposed here,
            // while the child stays open in rootKey.
            using (RegistryKey tmpRootKey = Registry.CurrentUser.CreateSubKey(KeyRootPath))
            {
                if (tmpRootKey != null)
                {
                    rootKey = tmpRootKey.CreateSubKey(KeyKeyboardRootName);
                }
            }
            OmenPubSubEventBase<DraxLightingEvents<DraxSwitchViews>, DraxSwitchViews>.Instance.Subscribe(OnReceiveNavigateChange);
        }

        /// <summary>
        /// Animation
        /// </summary>
        public KBAnimationModeData InitializeEffect()
        {
            // EffectList is keyed by the zero-based index (effect number minus 1) and only gets
            // entries for effects that have a saved subkey; DefaultEffectList keeps the JSON
            // defaults.
            KBAnimationModeData AniData = new KBAnimationModeData();
            AniData.EffectList = new Dictionary<int, KBLightingAniEffectInfo>();
            using (Stream jsonStream = CommonDataStructureHelper.GetAJsonStreamFromCommonDataStructure("IXVEVO.Omen.Core.Model.DataStructure.Modules.RgbKbLighting.JSON.KbAnimationDefaultSetting.json"))
            {
                string jsonString = new StreamReader(jsonStream).ReadToEnd();
                AniData.DefaultEffectList = JsonConvert.DeserializeObject<List<KBLightingAniEffectInfo>>(jsonString);
            }
            try
            {
                // Per-effect subkeys are read only when AniEffect exists as a DWORD; otherwise
                // Effect becomes 1 and EffectList stays empty.
                if (rootKey?.GetValue(KeyAniMode) is int mode)
                {
                    AniData.Effect = mode;
                    // Subkey names are 1-based effect numbers, so effect i reads its defaults from
                    // DefaultEffectList[i - 1]; e.g. subkey "2" maps to default index 1.
                    for (int i = 1; i <= AniData.DefaultEffectList.Count; i++)
                    {
                        string regKeyPath = i.ToString();
                        if (IsKeyPathExist(regKeyPath))
                        {
                            RegistryKey modeKey = rootKey.OpenSubKey(regKeyPath);
                            if (modeKey != null)
                            {
                                KBLightingAniEffectInfo EffectItem = new KBLightingAniEffectInfo();

                                // Defaults are copied first, so any field not restored from the
                                // registry keeps its default value.
                                AniData.DefaultEffectList[i - 1].CopyTo(EffectItem);
                                AniData.EffectList.Add(i - 1, EffectItem); // reset to default effect

                                // Get data from registry
                                if (i == (int)KeyboardLightingConsts.KeyboardLightingAniEffect.AudioPulse)
                                {
                                    // Audio pulse stores its colors as a JSON string, the one
                                    // SetAnimationEffect saved, instead of command bytes.
                                    EffectItem.Effect = (int)KeyboardLightingConsts.KeyboardLightingAniEffect.AudioPulse;
                                    EffectItem.ColorArray.Clear();
                                    string audioCommand = (string)modeKey.GetValue(KeyAudioSetting);
                                    EffectItem.ColorArray = JsonConvert.DeserializeObject<List<SolidColorBrush>>(audioCommand);
                                }
                                else
                                {
                                    // Other effects keep the raw command bytes written by
                                    // SetAnimationEffect, which are decoded back into
                                    // KBLightingAniMcuData here.
                                    byte[] data = (byte[])modeKey.GetValue(KeyCommandName);
                                    KBLightingAniMcuData mcuData = KBLightingAniMcuData.GetLightingEffectSetting(data);
                                    EffectItem.Effect = mcuData.Effect;

                                    // A Themes color number means a preset theme; any other value
                                    // means explicit colors.
                                    if (mcuData.ColorNumber == KeyboardLightingConsts.ColorNumbers.Themes)
                                    {

                                        EffectItem.Themes = mcuData.Theme;
                                        EffectItem.Scheme = KeyboardLightingConsts.KbColorScheme.THEME;
                                    }
                                    else
                                    {
                                        EffectItem.Scheme = KeyboardLightingConsts.KbColorScheme.MULTI_COLOR;
                                        if (mcuData.ColorNumber == KeyboardLightingConsts.ColorNumbers.Single)
                                        {
                                            // Only the first entry of the default color array is
                                            // replaced; the other default entries stay.
                                            EffectItem.ColorArray[0] = new SolidColorBrush(Color.FromRgb(mcuData.SingleColorR, mcuData.SingleColorG, mcuData.SingleColorB));
                                        }
                                        else
                                        {
                                            Type mcuDataType = typeof(KBLightingAniMcuData);
                                            // ColorNumber holds the color count minus one, as
                                            // SetAnimationEffect writes it, so the loop runs
                                            // ColorNumber + 1 times; e.g. a value of 2 reads
                                            // MultiColorR1..R3 and the matching G and B fields.
                                            for (int colorIndex = 0; colorIndex <= (int)mcuData.ColorNumber; colorIndex++)
                                            {
                                                string colorNumber = (colorIndex + 1).ToString();
                                                FieldInfo colorField_R = mcuDataType.GetField(ColorFieldName + RedFieldName + colorNumber);
                                                FieldInfo colorField_G = mcuDataType.GetField(ColorFieldName + GreenFieldName + colorNumber);
                                                FieldInfo colorField_B = mcuDataType.GetField(ColorFieldName + BlueFieldName + colorNumber);

                                                byte r = (byte)colorField_R.GetValue(mcuData);
                                                byte g = (byte)colorField_G.GetValue(mcuData);
                                                byte b = (byte)colorField_B.GetValue(mcuData);
                                                // Slots past the end of the default array are
                                                // appended, and existing slots are overwritten;
                                                // index 0 always goes through the overwrite branch.
                                                if (EffectItem.ColorArray.Count <= colorIndex && colorIndex != 0)
                                                {
                                                    EffectItem.ColorArray.Add(new SolidColorBrush(Color.FromRgb(r, g, b)));
                                                }
                                                else
                                                {
                                                    EffectItem.ColorArray[colorIndex] = new SolidColorBrush(Color.FromRgb(r, g, b));
                                                }
                                            }
                                        }
                                    }
                                    // Speed, size and direction are restored for every non-audio
                                    // effect, whatever its color scheme.
                                    EffectItem.Speed = mcuData.RunSpeed;
                                    EffectItem.Size = mcuData.Intensity;
                                    EffectItem.Direction = mcuData.Direction;
                                }
                                modeKey.Dispose();
                            }
                        }
                    }
                }
                else
                {
                    AniData.Effect = 1;
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged, and the partly filled AniData is still returned.
                this.LogError("DraxKbLightingModel (InitializeEffect): " + ex.Message);
            }

            return AniData;
        }

        /// <summary>
        /// Being async void, callers cannot await it; the result reaches listeners only through the
        /// KBStaticModeData publish at the end.
        /// </summary>
        public async void InitializeStaticData()
        {
            KBStaticModeData staticKbMode = new KBStaticModeData();
            // Multizone stays the mode unless a StaticTemplate value is found later.
            staticKbMode.Mode = (int)KbStaticMode.Multizone;
            staticKbMode.ModeDataList = new List<KBStaticModeColorData>();

            // NvStudio devices get a different embedded default color set.
            string modeJson = DeviceModel.IsNvStudio ? "IXVEVO.Omen.DraxLightingModule.JSON.KbStaticDefaultSetting_NvStudio.json" : "IXVEVO.Omen.DraxLightingModule.JSON.KbStaticDefaultSetting.json";
            using (Stream jsonStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(modeJson))
            {
                string jsonString = new StreamReader(jsonStream).ReadToEnd();
                staticKbMode.DefaultModeDataList = JsonConvert.DeserializeObject<List<KBStaticModeDefaultColorData>>(jsonString);
            }
            try
            {
                // The language code comes from the device; any failure falls back to Global and is
                // reported as an RpcCallEvent.
                DeviceInfo dInfos = await McuKeyboardHelper.GetDeviceInfo(handleIndex);
                keyboardLanguage = (KeyboardLang)dInfos._languageCode;
            }
            catch (Exception ex)
            {
                keyboardLanguage = KeyboardLang.Global;
                VSAppCenterLogger.Instance.SendEvent("RpcCallEvent", "InitializeStaticData: " + ex.Message);
            }
            staticKbMode.Language = keyboardLanguage;

            try
            {
                // Only when StaticTemplate is saved does the method walk every KbStaticMode name
                // and read the subkeys that exist.
                if (rootKey?.GetValue(KeyStaticMode) is int mode)
                {
                    staticKbMode.Mode = mode;
                    BrushConverter hexToBrush = new BrushConverter();

                    foreach (string modeName in Enum.GetNames(typeof(KbStaticMode)))
                    {
                        if (IsKeyPathExist(modeName))
                        {
                            KBStaticModeColorData modeData = new KBStaticModeColorData();
                            modeData.keyCollection = new Dictionary<int, SolidColorBrush>();
                            KbStaticMode staticMode = (KbStaticMode)Enum.Parse(typeof(KbStaticMode), modeName);
                            modeData.Mode = (int)staticMode;

                            if (staticMode == KbStaticMode.Multizone)
                            {
                                modeData.MultiZones = new List<MultiZoneData>();

                                Dictionary<string, object> allValueName = null;
                                // Existence was checked just above, so CreateSubKey here opens the
                                // existing Multizone key.
                                var multizone = rootKey?.CreateSubKey(staticMode.ToString());
                                if (multizone == null)
                                {
                                    continue;
                                }
                                // Each numbered zone subkey becomes one MultiZoneData.
                                foreach (string subKeyName in multizone.GetSubKeyNames())
                                {
                                    MultiZoneData multiZone = new MultiZoneData();
                                    multiZone.KeyList = new List<int>();

                                    // Index is the position in read order (0, 1, 2 and so on,
                                    // following GetSubKeyNames), not the subkey's name.
                                    multiZone.Index = modeData.MultiZones.Count();
                                    allValueName = ReadRegistryKeyValueNames(multizone, subKeyName);
                                    foreach (string valueName in allValueName.Keys)
                                    {
                                        if (valueName == KeyKBZoneName)
                                        {
                                            multiZone.Name = allValueName[valueName].ToString();
                                        }
                                        else if (valueName == KeyKBZoneColor)
                                        {
                                            // Colors are stored as brush strings such as
                                            // "#FFFF0000" and turned back into brushes by
                                            // BrushConverter; that example gives opaque red.
                                            SolidColorBrush color = (SolidColorBrush)hexToBrush.ConvertFromString(allValueName[valueName].ToString());
                                            multiZone.Color = color;
                                        }
                                        else if (valueName.Contains(KeyKeyName))
                                        {
                                            // Convert.ToInt16 limits ids to the short range. A key
                                            // id that repeats across zones makes Dictionary.Add
                                            // throw, and the catch below then drops the rest of
                                            // the loading.
                                            int keyId = Convert.ToInt16(allValueName[valueName]);
                                            modeData.keyCollection.Add(keyId, null);
                                            multiZone.KeyList.Add(keyId);
                                        }
                                    }
                                    modeData.MultiZones.Add(multiZone);
                                }
                                multizone.Dispose();
                            }
                            else
                            {
                                // Two-zone modes keep zone0, zone1 and the key values directly in
                                // the mode subkey, with no zone children.
                                Dictionary<string, object> allValueName = ReadRegistryKeyValueNames(rootKey, modeName);

                                foreach (string valueName in allValueName.Keys)
                                {
                                    if (valueName == KeyKBZone0Name)
                                    {
                                        SolidColorBrush color = (SolidColorBrush)hexToBrush.ConvertFromString(allValueName[valueName].ToString());
                                        modeData.BrushZone0 = color;
                                    }
                                    else if (valueName == KeyKBZone1Name)
                                    {
                                        SolidColorBrush color = (SolidColorBrush)hexToBrush.ConvertFromString(allValueName[valueName].ToString());
                                        modeData.BrushZone1 = color;
                                    }
                                    else if (valueName.Contains(KeyKeyName))
                                    {
                                        int keyId = Convert.ToInt16(allValueName[valueName]);
                                        modeData.keyCollection.Add(keyId, null);
                                    }
                                }
                            }
                            staticKbMode.ModeDataList.Add(modeData);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogError("DraxKbLightingModel (InitializeStaticData): " + ex.Message);
            }

            // Published even when the registry read failed, so listeners always get at least the
            // defaults and the language.
            OmenPubSubEventBase<KBLightingEvents<KBStaticModeData>, KBStaticModeData>.Instance.Publish(staticKbMode);
        }

        #endregion

        /// <summary>
        /// True only when the subkey can be opened; a null rootKey, a missing subkey or an
        /// exception all return false.
        /// </summary>
        private bool IsKeyPathExist(string keyPath)
        {
            try
            {
                using (RegistryKey modeKey = rootKey?.OpenSubKey(keyPath))
                {
                    if (modeKey == null)
                        return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns every value of the subkey as a name-to-object map; a null key, a missing subkey
        /// or an error gives an empty map, never null.
        /// </summary>
        private Dictionary<string, object> ReadRegistryKeyValueNames(RegistryKey rKey, string subKeyName)
        {
            Dictionary<string, object> dataCollection = new Dictionary<string, object>();
            try
            {
                if (rKey == null)
                    return dataCollection;

                using (RegistryKey subKey = rKey.OpenSubKey(subKeyName))
                {
                    if (subKey == null)
                        return dataCollection;

                    string[] subKeyNames = subKey.GetValueNames();
                    foreach (string s in subKeyNames)
                    {
                        dataCollection.Add(s, subKey.GetValue(s));
                    }
                    return dataCollection;
                }
            }
            catch
            {
                return dataCollection;
            }
        }

        /// <summary>
        /// Write mode to registry
        /// </summary>
        /// <param name="mode"></param>
        private void WriteModeReg(int mode)
        {
            // Stored as a DWORD; the KeyboardMode getter reads it back and treats -1 or a missing
            // value as first use.
            rootKey?.SetValue(KeyKeyboardModeName, mode, RegistryValueKind.DWord);
        }

        /// <summary>
        /// Static Mode
        /// </summary>
        /// <param name="mode"></param>
        private void WriteStaticModeReg(int mode)
        {
            rootKey?.SetValue(KeyStaticMode, mode, RegistryValueKind.DWord);
        }

        /// <summary>
        /// Replaces a mode's subkey as a whole so keys from an earlier save cannot linger; the
        /// layout mirrors what InitializeStaticData reads.
        /// </summary>
        private void WriteKeyColor(KBStaticModeColorData colorData)
        {
            string modeKeyName = ((KbStaticMode)colorData.Mode).ToString();
            if (colorData.Mode == (int)KbStaticMode.Multizone)
            {
                // Multizone has numbered zone child keys, so the whole tree is removed; false
                // means no error if it is already absent.
                rootKey?.DeleteSubKeyTree(modeKeyName,false);
                var multizone = rootKey?.CreateSubKey(modeKeyName);
                if (multizone == null)
                {
                    return;
                }
                foreach (MultiZoneData zoneData in colorData.MultiZones)
                {
                    // The zone subkey is named by the zone's Index, e.g. "0"; InitializeStaticData
                    // renumbers zones by read order.
                    string zoneIndex = zoneData.Index.ToString();
                    RegistryKey zone = multizone.CreateSubKey(zoneIndex);
                    if (zone != null)
                    {
                        zone.SetValue(KeyKBZoneName, zoneData.Name, RegistryValueKind.String);
                        zone.SetValue(KeyKBZoneColor, zoneData.Color.ToString(), RegistryValueKind.String);

                        foreach (int keyId in zoneData.KeyList)
                        {
                            // For example, key id 17 is written as value "Key17" with DWORD 17.
                            zone.SetValue(KeyKeyName + keyId.ToString(), keyId, RegistryValueKind.DWord);
                        }
                        zone.Dispose();
                    }
                }
                multizone.Dispose();

            }
            else
            {
                // A two-zone mode subkey holds only values, so a plain DeleteSubKey is enough.
                rootKey?.DeleteSubKey(modeKeyName,false);
                var twoZoneKey = rootKey?.CreateSubKey(modeKeyName);
                if (twoZoneKey == null)
                {
                    return;
                }
                twoZoneKey.SetValue(KeyKBZone0Name, colorData.BrushZone0.ToString(), RegistryValueKind.String);
                twoZoneKey.SetValue(KeyKBZone1Name, colorData.BrushZone1.ToString(), RegistryValueKind.String);

                foreach (int keyId in colorData.keyCollection.Keys)
                {
                    twoZoneKey.SetValue(KeyKeyName + keyId.ToString(), keyId, RegistryValueKind.DWord);
                }
                twoZoneKey.Dispose();
            }
        }
        /// <summary>
        /// Retrieve keyLayout with language
        /// </summary>
        public List<string[]> GetKeyLayout(KeyboardLang keyboardLang)
        {
            // Only JP gets its own layout file; every other language uses the global layout.
            string keyboardLightingDataPath = string.Format(keyboardLang == KeyboardLang.JP? "IXVEVO.Omen.DraxLightingModule.JSON.KBKeysJPData.json" : "IXVEVO.Omen.DraxLightingModule.JSON.KBKeysGlobalData.json", keyboardLang.ToString());
            Stream jsonStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(keyboardLightingDataPath);
            TextReader textReader = new StreamReader(jsonStream);
            List<string[]> keysJsonData = JsonConvert.DeserializeObject<System.Collections.Generic.List<string[]>>(textReader.ReadToEnd());
            jsonStream.Dispose();
            textReader.Dispose();
            return keysJsonData;
        }

        /// <summary>
        /// Maps the routed event name to a KbMouseEventType and publishes it; preview and normal
        /// left-button-down both count as MouseDown, and any other event is published as Unknown.
        /// </summary>
        private void Key_MouseEvent(object sender, MouseEventArgs e)
        {
            KbMouseEventType eType = KbMouseEventType.Unknown;

            string evtName = e.RoutedEvent.Name;
            switch (evtName)
            {
                case "MouseLeftButtonDown":
                case "PreviewMouseLeftButtonDown":
                    eType = KbMouseEventType.MouseDown;
                    break;
                case "MouseLeftButtonUp":
                    eType = KbMouseEventType.MouseUp;
                    break;
                case "MouseMove":
                    eType = KbMouseEventType.MouseMove;
                    break;
            }
            KbMouseEventObject eventObject = new KbMouseEventObject()
            {
                Type = eType,
                Sender = sender,
                EventArgs = e
            };
            OmenPubSubEventBase<KBLightingEvents<KbMouseEventObject>, KbMouseEventObject>.Instance.Publish(eventObject);
        }

        private async static void OpenHandler()
        {
            // handleIndex changes only after this await returns; until then device calls use 0.
            handleIndex = await McuKeyboardHelper.OpenDevice(36890, 3426, "mi_03");
        }

        public void SetMode(KeyboardMode mode)
        {
            // The KeyboardMode getter reads the stored mode before WriteModeReg replaces it. A
            // previous mode is recorded only on a real switch to Off, so repeated Off calls keep
            // the remembered mode.
            if (mode == KeyboardMode.Off && KeyboardMode != KeyboardMode.Off)
            {
                rootKey?.SetValue(KeyKeyboardPreModeName, KeyboardMode, RegistryValueKind.DWord);
            }
            WriteModeReg((int)mode);
        }

        public void SetKeyColor(ObservableCollection<KBLightingInfoValue> keysCollection, bool isSetLightingOn = true, string modeName = "")
        {
            // Given a mode name, that mode's saved subkey is cleared and the last-command arrays
            // are written; with no name the colors go only to the device.
            if (!string.IsNullOrEmpty(modeName))
            {
                if (modeName == KbStaticMode.Multizone.ToString())
                {
                    rootKey?.DeleteSubKeyTree(modeName, false);
                }
                else
                {
                    rootKey?.DeleteSubKey(modeName, false);
                }
                SetKeyColor(keysCollection, isSetLightingOn, true);
            }
            else
            {
                SetKeyColor(keysCollection, isSetLightingOn, false);
            }
        }


        /// <summary>
        /// Writes the full record: the device colors and last-command arrays, then StaticTemplate,
        /// then the mode's zone subkey.
        /// </summary>
        public void SetKeyColor(KBStaticModeColorData colorData, ObservableCollection<KBLightingInfoValue> keysCollection, bool isSetLightingOn = true)
        {
            SetKeyColor(keysCollection, isSetLightingOn, true);
            // Save color to registry
            WriteStaticModeReg(colorData.Mode);
            WriteKeyColor(colorData);
        }

        /// <summary>
        /// Audio pulse is stopped before the lighting is switched off; errors are logged and
        /// reported, and callers cannot await it.
        /// </summary>
        public async void SetKeyOff()
        {
            try
            {
                await StopAudioPulse();
                await McuKeyboardHelper.SetKeyBoardLightingOff(handleIndex);
            }
            catch (Exception ex)
            {
                this.LogError("DraxKbLightingModel (SetKeyOff): " + ex.Message);
                VSAppCenterLogger.Instance.SendEvent("RpcCallEvent", "DraxKbLightingModel (SetKeyOff): " + ex.Message);
            }

        }

        /// <summary>
        /// Set Keyboard static color
        /// </summary>
        private async void SetKeyColor(ObservableCollection<KBLightingInfoValue> keyCollection, bool isSetLightingOn, bool isWriteRegistry)
        {
            // Stops audio pulse when the saved animation is audio pulse or when lighting is being
            // switched on.
            if (AnimationMode == (int)KeyboardLightingConsts.KeyboardLightingAniEffect.AudioPulse || isSetLightingOn)
            {
                await StopAudioPulse();
            }
            // Position i in keyCollection is the key index sent to the device, so each array is as
            // long as the collection.
            byte[] _colorR = new byte[keyCollection.Count];
            byte[] _colorG = new byte[keyCollection.Count];
            byte[] _colorB = new byte[keyCollection.Count];
            for (int i = 0; i < keyCollection.Count(); i++)
            {
                SolidColorBrush colorBrush = keyCollection[i].curKeyItem.MenuBackgroundBrush;
                // Brushes are compared by their color string because they are separate instances;
                // keys showing the no-color brush get NoColorHWBrush for the hardware.
                if (colorBrush.ToString() == NoColorBackgroundBrush.ToString())
                {
                    colorBrush = (SolidColorBrush)KbLightingConst.NoColorHWBrush;
                }
                _colorR[i] = colorBrush.Color.R;
                _colorG[i] = colorBrush.Color.G;
                _colorB[i] = colorBrush.Color.B;
            }

            // Zeroes fixed indexes for each language; the upper bound is exclusive, so (44, 45)
            // clears only index 44 and (129, 136) clears 129–135. The arrays need at least 152
            // entries, or this throws before anything is sent. Other languages are left unchanged.
            switch (keyboardLanguage)
            {
                case KeyboardLang.Global:
                    SetNullBytesTo0(44, 45, _colorR, _colorG, _colorB);
                    SetNullBytesTo0(91, 92, _colorR, _colorG, _colorB);
                    SetNullBytesTo0(112, 113, _colorR, _colorG, _colorB);
                    SetNullBytesTo0(127, 128, _colorR, _colorG, _colorB);
                    SetNullBytesTo0(129, 136, _colorR, _colorG, _colorB);
                    SetNullBytesTo0(145, 146, _colorR, _colorG, _colorB);
                    SetNullBytesTo0(147, 148, _colorR, _colorG, _colorB);
                    SetNullBytesTo0(149, 152, _colorR, _colorG, _colorB);
                    break;
                case KeyboardLang.JP:
                    SetNullBytesTo0(150, 152, _colorR, _colorG, _colorB);
                    break;
            }

            try
            {
                // When switching on, the lighting, user mode and per-key changes are enabled
                // first, with 50 ms waits between commands; key changes are turned off again after
                // the colors are sent.
                if (isSetLightingOn)
                {
                    await McuKeyboardHelper.SetKeyBoardLightingOn(handleIndex);
                    await Task.Delay(50);
                    await McuKeyboardHelper.SetUserModeEnable(handleIndex, true);
                    await Task.Delay(50);
                    await McuKeyboardHelper.SetAllKeyCanBeChange(handleIndex, true);
                    await Task.Delay(50);
                }

                // A single call sends all three arrays, matched by index.
                await McuKeyboardHelper.SetStaticLighting(handleIndex, _colorR, _colorG, _colorB);

                if (isSetLightingOn)
                {
                    await Task.Delay(50);
                    await McuKeyboardHelper.SetAllKeyCanBeChange(handleIndex, false);
                }
            }
            catch (Exception ex)
            {
                this.LogError("DraxKbLightingModel (SetKeyColor): " + ex.Message);
                VSAppCenterLogger.Instance.SendEvent("RpcCallEvent", "DraxKbLightingModel (SetKeyColor): " + ex.Message);
            }

            // The registry write happens after the device attempt, whether or not the device calls
            // succeeded.
            if (isWriteRegistry)
            {
                rootKey?.SetValue(KeyLastRedCommand, _colorR, RegistryValueKind.Binary);
                rootKey?.SetValue(KeyLastGreenCommand, _colorG, RegistryValueKind.Binary);
                rootKey?.SetValue(KeyLastBlueCommand, _colorB, RegistryValueKind.Binary);
            }
        }

        /// <summary>
        /// Clears indexes from inclusive to exclusive in all three channel arrays.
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
        /// A null effectItem is ignored. Audio pulse goes to the background process over the pipe;
        /// other effects are encoded as command bytes and sent to the device.
        /// </summary>
        public async void SetAnimationEffect(KBLightingAniEffectInfo effectItem, bool saveToRegistry = false, bool isResetToDefault = false)
        {
            if (effectItem != null)
            {
                try
                {
                    KBLightingAniMcuData aniData = new KBLightingAniMcuData();
                    aniData.Effect = effectItem.Effect;
                    aniData.Color = KeyboardLightingConsts.AssigningColors.NoChange;
                    if (effectItem.Effect == (int)KeyboardLightingConsts.KeyboardLightingAniEffect.AudioPulse)
                    {
                        // The colors are sent as JSON, and the same string is saved so
                        // InitializeEffect can deserialize it.
                        PerseusRevMsg RevMsg = new PerseusRevMsg();
                        RevMsg.FuncType = (int)AudioPulseActionType.PlayAudioPulseEffect;
                        RevMsg.SendParameter = JsonConvert.SerializeObject(effectItem.ColorArray);
                        await pipeclient.SendMsgAsync(RevMsg);
                        if (saveToRegistry)
                        {
                            // The subkey is named by the effect number, the same name
                            // InitializeEffect looks up.
                            using (RegistryKey modeKey = rootKey.CreateSubKey(effectItem.Effect.ToString()))
                            {
                                if(modeKey == null)
                                {
                                    return;
                                }
                                modeKey.SetValue(KeyAudioSetting, RevMsg.SendParameter, RegistryValueKind.String);
                                rootKey?.SetValue(KeyAniMode, aniData.Effect, RegistryValueKind.DWord);
                            }
                        }
                        RevMsg = null;
                    }
                    else
                    {
                        // Any running audio pulse is stopped before a hardware effect starts.
                        await StopAudioPulse();

                        if (effectItem.Scheme == KeyboardLightingConsts.KbColorScheme.THEME)
                        {
                            aniData.Theme = effectItem.Themes;
                            aniData.ColorNumber = KeyboardLightingConsts.ColorNumbers.Themes;
                        }
                        else
                        {
                            aniData.Theme = KeyboardLightingConsts.KbThemes.OFF;
                            // Stores the count minus one, e.g. three colors give 2, which matches
                            // the InitializeEffect loop bound.
                            aniData.ColorNumber = (KeyboardLightingConsts.ColorNumbers)(effectItem.ColorArray.Count - 1);
                            if (effectItem.ColorArray.Count == 1)
                            {
                                aniData.SingleColorR = effectItem.ColorArray[0].Color.R;
                                aniData.SingleColorG = effectItem.ColorArray[0].Color.G;
                                aniData.SingleColorB = effectItem.ColorArray[0].Color.B;
                            }
                            else
                            {
                                // Fields are set through one object reference and cast back, so
                                // the writes reach aniData whether the type is a class or a
                                // struct.
                                object aniObject = (object)aniData;
                                Type mcuDataType = typeof(KBLightingAniMcuData);
                                for (int i = 0; i < effectItem.ColorArray.Count; i++)
                                {
                                    string colorNumber = (i + 1).ToString();
                                    FieldInfo colorField_R = mcuDataType.GetField(ColorFieldName + RedFieldName + colorNumber);
                                    FieldInfo colorField_G = mcuDataType.GetField(ColorFieldName + GreenFieldName + colorNumber);
                                    FieldInfo colorField_B = mcuDataType.GetField(ColorFieldName + BlueFieldName + colorNumber);

                                    SolidColorBrush effectBrush = effectItem.ColorArray[i];
                                    colorField_R.SetValue(aniObject, effectBrush.Color.R);
                                    colorField_G.SetValue(aniObject, effectBrush.Color.G);
                                    colorField_B.SetValue(aniObject, effectBrush.Color.B);
                                }
                                aniData = (KBLightingAniMcuData)aniObject;
                            }
                        }
                        aniData.RunSpeed = effectItem.Speed;
                        aniData.Intensity = effectItem.Size;
                        aniData.Direction = effectItem.Direction;
                        // These bytes are both sent and saved, so InitializeEffect can decode the
                        // same command later.
                        byte[] data = aniData.GetBytes();
                        try
                        {
                            // The lighting is switched on before the effect is sent; a failure is
                            // logged, and the registry save below still runs.
                            await McuKeyboardHelper.SetKeyBoardLightingOn(handleIndex);
                            await McuKeyboardHelper.SetLightingEffect(handleIndex, data);
                        }
                        catch (Exception ex)
                        {
                            this.LogError("DraxKbLightingModel (SetEffect): " + ex.Message);
                            VSAppCenterLogger.Instance.SendEvent("RpcCallEvent", "DraxKbLightingModel (SetEffect): " + ex.Message);
                        }

                        if (saveToRegistry)
                        {
                            using (RegistryKey modeKey = rootKey.CreateSubKey(effectItem.Effect.ToString()))
                            {
                                if(modeKey == null)
                                {
                                    return;
                                }
                                modeKey.SetValue(KeyCommandName, data, RegistryValueKind.Binary);
                                rootKey?.SetValue(KeyAniMode, aniData.Effect, RegistryValueKind.DWord);
                            }
                        }
                        data = null;
                    }

                    // Deleting the effect's subkey means the next InitializeEffect adds no entry
                    // for it; AniEffect is left as it is.
                    if (isResetToDefault)
                    {
                        rootKey?.DeleteSubKey(effectItem.Effect.ToString(),false);
                    }
                }
                catch (Exception ex)
                {
                    this.LogError("DraxKbLightingModel (SetAnimationEffect): " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Asks the background process to stop audio pulse and returns the pipe send result.
        /// </summary>
        private async Task<bool> StopAudioPulse()
        {
            PerseusRevMsg RevMsg = new PerseusRevMsg();
            RevMsg.FuncType = (int)AudioPulseActionType.StopAudioPulseEffect;

            return await pipeclient.SendMsgAsync(RevMsg);
        }

        /// <summary>
        /// On OmenWindowClose a stop message goes to the background audio process; the send is not
        /// awaited.
        /// </summary>
        private static void OnReceiveNavigateChange(DraxSwitchViews switchViews)
        {
            if (switchViews == DraxSwitchViews.OmenWindowClose)
            {
                PerseusRevMsg RevMsg = new PerseusRevMsg();
                RevMsg.FuncType = (int)AudioPulseActionType.StopAudioMainProcessEffect;
                pipeclient.SendMsgAsync(RevMsg);
            }
        }
    }
}
