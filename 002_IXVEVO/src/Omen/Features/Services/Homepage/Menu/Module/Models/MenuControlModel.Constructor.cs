/*
 * Holds the menu view model's state fields and its constructor, which connects the model to the
 * application's shared event aggregator. The constructor copies its injected stores and services
 * into fields and builds a marketplace registration helper from the registry service. It then
 * subscribes handlers to Prism events covering module changes, login and account navigation,
 * tutorial steps, left-navigation changes and recommendation analytics. Last, it creates a Store
 * package manager with a logging callback and the chevron command for menu items. The dictionaries
 * and flags set up here start empty, or with every flag false, before any handler runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Constants;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Events;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Utils;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Views;
using Newtonsoft.Json;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Services.Dialogs;
using Windows.Management.Deployment;
using IXVEVO.Omen.Core.Model.Device.Models;
using IXVEVO.Omen.Core.UI.Common;
using IXVEVO.Omen.Core.UI.Common.Enums;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.Core.Utilities;
using IXVEVO.Omen.Core.Common.Events;
using IXVEVO.Omen.Core.Common.Extensions;
using IXVEVO.Omen.Core.UI.Common.Events;
using IXVEVO.Omen.Core.Utilities.RegistryProvider;
using IXVEVO.Omen.Features.Services.MarketPlace.Module;
using IXVEVO.Omen.MSStoreInstall;
using IXVEVO.Omen.Core.UI.Common.Utilities;
using IXVEVO.Omen.AccessoryDisplayPerformanceModule;
using IXVEVO.Omen.AccessoryHeadsetAudioLabModule;
using IXVEVO.Omen.AccessoryHeadsetCoolingModule;
using IXVEVO.Omen.AccessoryHeadsetLightingModule;
using IXVEVO.Omen.AccessoryKeyboardLightingModule;
using IXVEVO.Omen.AccessoryKeyboardLightingModuleV3;
using IXVEVO.Omen.AccessoryKeyboardMacrosModule;
using IXVEVO.Omen.AccessoryKeyboardMacrosModuleV3;
using IXVEVO.Omen.AccessoryKeyboardSettingModule;
using IXVEVO.Omen.AccessoryMonitorAudioModule;
using IXVEVO.Omen.AccessoryMonitorDisplayModule;
using IXVEVO.Omen.AccessoryMonitorGearSwitchModule;
using IXVEVO.Omen.AccessoryMonitorLightingModule;
using IXVEVO.Omen.AccessoryMonitorPictureModule;
using IXVEVO.Omen.AccessoryMouseLightingModule;
using IXVEVO.Omen.AccessoryMouseLightingModuleV2;
using IXVEVO.Omen.AccessoryMouseLightingModuleV3;
using IXVEVO.Omen.AccessoryMouseMacroModule;
using IXVEVO.Omen.AccessoryMouseMacroModuleV2;
using IXVEVO.Omen.AccessoryMouseMacroModuleV3;
using IXVEVO.Omen.AccessoryMousePadLightingModule;
using IXVEVO.Omen.AccessoryMouseSettingModule;
using IXVEVO.Omen.AccessoryMouseSettingModuleV2;
using IXVEVO.Omen.AccessoryMouseSettingModuleV3;
using IXVEVO.Omen.AccessoryPowerModule;
using IXVEVO.Omen.ArticunoLightingModule;
using IXVEVO.Omen.Features.Services.Dummy.Module;
using IXVEVO.Omen.Features.Services.GameStore.Module;
using IXVEVO.Omen.Features.Services.Games.Module;
using IXVEVO.Omen.LightSyncModule;
using IXVEVO.Omen.OmenBroadcastModule;
using IXVEVO.Omen.SystemOptimizerModule;
using IXVEVO.Omen.Features.Services.Games.Module.Events;
using IXVEVO.Omen.Features.Services.Homepage.Prime.Module;
using IXVEVO.Omen.Features.Services.Login.Management;
using IXVEVO.Omen.Features.Services.Login.Management.Events;
using IXVEVO.UnifiedLogin;

namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Models
{
    public partial class MenuControlModel : BindableBase, IMenuControlModel
    {
        /// <summary>
        /// Taken from the static Mediator during field initialisation, which runs before the
        /// constructor body. Every subscription made in the constructor therefore goes to this one
        /// shared aggregator rather than to one passed in, and any publisher that uses
        /// Mediator.EventAggregator reaches these handlers.
        /// </summary>
        private readonly IEventAggregator _eventAggregator = Mediator.EventAggregator;
        /// <summary>
        /// Captures the shared FeatureToggle instance once, when the model is created. Because the
        /// field is readonly, it keeps that object even if FeatureToggle.Instance later returns
        /// another.
        /// </summary>
        private readonly FeatureToggle _featureToggle = FeatureToggle.Instance;
        /// <summary>
        /// Created stopped, with zero elapsed time. The constructor does not start it, so its
        /// elapsed time reads zero until something calls Start.
        /// </summary>
        private readonly Stopwatch _analyticsStopwatch = new Stopwatch();
        /// <summary>
        /// One navigation helper per model, built with no arguments during field initialisation.
        /// The registration helper is different: it needs the registry service, so it can only be
        /// built inside the constructor after that service is assigned.
        /// </summary>
        private readonly MarketPlaceNavigationHelper _marketPlaceNavigationHelper = new MarketPlaceNavigationHelper();
        /// <summary>
        /// Starts empty. The field is not readonly, so the whole dictionary can be replaced, and
        /// any code still holding the earlier reference would then work on the old instance.
        /// </summary>
        private Dictionary<string, string> _cachedSubTabControls = new Dictionary<string, string>();
        /// <summary>
        /// Keyed by string with a DateTime value, starting empty. A key that was never stored has
        /// no entry, so reading it with the indexer throws KeyNotFoundException; TryGetValue or
        /// ContainsKey avoids that.
        /// </summary>
        private Dictionary<string, DateTime> _lastDownloadTime = new Dictionary<string, DateTime>();
        /// <summary>
        /// Initialised to string.Empty rather than null, so the field holds a usable string before
        /// any top-level control is recorded.
        /// </summary>
        private string _lastTopLevelControl = string.Empty;

        /// <summary>
        /// Marketplace buttons are kept in an ObservableCollection, which raises CollectionChanged
        /// on each add, remove or clear so a bound WPF view updates itself. The field is internal,
        /// so other types in this assembly can change it, and WPF expects such changes to a bound
        /// collection on the UI thread.
        /// </summary>
        internal ObservableCollection<MultilevelMenuItem> _marketPlaceButtonCollection = new ObservableCollection<MultilevelMenuItem>();
        /// <summary>
        /// Maps each accessory menu control name to the module type that serves it, paired with a
        /// flag that starts false for every entry. Several names share one type:
        /// KimuraPictureControl, JawaPictureControl and many other picture controls all map to
        /// AccessoryMonitorPictureModule, so the flag belongs to the control name, not the module
        /// type. The initializer calls Dictionary.Add, so listing a name twice throws
        /// ArgumentException while the model is being constructed. KeyValuePair is immutable, so
        /// changing a flag means storing a new pair under the key; readonly fixes only the
        /// dictionary reference.
        /// </summary>
        private readonly Dictionary<string, KeyValuePair<Type, bool>> _initializedAccessoryModule = new Dictionary<string, KeyValuePair<Type, bool>>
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
            { "TuringLightingControl", new KeyValuePair<Type, bool>(typeof(IXVEVO.Omen.TuringLightingModule.TuringLightingModule), false) },
            { "TurbulenceLightingControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorLightingModule.AccessoryMonitorLightingModule), false) },
            { "TurbulencePerformanceControl", new KeyValuePair<Type, bool>(typeof(TurbulencePerformanceModule.TurbulencePerformanceModule), false) },
            { "TurbulencePictureControl", new KeyValuePair<Type, bool>(typeof(AccessoryMonitorPictureModule.AccessoryMonitorPictureModule), false) },
            { "AccessoryHeadsetZazuLightingControl", new KeyValuePair<Type, bool>(typeof(AccessoryHeadsetLightingModule.AccessoryHeadsetLightingModule), false) },
            { "AccessoryHeadsetZazuCoolingControl", new KeyValuePair<Type, bool>(typeof(AccessoryHeadsetCoolingModule.AccessoryHeadsetCoolingModule), false) },
            { "AccessoryHeadsetZazuSettingsControl", new KeyValuePair<Type, bool>(typeof(IXVEVO.Omen.AccessoryHeadsetSettingsModule.AccessoryHeadsetSettingsModule), false) },
            { "AccessoryHeadsetAudioLabControl", new KeyValuePair<Type, bool>(typeof(AccessoryHeadsetAudioLabModule.AccessoryHeadsetAudioLabModule), false) },
            { "AccessoryHeadsetZazuAudioLabControl", new KeyValuePair<Type, bool>(typeof(AccessoryHeadsetAudioLabModule.AccessoryHeadsetAudioLabModule), false) },
            { "AccessoryHeadsetSombraAudioLabControl", new KeyValuePair<Type, bool>(typeof(AccessoryHeadsetAudioLabModule.AccessoryHeadsetAudioLabModule), false) },
            { "AccessoryHeadsetFoghornAudioLabControl", new KeyValuePair<Type, bool>(typeof(AccessoryHeadsetAudioLabModule.AccessoryHeadsetAudioLabModule), false) },
            { "AccessorySpeakerViperAudioLabControl", new KeyValuePair<Type, bool>(typeof(AccessoryHeadsetAudioLabModule.AccessoryHeadsetAudioLabModule), false) },
            { "AccessorySpeakerViperLightingControl", new KeyValuePair<Type, bool>(typeof(AccessoryHeadsetLightingModule.AccessoryHeadsetLightingModule), false) },
            { "PharahPowerControl", new KeyValuePair<Type, bool>(typeof(AccessoryPowerModule.AccessoryPowerModule), false) },
            { "AccessoryHeadsetPharahAudioLabControl", new KeyValuePair<Type, bool>(typeof(AccessoryHeadsetAudioLabModule.AccessoryHeadsetAudioLabModule), false) },
            { "AccessoryHeadsetPharahLightingControl", new KeyValuePair<Type, bool>(typeof(AccessoryHeadsetLightingModule.AccessoryHeadsetLightingModule), false) },
            { "AccessoryHeadsetPharahSettingsControl", new KeyValuePair<Type, bool>(typeof(IXVEVO.Omen.AccessoryHeadsetSettingsModule.AccessoryHeadsetSettingsModule), false) },
            { "Woody2LightingControl", new KeyValuePair<Type, bool>(typeof(AccessoryKeyboardLightingModuleV3.AccessoryKeyboardLightingModuleV3), false) },
            { "WinstonPowerControl", new KeyValuePair<Type, bool>(typeof(AccessoryPowerModule.AccessoryPowerModule), false) },
            { "WinstonLightingControl", new KeyValuePair<Type, bool>(typeof(AccessoryKeyboardLightingModuleV3.AccessoryKeyboardLightingModuleV3), false) },
            { "WinstonMacroControl", new KeyValuePair<Type, bool>(typeof(AccessoryKeyboardMacrosModuleV3.AccessoryKeyboardMacrosModuleV3), false) },
            { "WinstonSettingControl", new KeyValuePair<Type, bool>(typeof(AccessoryKeyboardSettingModule.AccessoryKeyboardSettingModule), false) },
            { "Woody2MacroControl", new KeyValuePair<Type, bool>(typeof(AccessoryKeyboardMacrosModuleV3.AccessoryKeyboardMacrosModuleV3), false) },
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
        };

        /// <summary>
        /// Public, defaults to true when the model is created, and any caller holding the model can
        /// set it.
        /// </summary>
        public bool CheckTheBlockNavigation { get; set; } = true;

        /// <summary>
        /// One DriverDetect instance per model, created with no arguments during field
        /// initialisation.
        /// </summary>
        private readonly DriverDetect _driverDetect = new DriverDetect();
        /// <summary>
        /// Starts true when the model is created and is not readonly, so it can be changed
        /// afterwards.
        /// </summary>
        private bool _canExecuteChevronCommand = true;

        /// <summary>
        /// Both dictionaries are keyed by string with a bool value and start empty. Readonly fixes
        /// only the references, so entries can still be added, changed and removed. Dictionary is
        /// not safe for concurrent writers, so updates from more than one thread at once need
        /// outside synchronisation.
        /// </summary>
        private readonly Dictionary<string, bool> _appsInstallingState = new Dictionary<string, bool>();
        private readonly Dictionary<string, bool> _installGASendStatus = new Dictionary<string, bool>();

        /// <summary>
        /// The constructor of MenuControlModel
        /// </summary>
        /// <param name="menuStore">use to save info among modules</param>
        /// <param name="dialogService">use to show dialog</param>
        internal MenuControlModel(MenuStore menuStore, IOCCCommonStore iOCCCommonStore,
            OCCCommonStore oCCCommonStore, IDialogService dialogService, IConfigAccess configAccess, IRegistryService registryService)
        {
            // The arguments are stored as given, with no null checks, so a null store or service
            // is accepted here. These assignments come first because the steps below build on
            // them: the registration helper reads RegistryService, and the subscribed handlers may
            // run as soon as an event is published.
            _menuStore = menuStore;
            _iOCCCommonStore = iOCCCommonStore;
            _oCCCommonStore = oCCCommonStore;
            _dialogService = dialogService;
            _configAccess = configAccess;
            // RegistryService has to be assigned before the next line, because the helper is
            // constructed with the value it holds at that moment. Reversing the two lines would
            // hand the helper the earlier value.
            RegistryService = registryService;
            _marketPlaceRegistrationHelper = new MarketPlaceRegistrationHelper(RegistryService);

            // This Subscribe form names the event type and its string payload and asks for
            // ThreadOption.PublisherThread. OnSecondLevelFeatureMenuItemClick therefore runs
            // synchronously on whichever thread publishes the event and is not marshalled to the
            // UI thread, so UI work inside it depends on the publisher being on that thread.
            _eventAggregator.Subscribe<SecondLevelFeatureNavigatedEvent, string>(OnSecondLevelFeatureMenuItemClick, ThreadOption.PublisherThread, false);

            // Uses the shorter Subscribe form, which takes only the event type, so the thread
            // option and reference handling are whatever that overload applies.
            _eventAggregator.Subscribe<NavigateToGameInfoEvent>(OnNavigateToGameInfoEvent);

            // A hero card click is routed straight into ExecuteTopMenuCommand, so it goes through
            // the same handler as a top menu command. Prism's Subscribe with only an action runs
            // the handler on the publisher's thread and keeps just a weak reference to the
            // subscriber. These handlers keep firing only while the model is strongly referenced
            // elsewhere.
            _eventAggregator.GetEvent<HeroCardClickedEvent>().Subscribe(ExecuteTopMenuCommand);

            // The subscription token returned by each GetEvent subscription here is discarded, so
            // none of them can be removed through a token. Each lasts as long as the weak
            // reference to the model stays alive.
            _eventAggregator.GetEvent<ModuleChangeEvent>().Subscribe(OnModuleChange);

            // Requests from the login flow, both this one back to home and the one to account
            // management further down, are each handled by their own method rather than by the top
            // menu command path.
            _eventAggregator.GetEvent<NavigateToHomeFromLogin>().Subscribe(HandleNavigateFromLogin);

            // This subscription applies no filter, so HandleSubMenuChangedToEmpty receives every
            // AccountManagementSubMenuChanged publication, and any check for an empty sub-menu has
            // to happen inside the handler.
            _eventAggregator.GetEvent<AccountManagementSubMenuChanged>().Subscribe(HandleSubMenuChangedToEmpty);

            // Recommendation hover and loaded analytics are subscribed as two separate events with
            // separate handlers, so each can be published independently of the other.
            _eventAggregator.GetEvent<RecommendationHoverAnalyticsEvent>().Subscribe(HandleRecommendHoverAnalytics);

            _eventAggregator.GetEvent<RecommendationLoadedAnalyticsEvent>().Subscribe(HandleRecommendLoadedAnalytics);

            // Tutorial menu navigation and tutorial exit arrive as two separate events, going to
            // ToggleMenuButtonOn and ToggleHomeButtonHighlight respectively.
            _eventAggregator.GetEvent<TutorialMenuNavigationEvent>().Subscribe(ToggleMenuButtonOn);

            _eventAggregator.GetEvent<TutorialExitedEvent>().Subscribe(ToggleHomeButtonHighlight);

            _eventAggregator.GetEvent<NavigateToManageAccount>().Subscribe(HandleNavigateToManageAccount);

            // Collapse and expand requests for the left navigation come in as two separate events,
            // each with its own handler method.
            _eventAggregator.GetEvent<CollapseLeftNavMenuItemsEvent>().Subscribe(HandleCollapseLeftNav);

            _eventAggregator.GetEvent<ExpandTopLevelMenuEvent>().Subscribe(HandleExpandTopLevelMenuEvent);

            // Handlers subscribed above can run as soon as their event is published, which may
            // happen before the constructor reaches this point; the package manager and chevron
            // command created below are not yet set then. The package manager is given
            // CancellationToken.None, so work it starts cannot be cancelled through that token,
            // and StoreInstallLogCallback is handed to it as a delegate.
            _packageManager = new MSStorePackageManager(CancellationToken.None, StoreInstallLogCallback);

            // Prism's DelegateCommand passes the menu item to ExecuteChevronClickCommand on
            // Execute and asks CanExecuteChevronClick on CanExecute. It does not requery by
            // itself, so a change in what CanExecuteChevronClick reads reaches bound controls only
            // after RaiseCanExecuteChanged is called on this command.
            _chevronClickCommand = new DelegateCommand<IMenuItem>(ExecuteChevronClickCommand, CanExecuteChevronClick);
        }
    }
}
