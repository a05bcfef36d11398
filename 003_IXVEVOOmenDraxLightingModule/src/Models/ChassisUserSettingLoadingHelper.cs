/*
 * Persists chassis lighting settings in the current user's registry, under one key with Animation
 * and Static subkeys, and coordinates three setting stores: default, user and preview. The user
 * helper loads mode, animation JSON and static colour when it is constructed; on any failure it
 * copies the default helper's values and writes them back. Its setters write through to the
 * registry at once. The control model keys the three helpers by ChassisSubModel: apply methods
 * commit preview data into the user store, reset methods copy defaults into both, and discard
 * copies the user store back into preview. Power and session events re-trigger the preview unless
 * the session is locked.
 */
using IXVEVO.Omen.Core.Common;
using IXVEVO.Omen.DraxLightingModule.Enums;
using IXVEVO.Omen.Core.UI.Common.ViewModels;
using Microsoft.Win32;
using Newtonsoft.Json;
using System.Windows.Media;
using Color = System.Windows.Media.Color;
using System.Collections.Generic;
using IXVEVO.Omen.Core.Model.DataStructure.Enums;
using IXVEVO.Omen.DraxLightingModule.ViewModels;
using IXVEVO.Omen.Core.Common.Events;
using IXVEVO.Omen.DraxLightingModule.Events;
using IXVEVO.Omen.Core.UI.Common.Converter;
using System.Windows.Media.Animation;
using System;
using static IXVEVO.Omen.DraxLightingModule.ViewModels.ChassisAnimationControlViewModel;
using System.IO;
using IXVEVO.Omen.Core.Model.DataStructure;

namespace IXVEVO.Omen.DraxLightingModule.Models
{
    public class ChassisUserSettingLoadingHelper : IChassisSettingHelper
    {
        /// <summary>
        /// Opened in the constructor on both paths; every setter below writes through these keys,
        /// so they are non-null by the time any setter runs.
        /// </summary>
        private RegistryKey _regPath;
        private RegistryKey _regAnimationPath;
        private RegistryKey _regStaticPath;
        private const string keyPath = @"SOFTWARE\IXVEVO\OMEN Ally\DraxLighting\Chassis";
        private const string keyLightingMode = "CurrentLightingMode";

        private const string animationPath = "Animation";
        private const string keyAnimationInfo = "AnimationInformation";

        private const string staticPath = "Static";
        private const string keyStaticBrush = "StaticBrush";



        private ChassisLightingMode _lightingMode;
        /// <summary>
        /// The getter returns the cached field only; the setter also stores the enum as an int
        /// under CurrentLightingMode, so each assignment costs a registry write.
        /// </summary>
        public ChassisLightingMode LightingMode
        {
            get
            {
                return _lightingMode;
            }
            set
            {
                _lightingMode = value;
                _regPath.SetValue(keyLightingMode, (int)_lightingMode);
            }
        }

        private SolidColorBrush _staticColor;
        /// <summary>
        /// The setter reads value.Color, so a brush must be given; it stores the colour's string
        /// form, e.g. "#FFFF0000" for opaque red, which the constructor parses back.
        /// </summary>
        public SolidColorBrush StaticColorBrush
        {
            get
            {
                return _staticColor;
            }
            set
            {
                _staticColor = value;
                _regStaticPath.SetValue(keyStaticBrush, _staticColor.Color.ToString());
                
            }
        }

        private ChassisLightingAnimationInfo _animationData;
        /// <summary>
        /// Unlike SetAnimationData, this setter keeps the caller's reference, not a clone, so later
        /// changes to that object reach the cached field but not the registry JSON.
        /// </summary>
        public ChassisLightingAnimationInfo AnimationData
        {
            get
            {
                return _animationData;
            }
            set
            {
                _animationData = value;
                string animationSettingSerialized = JsonConvert.SerializeObject(_animationData);
                _regAnimationPath.SetValue(keyAnimationInfo, animationSettingSerialized);
            }
        }

        /// <summary>
        /// Returns a clone so callers can change the result freely; ChassisResetInAnimationMode
        /// relies on this when it edits the returned copy before saving it.
        /// </summary>
        public ChassisLightingAnimationInfo GetAnimationData()
        {
            return _animationData.Clone() as ChassisLightingAnimationInfo;
        }

        /// <summary>
        /// Clones before caching so the caller's object stays detached, then serialises the clone
        /// to JSON under the Animation subkey.
        /// </summary>
        public void SetAnimationData(ChassisLightingAnimationInfo animationData)
        {
            _animationData = animationData.Clone() as ChassisLightingAnimationInfo;
            string animationSettingSerialized = JsonConvert.SerializeObject(_animationData);
            _regAnimationPath.SetValue(keyAnimationInfo, animationSettingSerialized);
        }

        /// <summary>
        /// Requires the default helper to be fully loaded, because both the missing-animation case
        /// and the catch path read from it.
        /// </summary>
        public ChassisUserSettingLoadingHelper(IChassisSettingHelper theDefaultSetting)
        {
            try
            {
                //If any error occurs,
                //1. System try to reload from registry or other place
                //2. User accidently change the registry value to wrong data
                _regPath = Registry.CurrentUser.CreateSubKey(keyPath, true);
                _regAnimationPath = _regPath.CreateSubKey(animationPath);
                _regStaticPath = _regPath.CreateSubKey(staticPath);

                // On first run the value is absent, GetValue returns null and unboxing it to the
                // enum throws, so a fresh install always takes the catch path.
                _lightingMode= (ChassisLightingMode) _regPath.GetValue(keyLightingMode);

                string animationInfoSerialized = _regAnimationPath.GetValue(keyAnimationInfo) as string;
                // A missing animation value alone does not throw: the default's copy is used in
                // memory only and is not written here.
                if (animationInfoSerialized == null)
                {
                    _animationData = theDefaultSetting.GetAnimationData();
                }
                else
                {
                    _animationData = JsonConvert.DeserializeObject<ChassisLightingAnimationInfo>(animationInfoSerialized);
                }

                string staticColorSerialized = _regStaticPath.GetValue(keyStaticBrush) as string;
                // If the stored string is missing or malformed and the conversion or cast throws,
                // the catch path resets every setting, not just the colour.
                _staticColor = (SolidColorBrush)KBAdvColorConverter.conv.ConvertFromString(staticColorSerialized);
            }
            catch
            {
                // The keys are opened again because the exception may have occurred before they
                // were assigned.
                _regPath = Registry.CurrentUser.CreateSubKey(keyPath, true);
                _regAnimationPath = _regPath.CreateSubKey(animationPath);
                _regStaticPath = _regPath.CreateSubKey(staticPath);

                //Copy from the default setting, make it the original user setting data
                LightingMode = theDefaultSetting.LightingMode;
                // SetAnimationData clones this default copy again and persists it as JSON, so the
                // user store starts with its own registry entry.
                _animationData = theDefaultSetting.GetAnimationData();
                SetAnimationData(AnimationData);

                // Going through the property setter writes the default colour to the Static
                // subkey.
                StaticColorBrush = theDefaultSetting.StaticColorBrush;
            }
        }
    }

    /// <summary>
    /// Holds the default, user and preview setting helpers and moves values among them on apply,
    /// reset and discard. It also refreshes the preview on power and session events.
    /// </summary>
    public class ChassisLightingDraxControlModel : IChassisLightingDraxControlModel
    {
        /// <summary>
        /// Exactly three entries, Default, UserStore and LedPreview, added in the constructor;
        /// later code indexes them directly.
        /// </summary>
        public Dictionary<ChassisSubModel, IChassisSettingHelper> ChassisSubModel { get; }
        private IChassisSettingHelper _defaultSettingHelper;
        private IChassisSettingHelper _userSettingHelper;
        private ChassisPreviewHelper _previewLightingHelper = null;
        /// <summary>
        /// Static, so it is shared by every instance; it is filled on first access to
        /// AnimationThemes.
        /// </summary>
        private static Dictionary<CommonAnimationTheme, List<Color>> _animationThemes = null;
        /// <summary>
        /// True between SESSION_LOCK and SESSION_UNLOCK; while it is set, power events do not
        /// re-trigger the preview.
        /// </summary>
        private bool _isUserLock = false;

        /// <summary>
        /// Order matters: the user helper falls back on the default helper, and the preview helper
        /// is built from the user helper.
        /// </summary>
        public ChassisLightingDraxControlModel()
        {
            _defaultSettingHelper = new ChassisDefaultSettingLoadingHelper();
            _userSettingHelper = new ChassisUserSettingLoadingHelper(_defaultSettingHelper);
            _previewLightingHelper = new ChassisPreviewHelper(_userSettingHelper);

            ChassisSubModel = new Dictionary<ChassisSubModel, IChassisSettingHelper>();
            ChassisSubModel.Add(Enums.ChassisSubModel.Default, _defaultSettingHelper);
            ChassisSubModel.Add(Enums.ChassisSubModel.UserStore, _userSettingHelper);
            ChassisSubModel.Add(Enums.ChassisSubModel.LedPreview, _previewLightingHelper);

            OmenHwndSourceHook.Instance.RegisterPowerEvent(PowerEventHandler);
            OmenHwndSourceHook.Instance.RegisterUserSessionChangeEvent(UserSessionChangeEventHandler);
        }

        /// <summary>
        /// The first access parses the embedded theme JSON; later accesses return the cached
        /// dictionary.
        /// </summary>
        public static Dictionary<CommonAnimationTheme, List<Color>> AnimationThemes
        {
            get
            {
                if (_animationThemes != null)
                {
                    return _animationThemes;
                }
                else
                {
                    return _animationThemes = InitialAnimationThemesFromJson();
                }
            }
        }

        public Dictionary<CommonAnimationTheme, List<Color>> GetAnimationThemes()
        {
            return AnimationThemes;
        }

        //Called when user tries to the close the app without apply new settting
        public void ChassisLightingDiscardChanges()
        {
            // Preview is reverted before the event is published, so subscribers see the committed
            // user values.
            DropCurrentSettingToUserStore();
            OmenPubSubEventBase<DraxLightingEvents<string>, string>.Instance.Publish("DrxChassisDiscardChange");
        }

        #region Implement functions for different kinds of mode
        public SolidColorBrush ChassisResetInStaticMode()
        {
            // Assignment runs right to left: the default brush goes to UserStore, which persists
            // it, and the same brush object goes to LedPreview.
            ChassisSubModel[Enums.ChassisSubModel.LedPreview].StaticColorBrush =
            ChassisSubModel[Enums.ChassisSubModel.UserStore].StaticColorBrush =
            ChassisSubModel[Enums.ChassisSubModel.Default].StaticColorBrush;

            return ChassisSubModel[Enums.ChassisSubModel.Default].StaticColorBrush;
        }

        /// <summary>
        /// The brush reaches LedPreview first, then UserStore, where it is persisted; only the user
        /// store's mode is switched to Static.
        /// </summary>
        public void ChassisApplyInStaticMode(SolidColorBrush brush)
        {
            ChassisSubModel[Enums.ChassisSubModel.UserStore].StaticColorBrush = 
            ChassisSubModel[Enums.ChassisSubModel.LedPreview].StaticColorBrush= brush;
            ChassisSubModel[Enums.ChassisSubModel.UserStore].LightingMode = ChassisLightingMode.Static;

            PublishAppRatingEvent();
        }

        public void ChassisApplyInOffMode()
        {
            ChassisSubModel[Enums.ChassisSubModel.UserStore].LightingMode = ChassisLightingMode.Off;
            ChassisSubModel[Enums.ChassisSubModel.LedPreview].LightingMode = ChassisLightingMode.Off;

            PublishAppRatingEvent();
        }

        public void ChassisApplyInAnimationMode(ChassisLightingAnimationInfo animationInfo)
        {
            // The preview's current animation is committed; GetAnimationData returns a clone and
            // the user helper clones again, so the stores share no object.
            ChassisSubModel[Enums.ChassisSubModel.UserStore].SetAnimationData(ChassisSubModel[Enums.ChassisSubModel.LedPreview].GetAnimationData());
            ChassisSubModel[Enums.ChassisSubModel.UserStore].LightingMode = ChassisLightingMode.Animation;

            PublishAppRatingEvent();
        }

        /// <summary>
        /// Published after each successful apply in static, off or animation mode.
        /// </summary>
        private void PublishAppRatingEvent()
        {
            OmenPubSubEventBase<Core.UI.Common.Events.AppRatingConditionMetEvent, Core.UI.Common.Events.AppRatingConditionType>
                .Instance.Publish(Core.UI.Common.Events.AppRatingConditionType.LightingSettingApplied);
        }

        /// <summary>
        /// Resets only the section for the preview's selected type, e.g. with Type Breathing only
        /// Animations[Breathing] becomes a clone of the default's; the other types keep their
        /// edits.
        /// </summary>
        public ChassisLightingAnimationInfo ChassisResetInAnimationMode()
        {
            ChassisLightingAnimationInfo animationInfo = ChassisSubModel[Enums.ChassisSubModel.LedPreview].GetAnimationData();
            ChassisAnimationType currentType = animationInfo.Type;
            ChassisLightingAnimationInfo defaultAnimationInfo = ChassisSubModel[Enums.ChassisSubModel.Default].GetAnimationData();

            // A type matching no case leaves the data unchanged, but it is still written back to
            // both stores below.
            switch (currentType)
            {
                case ChassisAnimationType.Breathing:
                    animationInfo.Animations[ChassisAnimationType.Breathing] = defaultAnimationInfo.Animations[ChassisAnimationType.Breathing].Clone() as ChassisBasicAnimation;
                    break;
                case ChassisAnimationType.ColorCycle:
                    animationInfo.Animations[ChassisAnimationType.ColorCycle] = defaultAnimationInfo.Animations[ChassisAnimationType.ColorCycle].Clone() as ChassisBasicAnimation;
                    break;
                case ChassisAnimationType.AudioPulse:
                    animationInfo.AudioPulse = defaultAnimationInfo.AudioPulse.Clone() as ChassisAudioPulse;
                    break;
                case ChassisAnimationType.SystemVitals:
                    animationInfo.SystemVital = defaultAnimationInfo.SystemVital.Clone() as SystemVitalsData;
                    break;
            }

            // Preview and user store are updated together, so a reset counts as committed, not
            // just previewed.
            ChassisSubModel[Enums.ChassisSubModel.LedPreview].SetAnimationData(animationInfo);
            ChassisSubModel[Enums.ChassisSubModel.UserStore].SetAnimationData(animationInfo);

            return animationInfo;
        }
        #endregion

        /// <summary>
        /// Reads a list of theme entries from an embedded resource; each colour code is parsed by
        /// BrushConverter, e.g. "#FF0000" gives opaque red. A theme listed twice makes
        /// Dictionary.Add throw.
        /// </summary>
        private static Dictionary<CommonAnimationTheme, List<Color>> InitialAnimationThemesFromJson()
        {
            Dictionary<CommonAnimationTheme, List<Color>> result = new Dictionary<CommonAnimationTheme, List<Color>>();
            BrushConverter converter = new BrushConverter();
            using (Stream animationJsonStream = CommonDataStructureHelper.GetAJsonStreamFromCommonDataStructure("IXVEVO.Omen.Core.Model.DataStructure.JSON.ThemeColorCode.json"))
            {
                var temporaryResult = JsonConvert.DeserializeObject<List<ThemeColorCode>>(
                                        new StreamReader(animationJsonStream).ReadToEnd());

                foreach (var item in temporaryResult)
                {
                    List<Color> colorList = new List<Color>();
                    foreach (var colorCode in item.Data)
                    {
                        colorList.Add(((SolidColorBrush)converter.ConvertFromString(colorCode)).Color);
                    }
                    result.Add(item.Theme, colorList);
                }
            }
            return result;
        }

        /// <summary>
        /// The preview is re-triggered only for WM_POWERBROADCAST with flags equal to 7, and only
        /// while the session is unlocked.
        /// </summary>
        public void PowerEventHandler( PowerEventObject arg)
        {
            if (arg.Payload.Msg == OmenMonitorConsts.WM_POWERBROADCAST &&
                arg.Payload.Flags == 7&&
                _isUserLock==false)
            {
                _previewLightingHelper.Trigger();
            }
        }

        /// <summary>
        /// Lock suppresses power-driven refreshes; unlock clears the flag and re-triggers the
        /// preview at once. Other session changes are ignored.
        /// </summary>
        public void UserSessionChangeEventHandler( UserSessionChangeEventObject obj)
        {
            switch ((SessionChange)obj.Payload.Flags)
            {
                case SessionChange.SESSION_LOCK:
                    {
                        _isUserLock = true;
                    }
                    break;
                case SessionChange.SESSION_UNLOCK:
                    {
                        _isUserLock = false;
                        _previewLightingHelper.Trigger();
                    }
                    break;
            }
        }

        /// <summary>
        /// Copies only the data relevant to the user store's mode (nothing for Off), then sets the
        /// preview's mode last so it matches the copied data.
        /// </summary>
        public void DropCurrentSettingToUserStore()
        {
            switch (ChassisSubModel[Enums.ChassisSubModel.UserStore].LightingMode)
            {
                case ChassisLightingMode.Static:
                    ChassisSubModel[Enums.ChassisSubModel.LedPreview].StaticColorBrush = ChassisSubModel[Enums.ChassisSubModel.UserStore].StaticColorBrush;
                    break;
                case ChassisLightingMode.Animation:
                    ChassisSubModel[Enums.ChassisSubModel.LedPreview].SetAnimationData( ChassisSubModel[Enums.ChassisSubModel.UserStore].GetAnimationData());
                    break;
                case ChassisLightingMode.Off:
                    break;
            }
            ChassisSubModel[Enums.ChassisSubModel.LedPreview].LightingMode = ChassisSubModel[Enums.ChassisSubModel.UserStore].LightingMode;
        }
    }
}
