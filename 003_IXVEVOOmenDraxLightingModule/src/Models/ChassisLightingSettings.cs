/*
 * Holds the chassis lighting models and turns a chassis lighting selection into device commands.
 * ChassisDefaultSettingLoadingHelper reads read-only defaults from an embedded JSON resource.
 * ChassisPreviewHelper is seeded from any IChassisSettingHelper and copies its mode, static colour
 * and animation data. When one of those values changes, Trigger sends the animation data over a
 * named pipe and writes a 128-byte LED buffer through the BIOS WMI client. ContentEquals and Clone
 * on the models compare brushes by colour and deep-copy them, so the preview can skip redundant
 * updates and avoid sharing mutable brushes with its callers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Timers;
using System.Windows.Media;
using IXVEVO.Omen.Core.Common.Extensions;
using IXVEVO.Omen.Core.Model.DataStructure;
using IXVEVO.Omen.Core.Model.DataStructure.Enums;
using IXVEVO.Omen.Core.Model.Device.Models;
using IXVEVO.Omen.Core.UI.Common.Enums;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.DraxLightingModule.Enums;
using IXVEVO.Omen.DraxLightingModule.Properties;
using Newtonsoft.Json;
using IXVEVO.Omen.Core.Common.Utilities;
using IXVEVO.Omen.Core.Common.PipeUtility;
using IXVEVO.Omen.Core.Common;
using System.Threading.Tasks;

namespace IXVEVO.Omen.DraxLightingModule.Models
{
    /// <summary>
    /// Audio pulse selection paired with the brush used to display it.
    /// </summary>
    public class ChassisAudioPulse : ICloneable
    {
        /// <summary>
        /// Property to link AudioPulse value
        /// </summary>
        public AudioTrebleBass AudioPulse { get; set; }

        /// <summary>
        /// Property to link DisplayColorBrush
        /// </summary>
        public SolidColorBrush ColorBrush { get; set; }

        /// <summary>
        /// AudioPulse is compared by value and the brushes only by their Color string, so other
        /// brush properties such as Opacity play no part in equality.
        /// </summary>
        public bool ContentEquals(ChassisAudioPulse target)
        {
            if (this.AudioPulse != target.AudioPulse)
            {
                return false;
            }
            return this.ColorBrush.Color.ToString() == target.ColorBrush.Color.ToString();
        }

        /// <summary>
        /// The brush is cloned so the copy and the original never share one mutable
        /// SolidColorBrush.
        /// </summary>
        public object Clone()
        {
            return new ChassisAudioPulse()
            {
                AudioPulse = this.AudioPulse,
                ColorBrush = this.ColorBrush.Clone()
            };
        }
    }

    public class ChassisBasicAnimation : ICloneable
    {
        /// <summary>
        /// Property to link Lighting theme value
        /// </summary>
        public CommonAnimationTheme Theme { get; set; }

        /// <summary>
        /// Property to link CustomColor value
        /// </summary>
        public List<SolidColorBrush> CustomColor { get; set; }

        /// <summary>
        /// Property to link Effect Speed value
        /// </summary>
        public KeyboardLightingConsts.LedRunSpeed Speed { get; set; }

        /// <summary>
        /// Theme, speed and colour count are checked first so the colour loop can index both lists
        /// safely.
        /// </summary>
        public bool ContentEquals(ChassisBasicAnimation target)
        {
            bool Check = true;
            Check = Check && this.Theme == target.Theme;
            Check = Check && this.Speed == target.Speed;
            Check = Check && this.CustomColor.Count == target.CustomColor.Count;
            if (Check == false) return Check;
            // Colours are compared position by position, so [red, blue] and [blue, red] are
            // treated as different.
            for (int ColorIndex = 0; ColorIndex < this.CustomColor.Count; ColorIndex++)
            {
                if (this.CustomColor[ColorIndex].Color.ToString() != target.CustomColor[ColorIndex].Color.ToString())
                {
                    Check = false;
                    break;
                }
            }
            return Check;
        }

        /// <summary>
        /// Deep copy: each brush is cloned into a new list, so editing the clone's colours leaves
        /// this instance untouched.
        /// </summary>
        public object Clone()
        {
            ChassisBasicAnimation CloneObj = new ChassisBasicAnimation();
            CloneObj.Theme = this.Theme;
            CloneObj.Speed = this.Speed;
            CloneObj.CustomColor = new List<SolidColorBrush>();
            foreach(var colorBrush in this.CustomColor)
            {
                CloneObj.CustomColor.Add(colorBrush.Clone());
            }
            return CloneObj;
        }
    }

    /// <summary>
    /// Shape of the embedded default-setting JSON that the loading helper deserializes.
    /// </summary>
    public class ChassisDefaultJson
    {
        /// <summary>
        /// Property to link LightingMode value
        /// </summary>
        public ChassisLightingMode LightingMode { get; set; }

        /// <summary>
        /// Property to link StaticColor value
        /// </summary>
        public SolidColorBrush StaticColorBrush { get; set; }

        /// <summary>
        /// Property to link AnimationData value
        /// </summary>
        public ChassisLightingAnimationInfo AnimationData { get; set; }
    }

    /// <summary>
    /// Read-only source of default chassis settings: the getters return the deserialized defaults
    /// and every setter is a no-op.
    /// </summary>
    public class ChassisDefaultSettingLoadingHelper : IChassisSettingHelper
    {
        /// <summary>
        /// Static, so it is shared by all instances; each constructor call reloads it and
        /// overwrites the previous value.
        /// </summary>
        private static ChassisDefaultJson _chassisDefault;

        public ChassisDefaultSettingLoadingHelper()
        {
            string commonResourceDefaultSettingName = string.Empty;
            // The NvStudio device model reads its own default resource; all other models read the
            // common one.
            if (DeviceModel.IsNvStudio == true)
            {
                commonResourceDefaultSettingName = "IXVEVO.Omen.Core.Model.DataStructure.JSON.DrxNvStudioChassisDefaultSetting.json";
            }
            else
            {
                commonResourceDefaultSettingName = "IXVEVO.Omen.Core.Model.DataStructure.JSON.DrxChassisDefaultSetting.json";
            }

            this.LogInfo($"DRX: ChassisDefaultSettingLoadingHelper.ctor  {commonResourceDefaultSettingName}");
            // Pre-set to an empty object so that, if loading throws, later getters read this
            // object instead of a null field.
            _chassisDefault = new ChassisDefaultJson();
            try
            {
                using (Stream DefaultSettingTable = CommonDataStructureHelper.GetAJsonStreamFromCommonDataStructure(commonResourceDefaultSettingName))
                {
                    _chassisDefault = JsonConvert.DeserializeObject<ChassisDefaultJson>(new StreamReader(DefaultSettingTable).ReadToEnd());
                }
            }
            catch (Exception ex)
            {
                this.LogError($"DRX: ChassisDefaultSetting exception {ex.Message}");
            }
        }

        #region -Interface-
        public ChassisLightingMode LightingMode
        {
            get => _chassisDefault.LightingMode;
            // Assignments are ignored so the defaults can't be changed through the interface.
            set
            {
                // default
            }
        }
        public SolidColorBrush StaticColorBrush
        {
            get => _chassisDefault.StaticColorBrush;
            set
            {
                // default
            }
        }
        public ChassisLightingAnimationInfo GetAnimationData()
        {
            // A clone is returned so callers can't alter the shared static defaults.
            return _chassisDefault.AnimationData.Clone() as ChassisLightingAnimationInfo;
        }
        public void SetAnimationData(ChassisLightingAnimationInfo animationData)
        {
            // default
        }
        #endregion
    }

    /// <summary>
    /// Complete animation state: the active type, the per-type animation settings, and the system
    /// vitals and audio pulse settings.
    /// </summary>
    public class ChassisLightingAnimationInfo
    {
        /// <summary>
        /// Property to link AnimationType value
        /// </summary>
        public ChassisAnimationType Type { get; set; }

        /// <summary>
        /// Property to link Animations value
        /// </summary>
        public Dictionary<ChassisAnimationType, ChassisBasicAnimation> Animations { get; set; }

        /// <summary>
        /// Property to link SystemVitalType value
        /// </summary>
        public SystemVitalsData SystemVital { get; set; }

        /// <summary>
        /// Property to link AudioPulseType value
        /// </summary>
        public ChassisAudioPulse AudioPulse { get; set; }

        public bool ContentEquals(ChassisLightingAnimationInfo target)
        {
            // Type, SystemVital and AudioPulse must all match before the dictionaries are
            // inspected.
            bool Check = this.Type == target.Type && this.SystemVital.ContentEquals(target.SystemVital) && this.AudioPulse.ContentEquals(target.AudioPulse);
            if (Check == false) return Check;
            // Equal counts are required. After that, only the Breathing and ColorCycle entries are
            // compared, and only when both sides contain that key.
            if (this.Animations.Count != target.Animations.Count)
            {
                return false;
            }
            if (this.Animations.ContainsKey(ChassisAnimationType.Breathing) == true
                && target.Animations.ContainsKey(ChassisAnimationType.Breathing) == true
                && this.Animations[ChassisAnimationType.Breathing].ContentEquals(target.Animations[ChassisAnimationType.Breathing]) == false)
            {
                return false;
            }
            if (this.Animations.ContainsKey(ChassisAnimationType.ColorCycle) == true
                && target.Animations.ContainsKey(ChassisAnimationType.ColorCycle) == true
                && this.Animations[ChassisAnimationType.ColorCycle].ContentEquals(target.Animations[ChassisAnimationType.ColorCycle]) == false)
            {
                return false;
            }
            return Check;
        }

        public object Clone()
        {
            // Type is copied outside the try, so a failed clone still carries it.
            ChassisLightingAnimationInfo CloneObj = new ChassisLightingAnimationInfo();
            CloneObj.Type = this.Type;
            try
            {
                CloneObj.Animations = new Dictionary<ChassisAnimationType, ChassisBasicAnimation>();
                // Both Breathing and ColorCycle entries must exist. If either is missing, the
                // exception is logged and the clone is returned with an empty Animations
                // dictionary and null SystemVital and AudioPulse.
                var cloneBreathing = this.Animations[ChassisAnimationType.Breathing].Clone() as ChassisBasicAnimation;
                var cloneColorCycle = this.Animations[ChassisAnimationType.ColorCycle].Clone() as ChassisBasicAnimation;
                CloneObj.Animations.Add(ChassisAnimationType.Breathing, cloneBreathing);
                CloneObj.Animations.Add(ChassisAnimationType.ColorCycle, cloneColorCycle);
                CloneObj.SystemVital = this.SystemVital.Clone() as SystemVitalsData;
                CloneObj.AudioPulse = this.AudioPulse.Clone() as ChassisAudioPulse;
            }
            catch (Exception ex)
            {
                this.LogError("cloneObj error " + ex.Message);
            }
            return CloneObj;
        }
    }

    /// <summary>
    /// Chassis Lighting Setting Constant
    /// </summary>
    public class ChassisLightingConst
    {
        /// <summary>
        /// UI region names used to place the chassis lighting views.
        /// </summary>
        public const string MainContentRegion = "MainContentRegion";
        public const string BasicAdvColorPickerRegion = "DraxChassisStaticBasicAdvColorPickerRegion";
        public const string BasicAdvColorPicker2ndRegion = "DraxChassisStaticBasicAdvColorPicker2ndRegion";

        public const string DraxChassisLightingRegion = "DraxChassisLightingRegion";
        public const string DraxChassisLightingStaticRegion = "DraxChassisLightingStaticRegion";
        public const string DraxChassisLightingAnimationRegion = "DraxChassisLightingAnimationRegion";
        public const string DraxChassisLightingOffRegion = "DraxChassisLightingOffRegion";

        public const string Text_1 = "1";
        public const string Text_2 = "2";
        public const string Text_3 = "3";
        public const string Text_4 = "4";

        /// <summary>
        /// Embedded resource names in the common data-structure assembly.
        /// </summary>
        public const string ThemeColorCodeFilePath = "IXVEVO.Omen.Core.Model.DataStructure.JSON.ThemeColorCode.json";
        public const string Gradient1JSONFilePath = "IXVEVO.Omen.Core.Model.DataStructure.JSON.Gradient1.json";
        public const string Gradient2JSONFilePath = "IXVEVO.Omen.Core.Model.DataStructure.JSON.Gradient2.json";
        public const string DiscardChange = "DrxChassisDiscardChange";
        public const string CommonDataStructureName = "IXVEVO.Omen.Core.Model.DataStructure.dll";
    }

    /// <summary>
    /// Live preview: starts from the values of another setting helper, then pushes every changed
    /// mode, colour or animation to the background pipe and to the LED hardware.
    /// </summary>
    public class ChassisPreviewHelper : IChassisSettingHelper
    {
        private const int pipeConnectTimeout = 3000;
        private ChassisLightingMode _lightingMode;
        /// <summary>
        /// The LED command buffer is 128 bytes: a 5-byte header followed by 3 bytes (R, G, B) per
        /// colour.
        /// </summary>
        public const int WMI_DATA_SIZE_MODE_COLOR = 128;
        public const int COLOR_BITS = 3;
        public const int COMMAND_HEADER_BITS = 5;
        public ChassisLightingMode LightingMode
        {
            get => _lightingMode;
            set
            {
                // Re-assigning the current mode is ignored, so no command is sent.
                if (_lightingMode == value)
                {
                    return;
                }
                _lightingMode = value;

                // Preview behavior
                if (Trigger() == false)
                {
                    this.LogError("set ChassisPreviewHelper.LightingMode false");
                }
            }
        }
        private SolidColorBrush _staticColor = new SolidColorBrush();
        public SolidColorBrush StaticColorBrush
        {
            get => _staticColor;
            set
            {
                // The == here compares brush references, so a new brush with the same colour still
                // counts as a change. The preview is only sent while the mode is Static.
                if (_staticColor == value)
                {
                    return;
                }
                _staticColor = value;

                // Preview behavior
                if (_lightingMode == ChassisLightingMode.Static)
                {
                    if (this.Trigger() == false)
                    {
                        this.LogError("set ChassisPreviewHelper.StaticColorBrush false");
                    }
                }
            }
        }
        private ChassisLightingAnimationInfo _animationData = new ChassisLightingAnimationInfo();
        /// <summary>
        /// Static, so every ChassisPreviewHelper uses the client created by the most recent
        /// constructor call.
        /// </summary>
        private static PipeClientV2 _pipeclient { get; set; }
        /// <summary>
        /// Fields are copied directly rather than through the setters, so building the helper sends
        /// nothing to the device.
        /// </summary>
        public ChassisPreviewHelper(IChassisSettingHelper theInitSetting)
        {
            // The pipe name ends in the current process's session id, which keeps the connection
            // within that session.
            _pipeclient = new PipeClientV2("IXVEVO.Omen.Background.DraxLightingBg" + System.Diagnostics.Process.GetCurrentProcess().SessionId, null, false);
            _lightingMode = theInitSetting.LightingMode;
            _staticColor = theInitSetting.StaticColorBrush;
            _animationData = theInitSetting.GetAnimationData();
        }

        public ChassisLightingAnimationInfo GetAnimationData()
        {
            return _animationData.Clone() as ChassisLightingAnimationInfo;
        }

        public void SetAnimationData(ChassisLightingAnimationInfo animationData)
        {
            // Content equality, rather than reference equality, avoids resending an animation that
            // is identical.
            bool isSame = _animationData.ContentEquals(animationData);
            if (isSame == true)
            {
                return;
            }
            // A clone is stored so later changes to the caller's object don't alter the preview
            // state.
            _animationData = animationData.Clone() as ChassisLightingAnimationInfo;

            // Preview behavior
            if (_lightingMode == ChassisLightingMode.Animation)
            {
                if (this.Trigger() == false)
                {
                    this.LogError("PreviewHelper.SetAnimationData error");
                }
            }
        }

        // Preview behavior
        public bool Trigger()
        {
            // FuncType is 10 plus the numeric value of the current mode. The animation data is
            // serialized whatever the mode is.
            var pipeMessage = new PerseusRevMsg
            {
                FuncType = 10 + (int)_lightingMode,
                SendParameter = JsonConvert.SerializeObject(_animationData)
            };
            // The pipe send runs on its own task and is not awaited, so Trigger continues to the
            // hardware write without waiting for it.
            _ = Task.Run(async () => await _pipeclient.SendMsgAsync(pipeMessage, pipeConnectTimeout));
            // The hardware writers are async void and are not awaited, so a true result only means
            // a command was started.
            switch (_lightingMode)
            {
                case ChassisLightingMode.Static:
                    SetStaticColorAsync(_staticColor);
                    return true;
                case ChassisLightingMode.Animation:
                    // An animation type other than Breathing or ColorCycle writes nothing to the
                    // hardware, yet still returns true.
                    if (_animationData.Type == ChassisAnimationType.Breathing)
                    {
                        SetBreathingEffectAsync(_animationData.Animations[_animationData.Type]);
                    }
                    else if (_animationData.Type == ChassisAnimationType.ColorCycle)
                    {
                        SetColorcycleEffectAsync(_animationData.Animations[_animationData.Type]);
                    }
                    return true;
                case ChassisLightingMode.Off:
                    SetOffColorAsync();
                    return true;
            }
            // Reached only when the mode matches none of the cases above.
            return false;
        }

        #region -Hardware Helper to let preview actions working-

        private static readonly OmenHsaClient _hsaClient = new OmenHsaClient();

        /// <summary>
        /// Byte 2 of the buffer comes from the speed tables; for example, MEDIUM breathing writes 5
        /// and MEDIUM colour cycle writes 2.
        /// </summary>
        private static readonly Dictionary<KeyboardLightingConsts.LedRunSpeed, byte> BreathingInterval = new Dictionary<KeyboardLightingConsts.LedRunSpeed, byte>
        {
            { KeyboardLightingConsts.LedRunSpeed.SLOW,   2 },
            { KeyboardLightingConsts.LedRunSpeed.MEDIUM, 5 },
            { KeyboardLightingConsts.LedRunSpeed.FAST,   10 }
        };

        private static readonly Dictionary<KeyboardLightingConsts.LedRunSpeed, byte> ColorCycleInterval = new Dictionary<KeyboardLightingConsts.LedRunSpeed, byte>
        {
            { KeyboardLightingConsts.LedRunSpeed.SLOW,   1 },
            { KeyboardLightingConsts.LedRunSpeed.MEDIUM, 2 },
            { KeyboardLightingConsts.LedRunSpeed.FAST,   4 }
        };

        /// <summary>
        /// Flattens brushes to R, G, B triples in order; for example, red then blue gives
        /// [255,0,0,0,0,255]. Alpha is dropped.
        /// </summary>
        private static byte[] GetColorData(SolidColorBrush[] colorBrushes)
        {
            byte[] ownBuffer = new byte[colorBrushes.Length * COLOR_BITS];
            int bufferIndex = 0;
            foreach (SolidColorBrush brush in colorBrushes)
            {
                ownBuffer[bufferIndex++] = brush.Color.R;
                ownBuffer[bufferIndex++] = brush.Color.G;
                ownBuffer[bufferIndex++] = brush.Color.B;
            }

            return ownBuffer;
        }
        /// <summary>
        /// For a static colour (R,G,B), the buffer starts 0,0,0,100,1,R,G,B and the remaining 120
        /// bytes stay zero.
        /// </summary>
        private static async void SetStaticColorAsync(SolidColorBrush colorBrush)
        {
            int DataSizeModeColorIndex = COMMAND_HEADER_BITS;
            byte[] byteData = new byte[WMI_DATA_SIZE_MODE_COLOR];
            byteData[0] = 0;
            byteData[2] = 0;
            byteData[1] = 0;
            byteData[4] = 1;
            byteData[3] = 100;
            // Colour bytes start at index 5, directly after the header.
            foreach (var wmiData in GetColorData(new SolidColorBrush[] { colorBrush }))
            {
                byteData[DataSizeModeColorIndex++] = wmiData;
            }
            OMENEventSource.Log.Info("SetStaticColorAsync: byteData=" + string.Join(":", byteData));
            await _hsaClient.BiosWmiCmd_SetLedAnimation(byteData);
        }

        /// <summary>
        /// Same layout as the static colour, but byte 3 is 0 and the single colour is black, giving
        /// 0,0,0,0,1,0,0,0.
        /// </summary>
        private static async void SetOffColorAsync()
        {
            int DataSizeModeColorIndex = COMMAND_HEADER_BITS;
            byte[] byteData = new byte[WMI_DATA_SIZE_MODE_COLOR];
            byteData[0] = 0;
            byteData[2] = 0;
            byteData[1] = 0;
            byteData[4] = 1;
            byteData[3] = 0;
            foreach (var wmiData in GetColorData(new SolidColorBrush[] { new SolidColorBrush(Color.FromRgb(0, 0, 0)) }))
            {
                byteData[DataSizeModeColorIndex++] = wmiData;
            }
            OMENEventSource.Log.Info("SetOffColorAysnc: byteData=" + string.Join(":", byteData));
            await _hsaClient.BiosWmiCmd_SetLedAnimation(byteData);
        }

        private static async void SetBreathingEffectAsync(ChassisBasicAnimation data)
        {
            int DataSizeModeColorIndex = COMMAND_HEADER_BITS;
            List<SolidColorBrush> colorsBrush = new List<SolidColorBrush>();
            // A Custom theme uses the caller's CustomColor list directly; any other theme builds
            // brushes from the AnimationThemes colour table.
            if (data.Theme.Equals(CommonAnimationTheme.Custom))
            {
                colorsBrush = data.CustomColor;
            }
            else
            {
                foreach (Color color in ChassisLightingDraxControlModel.AnimationThemes[data.Theme])
                {
                    colorsBrush.Add(new SolidColorBrush(color));
                }
            }

            // Header: byte 1 is 1 here (0 for static and off), byte 2 is the breathing interval
            // for the speed, byte 3 is 100 and byte 4 is the colour count.
            byte[] byteData = new byte[WMI_DATA_SIZE_MODE_COLOR];
            byteData[0] = 0;
            byteData[2] = BreathingInterval[data.Speed];
            byteData[1] = 1;
            byteData[3] = 100;
            // The count is cast to a byte. The 123 bytes after the header hold at most 41 colours.
            byteData[4] = (byte)colorsBrush.Count;
            foreach (var wmiData in GetColorData(colorsBrush.ToArray()))
            {
                byteData[DataSizeModeColorIndex++] = wmiData;
            }
            OMENEventSource.Log.Info("SetBreathingEffectAsync: byteData=" + string.Join(" ", byteData));
            await _hsaClient.BiosWmiCmd_SetLedAnimation(byteData);
        }

        /// <summary>
        /// Builds the same buffer layout as the breathing effect, except that byte 1 is 2 and byte
        /// 2 comes from the ColorCycleInterval table.
        /// </summary>
        private static async void SetColorcycleEffectAsync(ChassisBasicAnimation data)
        {

            int DataSizeModeColorIndex = COMMAND_HEADER_BITS;
            List<SolidColorBrush> colorsBrush = new List<SolidColorBrush>();
            if (data.Theme.Equals(CommonAnimationTheme.Custom))
            {
                colorsBrush = data.CustomColor;
            }
            else
            {
                foreach (Color color in ChassisLightingDraxControlModel.AnimationThemes[data.Theme])
                {
                    colorsBrush.Add(new SolidColorBrush(color));
                }
            }

            byte[] byteData = new byte[WMI_DATA_SIZE_MODE_COLOR];
            byteData[0] = 0;
            // For example, FAST with three theme colours gives 0,2,4,100,3 followed by nine colour
            // bytes.
            byteData[2] = ColorCycleInterval[data.Speed];
            byteData[1] = 2;
            byteData[3] = 100;
            byteData[4] = (byte)colorsBrush.Count;
            foreach (var wmiData in GetColorData(colorsBrush.ToArray()))
            {
                byteData[DataSizeModeColorIndex++] = wmiData;
            }
            OMENEventSource.Log.Info("SetColorCycleEffectAsync: byteData=" + string.Join(" ", byteData));
            await _hsaClient.BiosWmiCmd_SetLedAnimation(byteData);
        }

        #endregion

    }
}
