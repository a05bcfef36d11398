/*
 * Holds three static lookup tables that map a view or control name to a module type paired with a
 * flag, plus one method that changes that flag. The accessory table covers device controls, with
 * many names sharing one module type. The default feature table covers feature views and
 * performance controls, and the helper-button table covers the feedback and support controls.
 * UpdateInitializedFeatureDictionary takes a view name and, for names it recognises, stores true
 * for that name and any related names in the default feature table, adding a name that is not yet
 * present. Nothing here sets a flag back to false, and the method never touches the accessory or
 * helper-button tables.
 */
using System;
using System.Collections.Generic;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Utils;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.TextFormatting;
using IXVEVO.Omen.Core.UI.Common;
using IXVEVO.Omen.Core.Utilities.Enums;
using IXVEVO.Omen.Features.Services.MarketPlace.Module;
using IXVEVO.Omen.Features.Services.Supports.Module;
using IXVEVO.Omen.Features.Services.Deals.Module;
using IXVEVO.Omen.Features.Services.Games.Module;
using IXVEVO.Omen.Features.Services.Gallery.Module;
using IXVEVO.Omen.Features.Services.WeGame.Module;
using IXVEVO.Omen.OmenBroadcastModule;
using IXVEVO.Omen.LightSyncModule;
using IXVEVO.Omen.SystemOptimizerModule;
using OmenFeedback;
using IXVEVO.Omen.AccessoryMonitorLightingModule;
using IXVEVO.Omen.AccessoryDisplayPerformanceModule;
using IXVEVO.Omen.AccessoryMonitorPictureModule;
using IXVEVO.Omen.AccessoryHeadsetCoolingModule;
using IXVEVO.Omen.AccessoryHeadsetLightingModule;
using IXVEVO.Omen.AccessoryKeyboardLightingModule;
using IXVEVO.Omen.AccessoryKeyboardMacrosModule;
using IXVEVO.Omen.AccessoryMouseLightingModule;
using IXVEVO.Omen.AccessoryMouseLightingModuleV2;
using IXVEVO.Omen.AccessoryMouseMacroModule;
using IXVEVO.Omen.AccessoryMouseMacroModuleV2;
using IXVEVO.Omen.AccessoryMousePadLightingModule;
using IXVEVO.Omen.AccessoryPowerModule;
using IXVEVO.Omen.AccessoryMouseSettingModule;
using IXVEVO.Omen.AccessoryMouseSettingModuleV2;
using IXVEVO.Omen.TuringLightingModule;


namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Models
{
    /// <summary>
    /// Static-only holder: every member is static, so all callers share the same dictionary
    /// instances, built once when the type is first used. The properties are get-only, so the
    /// references cannot be replaced, but the dictionaries stay mutable and are changed in place.
    /// In the accessory table every entry starts false and many names share a type. For example,
    /// "KimuraLightingControl", "TurbulenceLightingControl", "JawaLightingControl" and
    /// "MewLightingControl" all resolve to AccessoryMonitorLightingModule, so looking up any of
    /// them yields the same Type. A caller must not assume the mapping from type back to name is
    /// one-to-one.
    /// </summary>
    public class Dictionaries
    {

        #region InitializedModule

        /// <summary>
        /// Feature/accessory products whose functionality is created at startup
        /// </summary>

        public static Dictionary<string, KeyValuePair<Type, bool>> InitializedAccessoryModule { get; } = new Dictionary<string, KeyValuePair<Type, bool>>
        {
            { "KimuraLightingControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorLightingModule.AccessoryMonitorLightingModule), false) },
            { "AccessoryDisplayPerformanceControl", new KeyValuePair<Type, bool>(typeof(AccessoryDisplayPerformanceModule.AccessoryDisplayPerformanceModule), false) },
            { "KimuraPictureControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorPictureModule.AccessoryMonitorPictureModule), false) },
            { "AccessoryHeadsetCoolingControl", new KeyValuePair<Type, bool>(typeof(AccessoryHeadsetCoolingModule.AccessoryHeadsetCoolingModule), false) },
            { "AccessoryHeadsetLightingControl", new KeyValuePair<Type, bool>(typeof(AccessoryHeadsetLightingModule.AccessoryHeadsetLightingModule), false) },
            { "AccessoryKeyboardLightingControl", new KeyValuePair<Type, bool>(typeof(AccessoryKeyboardLightingModule.AccessoryKeyboardLightingModule), false) },
            { "AccessoryKeyboardMacrosControl", new KeyValuePair<Type, bool>(typeof(AccessoryKeyboardMacrosModule.AccessoryKeyboardMacrosModule), false) },
            { "AccessoryMouseLightingControl", new KeyValuePair<Type, bool>(typeof(AccessoryMouseLightingModule.AccessoryMouseLightingModule), false) },
            { "AccessoryMouseLightingV2Control", new KeyValuePair<Type, bool>(typeof(AccessoryMouseLightingModuleV2.AccessoryMouseLightingModuleV2), false) },
            { "AccessoryMouseMacroControl", new KeyValuePair<Type, bool>(typeof(AccessoryMouseMacroModule.AccessoryMouseMacroModule), false) },
            { "AccessoryMouseMacroV2Control", new KeyValuePair<Type, bool>(typeof(AccessoryMouseMacroModuleV2.AccessoryMouseMacroModuleV2), false) },
            { "AccessoryMousePadLightingControl", new KeyValuePair<Type, bool>(typeof(AccessoryMousePadLightingModule.AccessoryMousePadLightingModule), false) },
            { "McCreePowerControl", new KeyValuePair<Type, bool>(typeof(AccessoryPowerModule.AccessoryPowerModule), false) },
            { "AccessoryMouseSettingControl", new KeyValuePair<Type, bool>(typeof(AccessoryMouseSettingModule.AccessoryMouseSettingModule), false) },
            { "AccessoryMouseSettingV2Control", new KeyValuePair<Type, bool>(typeof(AccessoryMouseSettingModuleV2.AccessoryMouseSettingModuleV2), false) },
            { "TuringLightingControl", new KeyValuePair<Type, bool>(typeof(TuringLightingModule.TuringLightingModule), false) },
            { "TurbulenceLightingControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorLightingModule.AccessoryMonitorLightingModule), false) },
            { "TurbulencePerformanceControl", new KeyValuePair<Type, bool>(typeof(IXVEVO.Omen.TurbulencePerformanceModule.TurbulencePerformanceModule), false) },
            { "TurbulencePictureControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorPictureModule.AccessoryMonitorPictureModule), false) },
            { "AccessoryHeadsetZazuLightingControl", new KeyValuePair<Type, bool>(typeof(AccessoryHeadsetLightingModule.AccessoryHeadsetLightingModule), false) },
            { "AccessoryHeadsetZazuCoolingControl", new KeyValuePair<Type, bool>(typeof(AccessoryHeadsetCoolingModule.AccessoryHeadsetCoolingModule), false) },
            { "AccessoryHeadsetZazuSettingsControl", new KeyValuePair<Type, bool>(typeof(AccessoryHeadsetSettingsModule.AccessoryHeadsetSettingsModule), false) },
            { "AccessoryHeadsetAudioLabControl", new KeyValuePair<Type, bool>(typeof(AccessoryHeadsetAudioLabModule.AccessoryHeadsetAudioLabModule), false) },
            { "AccessoryHeadsetZazuAudioLabControl", new KeyValuePair<Type, bool>(typeof(AccessoryHeadsetAudioLabModule.AccessoryHeadsetAudioLabModule), false) },
            { "AccessoryHeadsetSombraAudioLabControl", new KeyValuePair<Type, bool>(typeof(AccessoryHeadsetAudioLabModule.AccessoryHeadsetAudioLabModule), false) },
            { "AccessoryHeadsetFoghornAudioLabControl", new KeyValuePair<Type, bool>(typeof(AccessoryHeadsetAudioLabModule.AccessoryHeadsetAudioLabModule), false) },
            { "PharahPowerControl", new KeyValuePair<Type, bool>(typeof(AccessoryPowerModule.AccessoryPowerModule), false) },
            { "AccessoryHeadsetPharahAudioLabControl", new KeyValuePair<Type, bool>(typeof(AccessoryHeadsetAudioLabModule.AccessoryHeadsetAudioLabModule), false) },
            { "AccessoryHeadsetPharahLightingControl", new KeyValuePair<Type, bool>(typeof(AccessoryHeadsetLightingModule.AccessoryHeadsetLightingModule), false) },
            { "AccessoryHeadsetPharahSettingsControl", new KeyValuePair<Type, bool>(typeof(AccessoryHeadsetSettingsModule.AccessoryHeadsetSettingsModule), false) },
            { "AccessorySpeakerViperAudioLabControl", new KeyValuePair<Type, bool>(typeof(AccessoryHeadsetAudioLabModule.AccessoryHeadsetAudioLabModule), false) },
            { "AccessorySpeakerViperLightingControl", new KeyValuePair<Type, bool>(typeof(AccessoryHeadsetLightingModule.AccessoryHeadsetLightingModule), false) },
            { "Woody2LightingControl", new KeyValuePair<Type, bool>(typeof(AccessoryKeyboardLightingModuleV3.AccessoryKeyboardLightingModuleV3), false) },
            { "Woody2MacroControl", new KeyValuePair<Type, bool>(typeof(AccessoryKeyboardMacrosModuleV3.AccessoryKeyboardMacrosModuleV3), false) },
            { "WinstonPowerControl", new KeyValuePair<Type, bool>(typeof(AccessoryPowerModule.AccessoryPowerModule), false) },
            { "WinstonLightingControl", new KeyValuePair<Type, bool>(typeof(AccessoryKeyboardLightingModuleV3.AccessoryKeyboardLightingModuleV3), false) },
            { "WinstonMacroControl", new KeyValuePair<Type, bool>(typeof(AccessoryKeyboardMacrosModuleV3.AccessoryKeyboardMacrosModuleV3), false) },
            { "WinstonSettingControl", new KeyValuePair<Type, bool>(typeof(AccessoryKeyboardSettingModule.AccessoryKeyboardSettingModule), false) },
            { "JawaDisplayControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "MemoryLightingControl", new KeyValuePair<Type, bool>(typeof(MemoryLightingModule.MemoryLightingModule), false) },
            { "JawaLightingControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorLightingModule.AccessoryMonitorLightingModule), false) },
            { "JawaPictureControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorPictureModule.AccessoryMonitorPictureModule), false) },
            { "Daffy2LightingControl", new KeyValuePair<Type, bool>(typeof(AccessoryMouseLightingModuleV3.AccessoryMouseLightingModuleV3), false) },
            { "Daffy2MacroControl", new KeyValuePair<Type, bool>(typeof(AccessoryMouseMacroModuleV3.AccessoryMouseMacroModuleV3), false) },
            { "Daffy2SettingControl", new KeyValuePair<Type, bool>(typeof(AccessoryMouseSettingModuleV3.AccessoryMouseSettingModuleV3), false) },
            { "Drake2LightingControl", new KeyValuePair<Type, bool>(typeof(AccessoryMouseLightingModuleV3.AccessoryMouseLightingModuleV3), false) },
            { "Drake2MacroControl", new KeyValuePair<Type, bool>(typeof(AccessoryMouseMacroModuleV3.AccessoryMouseMacroModuleV3), false) },
            { "Drake2SettingControl", new KeyValuePair<Type, bool>(typeof(AccessoryMouseSettingModuleV3.AccessoryMouseSettingModuleV3), false) },
            { "EwokPictureControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorPictureModule.AccessoryMonitorPictureModule), false) },
            { "EwokDisplayControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "EwokLightingControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorLightingModule.AccessoryMonitorLightingModule), false) },
            { "CirrusPictureControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorPictureModule.AccessoryMonitorPictureModule), false) },
            { "CirrusDisplayControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "JolteonPowerControl", new KeyValuePair<Type, bool>(typeof(AccessoryPowerModule.AccessoryPowerModule), false) },
            { "JolteonLightingControl", new KeyValuePair<Type, bool>(typeof(AccessoryMouseLightingModuleV3.AccessoryMouseLightingModuleV3), false) },
            { "JolteonMacroControl", new KeyValuePair<Type, bool>(typeof(AccessoryMouseMacroModuleV3.AccessoryMouseMacroModuleV3), false) },
            { "JolteonSettingControl", new KeyValuePair<Type, bool>(typeof(AccessoryMouseSettingModuleV3.AccessoryMouseSettingModuleV3), false) },
            { "RathPictureControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorPictureModule.AccessoryMonitorPictureModule), false) },
            { "RathDisplayControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "HypnoPictureControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorPictureModule.AccessoryMonitorPictureModule), false) },
            { "HypnoSettingControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "HypnoOverlayControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "ReddPictureControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorPictureModule.AccessoryMonitorPictureModule), false) },
            { "ReddSettingControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "ReddOverlayControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "NookPictureControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorPictureModule.AccessoryMonitorPictureModule), false) },
            { "NookSettingControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "NookOverlayControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "KKSliderPictureControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorPictureModule.AccessoryMonitorPictureModule), false) },
            { "KKSliderSettingControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "KKSliderOverlayControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "GulliverPictureControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorPictureModule.AccessoryMonitorPictureModule), false) },
            { "GulliverSettingControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "GulliverOverlayControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "IsabellePictureControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorPictureModule.AccessoryMonitorPictureModule), false) },
            { "IsabelleSettingControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "IsabelleOverlayControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "BlathersPictureControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorPictureModule.AccessoryMonitorPictureModule), false) },
            { "BlathersSettingControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "BlathersOverlayControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "ResettiPictureControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorPictureModule.AccessoryMonitorPictureModule), false) },
            { "ResettiSettingControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "ResettiOverlayControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "JynxPictureControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorPictureModule.AccessoryMonitorPictureModule), false) },
            { "JynxSettingControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "JynxOverlayControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "MewPictureControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorPictureModule.AccessoryMonitorPictureModule), false) },
            { "MewLightingControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorLightingModule.AccessoryMonitorLightingModule), false) },
            { "MewSettingControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "MewOverlayControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "RaidenPictureControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorPictureModule.AccessoryMonitorPictureModule), false) },
            { "RaidenSettingControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "RaidenOverlayControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "SpyroPictureControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorPictureModule.AccessoryMonitorPictureModule), false) },
            { "SpyroSettingControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "SpyroOverlayControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "PaRappaPictureControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorPictureModule.AccessoryMonitorPictureModule), false) },
            { "PaRappaSettingControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "PaRappaOverlayControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "RatchetPictureControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorPictureModule.AccessoryMonitorPictureModule), false) },
            { "RatchetSettingControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "RatchetOverlayControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "ClankPictureControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorPictureModule.AccessoryMonitorPictureModule), false) },
            { "ClankSettingControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "ClankOverlayControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "DrakePictureControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorPictureModule.AccessoryMonitorPictureModule), false) },
            { "DrakeSettingControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "DrakeOverlayControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "DrakeAudioControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorAudioModule.AccessoryMonitorAudioModule), false) },
            { "CrashPictureControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorPictureModule.AccessoryMonitorPictureModule), false) },
            { "CrashLightingControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorLightingModule.AccessoryMonitorLightingModule), false) },
            { "CrashSettingControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "CrashOverlayControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "CrashAudioControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorAudioModule.AccessoryMonitorAudioModule), false) },
            { "SpikePictureControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorPictureModule.AccessoryMonitorPictureModule), false) },
            { "SpikeLightingControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorLightingModule.AccessoryMonitorLightingModule), false) },
            { "SpikeSettingControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "SpikeOverlayControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "SpikeAudioControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorAudioModule.AccessoryMonitorAudioModule), false) },
            { "SlyPictureControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorPictureModule.AccessoryMonitorPictureModule), false) },
            { "SlyLightingControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorLightingModule.AccessoryMonitorLightingModule), false) },
            { "SlySettingControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "SlyOverlayControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "SlyAudioControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorAudioModule.AccessoryMonitorAudioModule), false) },
            { "MegaDrivePictureControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorPictureModule.AccessoryMonitorPictureModule), false) },
            { "MegaDriveLightingControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorLightingModule.AccessoryMonitorLightingModule), false) },
            { "MegaDriveSettingControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "MegaDriveOverlayControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "MegaDriveAudioControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorAudioModule.AccessoryMonitorAudioModule), false) },
            { "MegaDriveGearSwitchControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorGearSwitchModule.AccessoryMonitorGearSwitchModule), false) },
            { "SackboyPictureControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorPictureModule.AccessoryMonitorPictureModule), false) },
            { "SackboySettingControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "SackboyOverlayControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorDisplayModule.AccessoryMonitorDisplayModule), false) },
            { "ArticunoLightingControl", new KeyValuePair<Type, bool>(typeof(ArticunoLightingModule.ArticunoLightingModule), false) },
            { "DaisyChainFanControl", new KeyValuePair<Type, bool>(typeof(DaisyChainFanModule.DaisyChainFanModule), false) },
            { "DaisyChainLightingControl", new KeyValuePair<Type, bool>(typeof(ArticunoLightingModule.DaisyChainLightingModule), false) },
        };
        #endregion

        /// <summary>
        /// Marks the module behind a view by storing a pair with true in
        /// DefaultInitializedFeatureServiceModules. KeyValuePair is immutable, so the flag cannot
        /// be edited in place; each case builds a new pair and assigns it through the dictionary
        /// indexer. That setter replaces an existing entry or adds a missing one, so no case can
        /// fail on an absent key. Repeating a call with the same name stores an equal pair over the
        /// old one and has no further effect. In every case the stored type is the same type the
        /// name is paired with in the default table, so only the flag changes for names already
        /// present.
        /// </summary>
        public static void UpdateInitializedFeatureDictionary(string viewName)
        {
            // The string switch compares ordinally and is case-sensitive, and it has no default
            // section. A null, empty, misspelled or differently cased name such as "dealsview"
            // matches nothing, and the method returns without writing. Where several views share
            // one module, any of their names sets the whole group. The three optimizer views are
            // the exception: each sets only its own key, even though all three use
            // SystemOptimizerModule. So "ImageUploadControl" changes three entries, while
            // "GameBoosterControl" leaves "SystemCleanerControl" as it was.
            switch (viewName)
            {
                
                // Both launcher names lead into the same block, so a call with either name sets
                // both keys, not just the one passed in.
                case "AwarenessControl":
                case "GameLauncherControl":
                {
                        // "AwarenessControl" is a literal key in the default table with
                        // GameLauncherModule and false. This write keeps the type and turns the
                        // flag to true.
                        DefaultInitializedFeatureServiceModules["AwarenessControl"] =
                            new KeyValuePair<Type, bool>(typeof(GameLauncherModule), true);
                        
                            // "GameLauncherControl" is written by its literal name rather than by
                            // viewName. This still works when the call came in as
                            // "AwarenessControl", and the indexer adds the key if the initializer
                            // did not create it.
                            DefaultInitializedFeatureServiceModules["GameLauncherControl"] =
                            new KeyValuePair<Type, bool>(typeof(GameLauncherModule), true);
                        // C# does not allow control to fall from one non-empty case section into
                        // the next. Each block therefore ends in break, and removing one would
                        // stop the code compiling rather than run the next group.
                        break;
                }

                // Any of the three gallery names sets all three entries to ImageGalleryModule with
                // true. A call with "MyPageView" alone therefore also marks the upload and V2
                // gallery views.
                case "MyPageView":
                case "ImageUploadControl":
                case "ImageGalleryControlV2":
                    {
                        // "MyPageView" starts in the default table as ImageGalleryModule with
                        // false, so here only its flag changes.
                        DefaultInitializedFeatureServiceModules["MyPageView"] =
                            new KeyValuePair<Type, bool>(typeof(ImageGalleryModule), true);

                        // "ImageUploadControl" is also a literal key in the default table with
                        // ImageGalleryModule, so this replaces its false pair with a true one.
                        DefaultInitializedFeatureServiceModules["ImageUploadControl"] =
                            new KeyValuePair<Type, bool>(typeof(ImageGalleryModule), true);

                        // "ImageGalleryControlV2" is not among the literal keys of the default
                        // table. Unless one of the CurrentControl.GetName calls there produced it,
                        // the first call reaching this block adds it as a new entry.
                        DefaultInitializedFeatureServiceModules["ImageGalleryControlV2"] =
                            new KeyValuePair<Type, bool>(typeof(ImageGalleryModule), true);
                        break;
                    }

                // Only the booster view is set here; the cleaner and launcher entries keep their
                // current flags.
                case "GameBoosterControl":
                    {
                        // The default table already pairs "GameBoosterControl" with
                        // SystemOptimizerModule and false, so this write flips that flag. The
                        // entry keyed by GetName(FeatureServices.BoosterFeatureService) is not
                        // written by name here.
                        DefaultInitializedFeatureServiceModules["GameBoosterControl"] =
                            new KeyValuePair<Type, bool>(typeof(SystemOptimizerModule.SystemOptimizerModule), true);
                        break;
                    }
                // The cleaner view has its own case, so marking it does not mark the booster view
                // even though both use SystemOptimizerModule.
                case "SystemCleanerControl":
                    {

                        // "SystemCleanerControl" exists in the default table with false. After
                        // this write it reads SystemOptimizerModule with true, and
                        // "GameBoosterControl" is left unchanged.
                        DefaultInitializedFeatureServiceModules["SystemCleanerControl"] =
                            new KeyValuePair<Type, bool>(typeof(SystemOptimizerModule.SystemOptimizerModule), true);
                        break;
                    }

                // "OptimizerLauncherControl" appears in no literal key of the default table, so
                // the indexer may add it here on the first call.
                case "OptimizerLauncherControl":
                    {

                        // Stores SystemOptimizerModule, the same module the booster and cleaner
                        // views use, so all three names can map to one module type with
                        // independent flags.
                        DefaultInitializedFeatureServiceModules["OptimizerLauncherControl"] =
                            new KeyValuePair<Type, bool>(typeof(SystemOptimizerModule.SystemOptimizerModule), true);
                        break;
                    }
                
                // Both broadcast names lead here, and each call sets both entries to
                // OmenBroadcastModule with true.
                case "VirtualAudioControl":
                case "VirtualCameraControl":
                    {

                        // "VirtualAudioControl" starts in the default table with
                        // OmenBroadcastModule and false, so only its flag changes here.
                        DefaultInitializedFeatureServiceModules["VirtualAudioControl"] =
                            new KeyValuePair<Type, bool>(typeof(OmenBroadcastModule.OmenBroadcastModule), true);

                        // "VirtualCameraControl" is not a literal key of the default table. If no
                        // GetName call produced it, this write adds it, even when the caller
                        // passed "VirtualAudioControl".
                        DefaultInitializedFeatureServiceModules["VirtualCameraControl"] =
                            new KeyValuePair<Type, bool>(typeof(OmenBroadcastModule.OmenBroadcastModule), true);
                        break;
                    }

                // Single-name case: only "LightSyncControl" is affected. The default table's
                // LightingFeatureService entry already starts at true, independent of this method.
                case "LightSyncControl":
                    {

                        // viewName is used as the key here. Inside this case it always equals the
                        // case label, so the effect is the same as writing the literal string.
                        DefaultInitializedFeatureServiceModules[viewName] =
                            new KeyValuePair<Type, bool>(typeof(LightSyncModule.LightSyncModule), true);
                        break;
                    }

                // Like the remaining single-name cases, this writes under viewName with true.
                case "WeGameView":
                    {
                        // The default table pairs WeGameModule with the name from
                        // GetName(FeatureServices.WeGameService). Whether this write replaces that
                        // entry or adds a second key depends on that name matching "WeGameView".
                        // Either way, "WeGameView" ends up paired with WeGameModule and true.
                        DefaultInitializedFeatureServiceModules[viewName] =
                            new KeyValuePair<Type, bool>(typeof(WeGameModule), true);
                        break;
                    }

                // Only the exact name "MarketPlaceView" reaches this block.
                case "MarketPlaceView":
                    {
                        // Stores MarketPlaceModule with true. The default table also pairs
                        // MarketPlaceModule with GetName(FeatureServices.MarketPlaceService), and
                        // only an equal name makes this an overwrite rather than an addition.
                        DefaultInitializedFeatureServiceModules[viewName] =
                            new KeyValuePair<Type, bool>(typeof(MarketPlaceModule), true);
                        break;
                    }

                // "DummyControl1" has no counterpart among the literal keys of the default table
                // or any of the shown module types in it.
                case "DummyControl1":
                    {
                        // The type is named through its Dummy.Module namespace, and the indexer
                        // adds an entry under "DummyControl1" the first time this runs.
                        DefaultInitializedFeatureServiceModules[viewName] =
                            new KeyValuePair<Type, bool>(typeof(Dummy.Module.DummyModule), true);
                        break;
                    }

                // Only the exact name "DealsView" reaches this block.
                case "DealsView":
                    {
                        // DealsModule is also the type behind
                        // GetName(FeatureServices.DealsService) in the default table. This write
                        // touches only the "DealsView" key, so the two entries agree only if those
                        // names are equal.
                        DefaultInitializedFeatureServiceModules[viewName] =
                            new KeyValuePair<Type, bool>(typeof(DealsModule), true);
                        break;
                    }

                // Only the exact name "GameStoreControl" reaches this block.
                case "GameStoreControl":
                    {
                        // GameStoreModule is named through its GameStore.Module namespace, the
                        // same type the default table pairs with
                        // GetName(FeatureServices.GameStoreService).
                        DefaultInitializedFeatureServiceModules[viewName] =
                            new KeyValuePair<Type, bool>(typeof(GameStore.Module.GameStoreModule), true);
                        // This is the last section. Any name not listed above, including the
                        // PerformanceControl names, leaves the table as it was.
                        break;
                    }

                
                    
                
            }
        }
        


        #region DefaultFeatureServices

        /// <summary>
        /// Starting table of feature views. Every flag starts false except the
        /// LightingFeatureService entry, which starts true. Some keys come from
        /// CurrentControl.GetName for a FeatureServices value and others are literal names. The
        /// collection initializer calls Add, so all keys, computed or literal, must be distinct; a
        /// duplicate would throw while the class initialises and make every member unusable. The
        /// seven PerformanceControl names share PerformanceControlModule and no case of
        /// UpdateInitializedFeatureDictionary names them, so this class leaves their flags at
        /// false.
        /// </summary>
        public static Dictionary<string, KeyValuePair<Type, bool>> DefaultInitializedFeatureServiceModules
        { get; } = new Dictionary<string, KeyValuePair<Type, bool>>
            {
                { CurrentControl.GetName(FeatureServices.DealsService), new KeyValuePair<Type, bool>(typeof(DealsModule)
                    , false) },
                { CurrentControl.GetName(FeatureServices.WeGameService), new KeyValuePair<Type, bool>(typeof(WeGameModule), false) },
                { CurrentControl.GetName(FeatureServices.GameStoreService), new KeyValuePair<Type, bool>(typeof(GameStore.Module.GameStoreModule), false) },
                { CurrentControl.GetName(FeatureServices.AwarenessFeatureService), new KeyValuePair<Type, bool>(typeof(GameLauncherModule), false) },
                { "AwarenessControl", new KeyValuePair<Type, bool>(typeof(GameLauncherModule), false) },
                { CurrentControl.GetName(FeatureServices.MyPageFeatureService), new KeyValuePair<Type, bool>(typeof(ImageGalleryModule), false) },
                { "ImageUploadControl", new KeyValuePair<Type, bool>(typeof(ImageGalleryModule), false) },
                { "MyPageView", new KeyValuePair<Type, bool>(typeof(ImageGalleryModule), false) },

                { CurrentControl.GetName(FeatureServices.BoosterFeatureService), new KeyValuePair<Type, bool>(typeof(SystemOptimizerModule.SystemOptimizerModule), false) },
                { "GameBoosterControl", new KeyValuePair<Type, bool>(typeof(SystemOptimizerModule.SystemOptimizerModule), false) },
                { "SystemCleanerControl", new KeyValuePair<Type, bool>(typeof(SystemOptimizerModule.SystemOptimizerModule), false) },

                { CurrentControl.GetName(FeatureServices.LightingFeatureService), new KeyValuePair<Type, bool>(typeof(LightSyncModule.LightSyncModule), true) },
                
                { CurrentControl.GetName(FeatureServices.BroadcastFeatureService), new KeyValuePair<Type, bool>(typeof(OmenBroadcastModule.OmenBroadcastModule), false) },
                { "VirtualAudioControl", new KeyValuePair<Type, bool>(typeof(OmenBroadcastModule.OmenBroadcastModule), false) },
               

                { CurrentControl.GetName(FeatureServices.MarketPlaceService), new KeyValuePair<Type, bool>(typeof(MarketPlaceModule), false) },

                { "PerformanceControl", new KeyValuePair<Type, bool>(typeof(PerformanceControlModule.PerformanceControlModule), false) },
                { "PerformanceControlV2", new KeyValuePair<Type, bool>(typeof(PerformanceControlModule.PerformanceControlModule), false) },
                { "PerformanceControlV2CustomFanCurve", new KeyValuePair<Type, bool>(typeof(PerformanceControlModule.PerformanceControlModule), false) },
                { "PerformanceControlV2Unleashed", new KeyValuePair<Type, bool>(typeof(PerformanceControlModule.PerformanceControlModule), false) },
                { "PerformanceControlDesktop", new KeyValuePair<Type, bool>(typeof(PerformanceControlModule.PerformanceControlModule), false) },
                { "PerformanceControlDesktopCustomFanCurve", new KeyValuePair<Type, bool>(typeof(PerformanceControlModule.PerformanceControlModule), false) },
                { "PerformanceControlDesktopCustomFanCurveNew", new KeyValuePair<Type, bool>(typeof(PerformanceControlModule.PerformanceControlModule), false) },

            };

        #endregion

        #region HelperButtons

        /// <summary>
        /// Feature/accessory products whose functionality is created at startup
        /// </summary>
        public static Dictionary<string, KeyValuePair<Type, bool>> InitializedHelperButtonModules { get; } = new Dictionary<string, KeyValuePair<Type, bool>>
        {
            {CommonUIConsts.FeedbackControl, new KeyValuePair<Type, bool>(typeof(OmenFeedbackModule), false)},
            {CommonUIConsts.SupportControl, new KeyValuePair<Type, bool>(typeof(SupportInfoModule), false)}


        };

        #endregion

    }
}
