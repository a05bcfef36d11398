/*
 * Drives the per-key RGB keyboard. It opens a device handle, sends static colors, animation
 * effects and on/off commands through McuGeneralHelper, and keeps the user's choices in profile
 * storage so the UI can rebuild them. Audio pulse runs in a separate background process reached
 * over a named pipe, and SetAnimationEffect stops that process before sending any other effect.
 * SetAnimationEffect, WriteKeyColor and SetMode write settings that InitializeEffect,
 * InitializeStaticData and the KeyboardMode property read back under the same value names. Many
 * methods are async void, so callers cannot await them and their steps may interleave.
 */
using IXVEVO.Omen.Core.Common;
using IXVEVO.Omen.Core.Common.Events;
using IXVEVO.Omen.Core.Common.Extensions;
using IXVEVO.Omen.Core.Common.Utilities;
using IXVEVO.Omen.Core.Common.LightStudio;
using IXVEVO.Omen.Core.Common.PipeUtility;
using IXVEVO.Omen.Core.Common.Storage;
using IXVEVO.Omen.Core.Common.WindowsLighting;
using IXVEVO.Omen.Core.Model.DataStructure;
using IXVEVO.Omen.Core.Model.Device.Models;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.Core.UI.Common.ViewModels;
using IXVEVO.Omen.Features.Services.Profiles.Common;
using IXVEVO.Omen.Features.Services.Profiles.Common.ProfileService;
using IXVEVO.Omen.DraxLightingModule.Enums;
using IXVEVO.Omen.DraxLightingModule.Events;
using Hp.Bridge.Client.SDKs.McuSDK2;
using Hp.Bridge.Client.SDKs.McuSDK2.General.Enums.Lighting;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Media;
using KeyboardLightingConsts = IXVEVO.Omen.Core.UI.Common.Models.KeyboardLightingConsts;

namespace IXVEVO.Omen.DraxLightingModule.Models
{
    public class StarmadeKBLightingModel : IKBLightingDraxModel
    {
        /// <summary>
        /// Created on the first read of IsLightStudioItem.
        /// </summary>
        protected LightStudioHelper lightStudioHelper;
        /// <summary>
        /// Created on the first read of IsWindowsLightingControlEnabled, with
        /// SharedConfigsChangedHandler passed to its constructor.
        /// </summary>
        protected WindowsLightingHelper _windowsLightingHelper;
        /// <summary>
        /// Device handle set by OpenHandler; 0 or less counts as not open, which makes the
        /// handleIndex property try to open again.
        /// </summary>
        protected int _handleIndex;
        protected PipeClientV2 pipeclient;
        protected IStorage storage;
        /// <summary>
        /// Gray brush for a key with no color; SetKeyColor matches keys against it by text and
        /// sends NoColorHWBrush for them instead.
        /// </summary>
        private readonly SolidColorBrush _noColorBackgroundBrush = new SolidColorBrush(Color.FromRgb(0x42, 0x42, 0x42));
        /// <summary>
        /// Static, so GetKeyboardMode returns the mode last read through any instance's
        /// KeyboardMode property, or Animation (the zero value) before any read.
        /// </summary>
        private static KeyboardMode _keyboardMode;
        public virtual bool IsLightStudioItem
        {
            get
            {
                // Created lazily with the same StarmadePerKeyRGB id that the Windows lighting
                // helper uses.
                if (lightStudioHelper == null)
                {
                    lightStudioHelper = new LightStudioHelper("StarmadePerKeyRGB");
                }
                return lightStudioHelper.IsLightStudioItem;
            }
        }

        public virtual bool IsWindowsLightingControlEnabled
        {
            get
            {
                if (_windowsLightingHelper == null)
                {
                   _windowsLightingHelper = new WindowsLightingHelper("StarmadePerKeyRGB", SharedConfigsChangedHandler);
                }
                return _windowsLightingHelper.IsWindowsLightingControlEnabled;
            }
        }

        /// <summary>
        /// Short-circuits: when the LightStudio check is true, the Windows lighting helper is not
        /// created.
        /// </summary>
        public bool IsLightingControlledByOther => IsLightStudioItem || IsWindowsLightingControlEnabled;

        protected int handleIndex
        {
            get
            {
                // OpenHandler is async void and is not awaited, so this read returns the current
                // _handleIndex at once. A new handle only shows up in later reads, and a failed
                // open leaves it at 0, so the next read tries again.
                if (_handleIndex <= 0)
                {
                    OpenHandler();
                }

                return _handleIndex;
            }
        }

        public StarmadeKBLightingModel()
        {
            // The pipe name carries the session id, so each Windows session reaches its own
            // background lighting process; this client tells that process to run audio pulse, stop
            // or quit.
            pipeclient = new PipeClientV2("IXVEVO.Omen.Background.StarmadeLightingBg" + Process.GetCurrentProcess().SessionId, null);
            storage = Features.Services.Profiles.Common.ProfileService.ProfileFactory.CreateProfileStorage("StarmadeRgbLighting");

            // The device opens off the calling thread; until it finishes, handleIndex reads may
            // start another open.
            Task.Run(() =>
            {
                OpenHandler();
            });
            // OnLightingModuleNavigateChange acts only on OmenWindowClose.
            OmenPubSubEventBase<DraxLightingEvents<DraxSwitchViews>, DraxSwitchViews>.Instance.Subscribe(OnLightingModuleNavigateChange);
        }

        /// <summary>
        /// Test only
        /// </summary>
        public StarmadeKBLightingModel(bool test)
        {

        }

        public SolidColorBrush NoColorBackgroundBrush => _noColorBackgroundBrush;

        /// <summary>
        /// Returns the last mode the KeyboardMode property read; it does not read storage itself.
        /// </summary>
        public static KeyboardMode GetKeyboardMode()
        {
            return _keyboardMode;
        }

        public KeyboardMode KeyboardMode
        {
            get
            {
                // SetMode writes LightsOn; a missing value (null), or anything not kept as text,
                // counts as off.
                var lightsOn = storage.GetValue("LightsOn");
                var lightsOnB = false;
                // LightsOn is written as a bool, which the storage keeps as its text.
                if (lightsOn is string)
                {
                    lightsOnB = Convert.ToBoolean(lightsOn as string);
                }
                if (lightsOnB)
                {
                    // The saved KbLightingMode is used only while lights are on, with Animation
                    // when none is saved.
                    var _value = GetRegistryValue("KbLightingMode", (int)KeyboardMode.Animation);
                    _keyboardMode = (KeyboardMode)_value;
                    return (KeyboardMode)_value;
                }
                else
                {
                    _keyboardMode = KeyboardMode.Off;
                    return KeyboardMode.Off;
                }
            }
        }

        /// <summary>
        /// Effect number last saved by SetAnimationEffect, or 1 when nothing is saved.
        /// GetRegistryValue unboxes it, so a stored value that is not an int throws
        /// InvalidCastException.
        /// </summary>
        public int AnimationMode => GetRegistryValue("AniEffect", 1);


        public virtual List<string[]> GetKeyLayout(KeyboardLang keyboardLang)
        {
            string manifestKBKeysGlobalData = string.Format("IXVEVO.Omen.DraxLightingModule.JSON.Starmade.StarmadeKBKeysGlobalData.json", keyboardLang);
            var resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(manifestKBKeysGlobalData);
            TextReader tr = new StreamReader(resourceStream);
            // The embedded JSON must be an array of string arrays, or DeserializeObject throws;
            // nothing here catches it.
            List<string[]> keyList = JsonConvert.DeserializeObject<List<string[]>>(tr.ReadToEnd());
            resourceStream.Dispose();
            tr.Dispose();

            return keyList;
        }

        public KBAnimationModeData InitializeEffect()
        {
            KBAnimationModeData kbAnimation = new KBAnimationModeData();
            kbAnimation.EffectList = new Dictionary<int, KBLightingAniEffectInfo>();
            // The size of the default list sets how many effect numbers the loop below checks,
            // starting at 1.
            kbAnimation.DefaultEffectList = GetDefaultEffectList();

            try
            {
                // Inside the try, so a failed read of the saved effect number is logged, and the
                // data comes back with defaults and an empty EffectList.
                kbAnimation.Effect = AnimationMode;

                // Effects are saved under subkeys named "1", "2", ... while both lists are indexed
                // from 0. For example, a saved subkey "3" becomes EffectList[2], starting as a
                // copy of DefaultEffectList[2].
                for (var i = 1; i <= kbAnimation.DefaultEffectList.Count; i++)
                {
                    string effectKeyName = i.ToString();
                    //guard clause: continue if effectKeyName does not exist
                    if (!storage.IsExist(effectKeyName, string.Empty))
                    {
                        continue;
                    }

                    var effectInfo = new KBLightingAniEffectInfo();
                    kbAnimation.DefaultEffectList[i - 1].CopyTo(effectInfo);
                    kbAnimation.EffectList.Add(i - 1, effectInfo);

                    // Any value missing from the subkey keeps the default copied above.
                    effectInfo.Scheme = GetRegistryValue("Scheme", effectInfo.Scheme, effectKeyName);
                    effectInfo.Themes = GetRegistryValue("Theme", effectInfo.Themes, effectKeyName);
                    effectInfo.Speed = GetRegistryValue("Speed", effectInfo.Speed, effectKeyName);
                    effectInfo.Direction = GetRegistryValue("Direction", effectInfo.Direction, effectKeyName);
                    effectInfo.Size = GetRegistryValue("Size", effectInfo.Size, effectKeyName);

                    // ColorArray is JSON text written by SetAnimationEffect; an empty or missing
                    // value keeps the default colors.
                    var colors = GetRegistryValue("ColorArray", string.Empty, effectKeyName);
                    if (!String.IsNullOrEmpty(colors))
                    {
                        effectInfo.ColorArray = JsonConvert.DeserializeObject<List<SolidColorBrush>>(colors);
                    }
                }
            }
            catch (Exception ex)
            {
                // Effects read before the failure stay in EffectList.
                this.LogError("StarmadeKbLightingModel (InitializeEffect): " + ex.Message, nameof(InitializeEffect));
            }

            return kbAnimation;
        }

        protected virtual List<KBLightingAniEffectInfo> GetDefaultEffectList()
        {
            var defaultEffectList = new List<KBLightingAniEffectInfo>();
            // The default list comes from the shared data structure assembly, not from this
            // module's resources.
            using (Stream stream = CommonDataStructureHelper.GetAJsonStreamFromCommonDataStructure(@"IXVEVO.Omen.Core.Model.DataStructure.Modules.RgbKbLighting.JSON.KbAnimationDefaultSetting.json"))
            {
                defaultEffectList = JsonConvert.DeserializeObject<List<KBLightingAniEffectInfo>>(new StreamReader(stream).ReadToEnd());
            }

            return defaultEffectList;
        }

        /// <summary>
        /// async void: callers cannot await it, and the result reaches listeners only through the
        /// KBStaticModeData event published at the end.
        /// </summary>
        public async void InitializeStaticData()
        {
            KBStaticModeData kBStaticMode = new KBStaticModeData();
            kBStaticMode.Mode = (int)KbStaticMode.Multizone;
            kBStaticMode.ModeDataList = new List<KBStaticModeColorData>();
            kBStaticMode.Language = KeyboardLang.Global;

            // The default static templates depend on the device model; both files must deserialize
            // to a list of default color data.
            string manifestJsonFile = DeviceModel.IsNvStudio ?
                @"IXVEVO.Omen.DraxLightingModule.JSON.KbStaticDefaultSetting_NvStudio.json" :
                @"IXVEVO.Omen.DraxLightingModule.JSON.KbStaticDefaultSetting.json";
            using (var resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(manifestJsonFile))
            {
                string jsonStaticSettingData = new StreamReader(resourceStream).ReadToEnd();
                kBStaticMode.DefaultModeDataList = JsonConvert.DeserializeObject<List<KBStaticModeDefaultColorData>>(jsonStaticSettingData);
            }

            // GetKeyboardLang catches its own device errors and falls back to Global.
            var keyboardLang = await GetKeyboardLang();
            kBStaticMode.Language = keyboardLang;

            try
            {
                //get the default static value from storage
                var staticModeIndex = storage.GetValue("StaticTemplate");
                // With no saved StaticTemplate, the event carries only the defaults, Multizone and
                // the language; saved mode data is read only when a template index exists.
                if(staticModeIndex != null)
                {
                    // Unboxes the saved template, which WriteKeyColor stores as an int.
                    kBStaticMode.Mode = (int)staticModeIndex;
                    var brushConverter = new BrushConverter();

                    //read static mode settings
                    foreach (var modeName in Enum.GetNames(typeof(KbStaticMode)))
                    {
                        // Each KbStaticMode name that has a subkey in storage adds one entry to
                        // ModeDataList; modes never saved are skipped.
                        if (storage.IsExist(modeName, string.Empty))
                        {
                            var modeData = new KBStaticModeColorData();
                            modeData.keyCollection = new Dictionary<int, SolidColorBrush>();

                            var keyStaticMode = (KbStaticMode)Enum.Parse(typeof(KbStaticMode), modeName);
                            modeData.Mode = (int)keyStaticMode;

                            if ((int)keyStaticMode == (int)KbStaticMode.Multizone)
                            {
                                modeData.MultiZones = new List<MultiZoneData>();
                                Dictionary<string, object> keysValues = null;

                                // Layout written by WriteKeyColor: one subkey per zone under
                                // Multizone, holding zoneName, zoneColor and one "Key<n>" value
                                // per key. Index follows enumeration order, not the subkey name.
                                foreach (var subKeyName in storage.GetSubKeyNames(modeName))
                                {
                                    var multiZoneData = new MultiZoneData();
                                    multiZoneData.KeyList = new List<int>();
                                    multiZoneData.Index = modeData.MultiZones.Count();

                                    keysValues = ReadRegistryKeyValueNames(modeName + @"\" + subKeyName);
                                    foreach (var key in keysValues.Keys)
                                    {
                                        if (key == "zoneName")
                                        {
                                            multiZoneData.Name = keysValues[key].ToString();
                                        }
                                        else if (key == "zoneColor")
                                        {
                                            // Colors are stored as brush text such as "#FF112233"
                                            // and parsed back by BrushConverter.
                                            var brush = (SolidColorBrush)brushConverter.ConvertFromString(keysValues[key].ToString());
                                            multiZoneData.Color = brush;
                                        }
                                        else if (key.Contains("Key"))
                                        {
                                            var keyValue = Convert.ToInt16(keysValues[key]);
                                            // Key indexes go into keyCollection with a null brush
                                            // only to mark membership. A key listed twice makes
                                            // Add throw, which ends the whole read in the catch
                                            // below, and the event is still published.
                                            modeData.keyCollection.Add(keyValue, null);
                                            multiZoneData.KeyList.Add(keyValue);
                                        }
                                    }
                                    modeData.MultiZones.Add(multiZoneData);
                                }
                            }
                            else
                            {
                                // Other templates keep two zone colors and their key list directly
                                // under the mode subkey.
                                var keysValues = ReadRegistryKeyValueNames(modeName);
                                foreach (var key in keysValues.Keys)
                                {
                                    if (key == "zone0")
                                    {
                                        var brush = (SolidColorBrush)brushConverter.ConvertFromString(keysValues[key].ToString());
                                        modeData.BrushZone0 = brush;
                                    }
                                    else if (key == "zone1")
                                    {
                                        var brush = (SolidColorBrush)brushConverter.ConvertFromString(keysValues[key].ToString());
                                        modeData.BrushZone1 = brush;
                                    }
                                    else if (key.Contains("Key"))
                                    {
                                        var keyValue = Convert.ToInt16(keysValues[key]);
                                        modeData.keyCollection.Add(keyValue, null);
                                    }
                                }
                            }

                            kBStaticMode.ModeDataList.Add(modeData);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged, and whatever was read so far is still published.
                this.LogError($"{nameof(StarmadeKBLightingModel)} ({nameof(InitializeStaticData)}): " + ex.Message, nameof(InitializeStaticData));
            }
            // Published on every run, including after an error.
            OmenPubSubEventBase<KBLightingEvents<KBStaticModeData>, KBStaticModeData>.Instance.Publish(kBStaticMode);
        }
        public virtual async Task<KeyboardLang> GetKeyboardLang()
        {
            try
            {
                // Any device call failure lands in the catch, where it is logged and reported, and
                // Global is returned.
                var brand = (await McuGeneralHelper.GetKeyboardLanguage(handleIndex)).Item2;
                return KeyboardLang.Global;
            }
            catch (Exception ex)
            {
                this.LogError($"{nameof(StarmadeKBLightingModel)} ({nameof(GetKeyboardLang)}): " + ex.Message, nameof(GetKeyboardLang));
                VSAppCenterLogger.Instance.SendEvent("RpcCallEvent", $"{nameof(StarmadeKBLightingModel)} ({nameof(GetKeyboardLang)}): " + ex.Message);
            }

            return KeyboardLang.Global;
        }

        /// <summary>
        /// Read key-value type registry in current registry key path
        /// </summary>
        /// <returns>Dictionary<string,object></returns>
        private Dictionary<string, object> ReadRegistryKeyValueNames(string subKeyName)
        {
            // Any exception from storage returns the pairs read so far, possibly none, instead of
            // throwing.
            var keysValues = new Dictionary<string, object>();
            try
            {
                foreach (var keyName in storage.GetValueNames(subKeyName))
                {
                    keysValues.Add(keyName, storage.GetValue(subKeyName, keyName));
                }
                return keysValues;
            }
            catch
            {
                return keysValues;
            }
        }

        private T GetRegistryValue<T>(string keyName, T defaultValue, string subKeyName = null)
        {
            // Without a subkey name, the value is read from the storage root.
            object value = null;
            if (string.IsNullOrEmpty(subKeyName))
            {
                value = storage.GetValue(keyName);
            }
            else
            {
                value = storage.GetValue(subKeyName, keyName);
            }
            
            // Only null falls back to the default. A stored value of another type makes the cast
            // below throw InvalidCastException, for example a string where T is int.
            if (value == null)
            {
                value = defaultValue;
            }
            return (T)value;
        }

        public virtual async void OpenHandler()
        {
            try
            {
                // A thrown open leaves _handleIndex unchanged, so handleIndex tries again on its
                // next read.
                _handleIndex = await McuGeneralHelper.OpenDevice(0x4ECB, 0x0461, "mi_02", "");
            }
            catch (Exception ex)
            {
                this.LogError($"{nameof(StarmadeKBLightingModel)} ({nameof(OpenHandler)}): " + ex.Message, nameof(OpenHandler));
                VSAppCenterLogger.Instance.SendEvent("RpcCallEvent", $"{nameof(StarmadeKBLightingModel)} ({nameof(OpenHandler)}): " + ex.Message);
            }
        }

        /// <summary>
        /// A null effectItem returns with nothing saved or sent.
        /// </summary>
        public virtual async void SetAnimationEffect(KBLightingAniEffectInfo effectItem, bool saveToRegistry = false, bool isResetToDefault = false)
        {
            if (effectItem == null)
            {
                return;
            }

            #region save setting to registry if user enable

            //if user chooses to reset to default, delete subKeyName from registry
            if (isResetToDefault)
            {
                // Deleting the subkey makes InitializeEffect skip this effect, so its defaults
                // apply next time; AniEffect is left as it was.
                storage.DeleteSubKey(effectItem.Effect.ToString());
            }
            else if (saveToRegistry)
            {
                // AniEffect is what AnimationMode and InitializeEffect read as the active effect.
                storage.SetValue("AniEffect", effectItem.Effect);

                var subKeyName = effectItem.Effect.ToString();
                // The values are written only if the subkey can be created, under the names
                // InitializeEffect reads.
                if (storage.CreateSubKey(subKeyName))
                {
                    storage.SetValue(subKeyName, "Scheme", (int)effectItem.Scheme);
                    storage.SetValue(subKeyName, "Theme", (int)effectItem.Themes);
                    storage.SetValue(subKeyName, "Speed", (int)effectItem.Speed);
                    storage.SetValue(subKeyName, "Direction", (int)effectItem.Direction);
                    storage.SetValue(subKeyName, "Size", (int)effectItem.Size);
                    storage.SetValue(subKeyName, "ColorArray", JsonConvert.SerializeObject(effectItem.ColorArray));
                }
            }
            #endregion

            try
            {
                // Audio pulse is not sent to the device here; the background process gets the
                // colors as JSON over the pipe.
                if ((KeyboardLightingConsts.KeyboardLightingAniEffect)(byte)(int)effectItem.Effect == KeyboardLightingConsts.KeyboardLightingAniEffect.AudioPulse)
                {
                    var message = new PerseusRevMsg()
                    {
                        FuncType = (int)KeyboardLightingConsts.StarmadeLightingFunction.AudioPulse,
                        SendParameter = JsonConvert.SerializeObject(effectItem.ColorArray)
                    };
                    await this.pipeclient.SendMsgAsync(message);
                }
                else
                {
                    // Any other effect first stops the background process and waits in
                    // StopAudioPulse, then turns lighting on before the effect is sent.
                    await StopAudioPulse();
                    await McuGeneralHelper.SetKeyboardLightingOn(handleIndex);
                    List<Color> colors = null;
                    // Custom colors are sent only for the Dynamic scheme; other schemes pass null
                    // colors.
                    if ((KeyboardLightingConsts.KbColorScheme)effectItem.Scheme == KeyboardLightingConsts.KbColorScheme.Dynamic)
                    {
                        colors = new List<Color>();
                        foreach (var item in effectItem.ColorArray)
                        {
                            colors.Add(item.Color);
                        }
                    }
                    await StarmadeKbLightingEffectCommandHelper.SetLightingEffect(handleIndex, effectItem.Effect, (int)effectItem.Themes, (int)effectItem.Speed, (int)effectItem.Direction, (int)effectItem.Size, colors);
                }

                // Non-short-circuit OR: the effect is written to device flash whenever it was
                // saved or reset.
                if (isResetToDefault | saveToRegistry)
                {
                    await McuGeneralHelper.StoreLightingToFlash(handleIndex, LightingEffectTarget.keyboard);
                }
            }
            catch (Exception ex)
            {
                this.LogError($"{nameof(StarmadeKBLightingModel)} ({nameof(SetAnimationEffect)}): " + ex.Message, nameof(SetAnimationEffect));
            }
        }

        public virtual void SetKeyColor(ObservableCollection<KBLightingInfoValue> keysCollection, bool isSetLightingOn = false, string modeName = "")
        {
            // A non-empty modeName deletes that template's saved subkey and saves the new colors
            // as the last command; an empty one only sends colors.
            if (!string.IsNullOrEmpty(modeName))
            {
                //reset to default
                storage.DeleteSubKey(modeName);
                // The third argument is a bool, so this calls the protected overload.
                this.SetKeyColor(keysCollection, isSetLightingOn, true);
                return;
            }

            this.SetKeyColor(keysCollection, isSetLightingOn, false);
        }

        public virtual void SetKeyColor(KBStaticModeColorData colorData, ObservableCollection<KBLightingInfoValue> keysCollection, bool isSetLightingOn = false)
        {
            // The protected SetKeyColor is async void, so WriteKeyColor runs once that call
            // reaches its first await, not after the device write ends.
            this.SetKeyColor(keysCollection, isSetLightingOn, true);
            this.WriteKeyColor(colorData);
        }

        protected async void SetKeyColor(ObservableCollection<KBLightingInfoValue> keyCollection, bool isSetLightingOn, bool isWriteRegistry)
        {
            // Non-short-circuit OR: the background process is stopped when the saved effect is
            // audio pulse or when lighting is being turned on.
            if (this.AnimationMode == (int)KeyboardLightingConsts.KeyboardLightingAniEffect.AudioPulse | isSetLightingOn)
            {
                await StopAudioPulse();
            }

            // One byte per key index per channel, in collection order.
            var colorR = new byte[keyCollection.Count];
            var colorG = new byte[keyCollection.Count];
            var colorB = new byte[keyCollection.Count];

            for (int i = 0; i < keyCollection.Count(); i++)
            {
                var color = keyCollection[i].curKeyItem.MenuBackgroundBrush;
                // Brushes are compared by text, so a key showing the no-color gray is sent as
                // NoColorHWBrush.
                if (color.ToString() == NoColorBackgroundBrush.ToString())
                {
                    color = (SolidColorBrush)KbLightingConst.NoColorHWBrush;
                }
                colorR[i] = color.Color.R;
                colorG[i] = color.Color.G;
                colorB[i] = color.Color.B;
            }

            // Works on the key arrays, so keyCollection must hold at least 162 entries, or
            // SetNullBytesTo0 throws IndexOutOfRangeException.
            SetNullBytes(colorR, colorG, colorB);

            try
            {
                //turn on light before changing color
                if (isSetLightingOn)
                {
                    await McuGeneralHelper.SetKeyboardLightingOn(handleIndex);
                }

                //set ono commands
                await McuGeneralHelper.SetKeyboardStaticLighting(handleIndex, colorR, colorG, colorB);
            }
            catch (Exception ex)
            {
                this.LogError("DraxKbLightingModel (SetKeyColor): " + ex.Message, nameof(SetKeyColor));
                VSAppCenterLogger.Instance.SendEvent("RpcCallEvent", "DraxKbLightingModel (SetKeyColor): " + ex.Message);
            }

            //save to registry file
            if (isWriteRegistry)
            {
                // Saved only after the send; the last R, G and B arrays are kept in storage as raw
                // byte arrays.
                await McuGeneralHelper.StoreLightingToFlash(handleIndex, LightingEffectTarget.keyboard);

                storage.SetValue("LastRedCommand", colorR);
                storage.SetValue("LastGreenCommand", colorG);
                storage.SetValue("LastBlueCommand", colorB);
            }
        }

        /// <summary>
        /// The byte indexes of these keys are used by others, so we must change them to 0
        /// "other keys': 39 - 40, 46 - 59, 104 - 119, 155, 160-161
        /// </summary>
        public virtual void SetNullBytes(byte[] colorR, byte[] colorG, byte[] colorB)
        {
            // Each range stops before its second number; for example, (39, 41) clears indexes 39
            // and 40, matching the list above.
            SetNullBytesTo0(39, 41, colorR, colorG, colorB);
            SetNullBytesTo0(46, 60, colorR, colorG, colorB);
            SetNullBytesTo0(104, 120, colorR, colorG, colorB);
            SetNullBytesTo0(155, 156, colorR, colorG, colorB);
            SetNullBytesTo0(160, 162, colorR, colorG, colorB);
        }

        protected void SetNullBytesTo0(int from, int to, byte[] colorR, byte[] colorG, byte[] colorB)
        {
            // All three channels are zeroed for each index from 'from' up to, but not including,
            // 'to'.
            for (int i = from; i < to; i++)
            {
                colorR[i] = 0x0;
                colorG[i] = 0x0;
                colorB[i] = 0x0;
            }
        }

        protected void WriteKeyColor(KBStaticModeColorData colorData)
        {
            // Written first, so it is saved even if the subkey below can't be created.
            storage.SetValue("StaticTemplate", colorData.Mode);

            var modeName = ((KbStaticMode)colorData.Mode).ToString();
            // Deleting and then recreating clears the zones and keys from earlier saves.
            storage.DeleteSubKey(modeName);
            if (!storage.CreateSubKey(modeName))
            {
                return;
            }

            if (colorData.Mode == (int)KbStaticMode.Multizone)
            {
                foreach (var zone in colorData.MultiZones)
                {
                    // Zone subkeys are named by zone index; for example, key 17 in zone 2 becomes
                    // the value "Key17" = 17 under Multizone\2.
                    var subKeyName = modeName + "\\" + zone.Index.ToString();
                    if (storage.CreateSubKey(subKeyName))
                    {
                        storage.SetValue(subKeyName, "zoneName", zone.Name);
                        storage.SetValue(subKeyName, "zoneColor", zone.Color.ToString());

                        foreach (var key in zone.KeyList)
                        {
                            storage.SetValue(subKeyName, "Key" + key.ToString(), key);
                        }
                    }
                }
            }
            else
            {
                // Brushes are saved as text for BrushConverter in InitializeStaticData, so
                // BrushZone0 and BrushZone1 must be set.
                storage.SetValue(modeName, "zone0", colorData.BrushZone0.ToString());
                storage.SetValue(modeName, "zone1", colorData.BrushZone1.ToString());

                foreach (var key in colorData.keyCollection.Keys)
                {
                    storage.SetValue(modeName, "Key" + key.ToString(), key);
                }
            }
        }

        //disable light effect and clear hardware internal led effect control
        public async void SetKeyOff()
        {
            try
            {
                // The stop message and its 150 ms wait come before the off command.
                await StopAudioPulse();
                await McuGeneralHelper.SetKeyboardLightingOff(handleIndex);
            }
            catch (Exception ex)
            {
                this.LogError($"{nameof(StarmadeKBLightingModel)} ({nameof(SetKeyOff)}): " + ex.Message, nameof(SetKeyOff));
                VSAppCenterLogger.Instance.SendEvent("RpcCallEvent", $"{nameof(StarmadeKBLightingModel)} ({nameof(SetKeyOff)}): " + ex.Message);
            }
        }
        public async void SetMode(KeyboardMode mode)
        {
            // Off stores the current lighting to flash and clears LightsOn but keeps
            // KbLightingMode, so turning on again brings back the earlier mode through
            // KeyboardMode.
            if (mode == KeyboardMode.Off)
            {
                try
                {
                    await McuGeneralHelper.StoreLightingToFlash(handleIndex, LightingEffectTarget.keyboard);
                }
                catch (Exception ex)
                {
                    this.LogError($"{nameof(StarmadeKBLightingModel)} ({nameof(SetMode)}): " + ex.Message, nameof(SetMode));
                }
                storage.SetValue("LightsOn", false);
            }
            else
            {
                storage.SetValue("LightsOn", true);
                storage.SetValue("KbLightingMode", (int)mode);
            }
        }

        protected async Task<bool> StopAudioPulse()
        {
            var msg = new PerseusRevMsg()
            {
                FuncType = (int)KeyboardLightingConsts.StarmadeLightingFunction.StopProcess
            };

            bool result = false; 
            // A false result is only logged; callers go on either way.
            result = await this.pipeclient.SendMsgAsync(msg);
            if (!result)
            {
                this.LogWarn($"{nameof(StarmadeKBLightingModel)} ({nameof(StopAudioPulse)}): StopAudioPulse failed.", nameof(StopAudioPulse));
            }

            // The wait happens whether or not the message went through, so each caller pays 150 ms
            // before its next device call.
            await Task.Delay(150);
            return result;
        }

        protected virtual void OnLightingModuleNavigateChange(DraxSwitchViews switchViews)
        {
            if (switchViews == DraxSwitchViews.OmenWindowClose)
            {
                var msg = new PerseusRevMsg()
                {
                    FuncType = (int)KeyboardLightingConsts.StarmadeLightingFunction.Quit,
                };
                // Not awaited, so the window-close path does not wait for the quit message to be
                // delivered.
                this.pipeclient.SendMsgAsync(msg);
            }
        }
        /// <summary>
        /// Empty hook passed to WindowsLightingHelper's constructor; subclasses can override it.
        /// </summary>
        protected virtual void SharedConfigsChangedHandler()
        {
        }
    }
}
