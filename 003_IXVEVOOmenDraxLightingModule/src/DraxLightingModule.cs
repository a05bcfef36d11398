/*
 * Builds the lighting screens for the current device once the application's module system starts
 * it. RegisterTypes puts three lighting models into the container as singletons. OnInitialized
 * then switches on DeviceModel.ThisDevice. Each branch creates one keyboard model, builds the
 * feature tile and keyboard page view models around it, and adds those views to named regions. The
 * chassis and keyboard mode views are registered last, because the keyboard mode view models read
 * the model field that the switch assigns.
 */
namespace IXVEVO.Omen.DraxLightingModule
{
    using IXVEVO.Omen.Core.Analytics;
    using IXVEVO.Omen.Core.Common;
    using IXVEVO.Omen.Core.Common.Extensions;
    using IXVEVO.Omen.Core.Common.Utilities;
    using IXVEVO.Omen.Core.Model.Device.Models;
    using IXVEVO.Omen.Core.UI.Common;
    using IXVEVO.Omen.Core.UI.Common.Views;
    using IXVEVO.Omen.DraxLightingModule.Models;
    using IXVEVO.Omen.DraxLightingModule.ViewModels;
    using IXVEVO.Omen.DraxLightingModule.Views;
    using Prism.Ioc;
    using Prism.Modularity;
    using Prism.Regions;
    using System.Windows.Controls;

    /// <summary>
    /// The draxLighting Module class
    /// </summary>
    public class DraxLightingModule : IModule
    {
        /// <summary>
        /// Set in OnInitialized before any other use. RegisterKeyboardLightingTypes adds its views
        /// through this field, not through its parameter, though both hold the same object.
        /// </summary>
        private IRegionManager _regionManager = null;
        private IAnalyticsService _analyticsService;
        /// <summary>
        /// One device-specific instance is created with new in OnInitialized. It is shared by the
        /// keyboard page view model and the static, animation and off mode view models, so they all
        /// work on the same model. It is a separate object from the IKBLightingDraxModel singleton
        /// that RegisterTypes registers.
        /// </summary>
        private IKBLightingDraxModel kBLightingDraxModel;

        /// <summary>
        /// The OnInitialized method
        /// User to resolve all region related things
        /// </summary>
        /// <param name="containerProvider">Container Provider</param>
        public void OnInitialized(IContainerProvider containerProvider)
        {
            // Resolved before the switch because every branch passes these into the view models it
            // builds.
            this._regionManager = containerProvider.Resolve<IRegionManager>();
            this._analyticsService = containerProvider.Resolve<IAnalyticsService>();
            DraxLightingV2UI draxLightingOverallSettingsControl;
            KBLightingControl kbLightingOverallSettingsControl;
            // The device type chooses the family of view models and the keyboard model. A type not
            // listed falls to default.
            switch (DeviceModel.ThisDevice)
            {
                case DeviceEnums.DeviceType.OmenSeries:
                    draxLightingOverallSettingsControl = new DraxLightingV2UI(
                        new ModenaLightingControlViewModel(this._analyticsService, this._regionManager));

                    // The same control instance goes into both FeatureRegion and
                    // MiniFeatureRegion, so both regions share one view model.
                    this._regionManager.AddToRegion(CommonRegionConsts.FeatureRegion, draxLightingOverallSettingsControl);
                    this._regionManager.AddToRegion(CommonRegionConsts.MiniFeatureRegion, draxLightingOverallSettingsControl);

                    // Assigned here so RegisterKeyboardLightingTypes can give the same model to
                    // the OmenSeries mode view models.
                    this.kBLightingDraxModel = new ModenaKBLightingModel();
                    kbLightingOverallSettingsControl = new KBLightingControl(
                        new ModenaKBLightingControlViewModel(this.kBLightingDraxModel, this._regionManager));
                    // Prism finds regions by name, so this literal must match the region's name
                    // exactly or the keyboard page will not appear there.
                    this._regionManager.AddToRegion("MainContentRegion", kbLightingOverallSettingsControl);
                    break;
                // Victus is the only branch that also adds a ChassisLightingControl to the main
                // content region.
                case DeviceEnums.DeviceType.Victus:
                    draxLightingOverallSettingsControl = new DraxLightingV2UI(
                        new DraxLightingControlViewModel(this._analyticsService, this._regionManager));

                    this._regionManager.AddToRegion(CommonRegionConsts.FeatureRegion, draxLightingOverallSettingsControl);
                    this._regionManager.AddToRegion(CommonRegionConsts.MiniFeatureRegion, draxLightingOverallSettingsControl);

                    this.kBLightingDraxModel = new KBLightingDraxModel();
                    kbLightingOverallSettingsControl = new KBLightingControl(
                        new KBLightingControlViewModel(this.kBLightingDraxModel, this._regionManager));
                    this._regionManager.AddToRegion("MainContentRegion", kbLightingOverallSettingsControl);
                    this._regionManager.AddToRegion("MainContentRegion", new ChassisLightingControl());
                    break;
                // These six device types share the RalphCybug view models and
                // NbPerKeyRgbLightingModel. Their tile goes only into FeatureRegion, not
                // MiniFeatureRegion.
                case DeviceEnums.DeviceType.OmenTransceiver:
                case DeviceEnums.DeviceType.Enterprise:
                case DeviceEnums.DeviceType.Cardboard:
                case DeviceEnums.DeviceType.OmenTransceiverCe:
                case DeviceEnums.DeviceType.PucE:
                case DeviceEnums.DeviceType.PucEv3:
                    draxLightingOverallSettingsControl = new DraxLightingV2UI(
                        new RalphCybugLightingControlViewModel(this._analyticsService, this._regionManager));

                    this._regionManager.AddToRegion(CommonRegionConsts.FeatureRegion, draxLightingOverallSettingsControl);

                    this.kBLightingDraxModel = new NbPerKeyRgbLightingModel();
                    kbLightingOverallSettingsControl = new KBLightingControl(
                        new RalphCybugKBLightingControlViewModel(this.kBLightingDraxModel, this._regionManager));
                    this._regionManager.AddToRegion("MainContentRegion", kbLightingOverallSettingsControl);
                    break;
                // Both SonicDojo types use the Dojo lighting and keyboard controls, put the tile
                // only in FeatureRegion, and add a DojoLightBarUI to the main content.
                case DeviceEnums.DeviceType.SonicDojo:
                case DeviceEnums.DeviceType.SonicDojoCe:
                    var draxLightBarOverallSettingsControl = new DojoLightingUI(
                        new DojoLightingControlViewModel(this._analyticsService, this._regionManager));

                    this._regionManager.AddToRegion(CommonRegionConsts.FeatureRegion, draxLightBarOverallSettingsControl);

                    this.kBLightingDraxModel = new DojoKbLightingModel();
                    // Declared under a separate name because the Dojo keyboard page is a
                    // DojoKBLightingControl, not the KBLightingControl type of the shared local.
                    DojoKBLightingControl kbLightingOverallSettingsControl2 = new DojoKBLightingControl(
                        new DojoKBLightingControlViewModel(this.kBLightingDraxModel, this._regionManager));
                    this._regionManager.AddToRegion("MainContentRegion", kbLightingOverallSettingsControl2);
                    this._regionManager.AddToRegion("MainContentRegion", new DojoLightBarUI());
                    break;
                // The fallback for any device type not named above. It builds the Starmade views
                // and model and logs the device and keyboard lighting type, which makes the
                // fallback visible in the log.
                default:
                    draxLightingOverallSettingsControl = new DraxLightingV2UI(
                        new StarmadeLightingControlViewModel(this._analyticsService, this._regionManager));

                    this._regionManager.AddToRegion(CommonRegionConsts.FeatureRegion, draxLightingOverallSettingsControl);
                    this._regionManager.AddToRegion(CommonRegionConsts.MiniFeatureRegion, draxLightingOverallSettingsControl);

                    this.kBLightingDraxModel = new StarmadeKBLightingModel();
                    kbLightingOverallSettingsControl = new KBLightingControl(
                        new StarmadeKBLightingControlViewModel(this.kBLightingDraxModel, this._regionManager));
                    this._regionManager.AddToRegion("MainContentRegion", kbLightingOverallSettingsControl);

                    this.LogInfo($"OnInitialized: Initialize default kb, " +
                       $"Device Name = {DeviceModel.ThisDevice.ToString()}, " +
                       $"StarmadeKeyboardHelper.IsSupportedRGBKeyboard = {StarmadeKeyboardHelper.KeyboardLightingType.ToString()}");
                    break;
            }


            // Must run after the switch. RegisterKeyboardLightingTypes passes kBLightingDraxModel
            // to every mode view model, and that field is null until a branch assigns it.
            this.RegisterChassisLightingTypes(this._regionManager);
            this.RegisterKeyboardLightingTypes(this._regionManager);
            // VS Report Module Initialized
            string moduleName = GetType().Name;
            // Sends the runtime class name of this module as a UI activity event once setup has
            // finished.
            VSAppCenterLogger.Instance.SendEvent("UIActivityEvent", "Module initialized: " + moduleName);
        }

        /// <inheritdoc/>
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // Prism calls RegisterTypes before OnInitialized. Each registration here yields one
            // shared instance per container.
            containerRegistry.RegisterSingleton<IDraxLightingControlModel, DraxLightingControlModel>();
            containerRegistry.RegisterSingleton<IKBLightingDraxModel, KBLightingDraxModel>();
            containerRegistry.RegisterSingleton<IChassisLightingDraxControlModel, ChassisLightingDraxControlModel>();
        }

        /// <summary>
        /// Uses view discovery: Prism creates each registered view type when the named region is
        /// created, rather than adding a ready-made instance.
        /// </summary>
        private void RegisterChassisLightingTypes(IRegionManager regionManager)
        {
            switch (DeviceModel.ThisDevice)
            {
                case DeviceEnums.DeviceType.SonicDojo:
                case DeviceEnums.DeviceType.SonicDojoCe:
                    // SonicDojo devices get no chassis views in any of these regions.
                    return; // Not support yet. 
                default:
                    // The static, animation and off chassis views are registered in this order
                    // into the same region.
                    regionManager.RegisterViewWithRegion("DraxChassisLightingRegion", typeof(ChassisStaticControl));
                    regionManager.RegisterViewWithRegion("DraxChassisLightingRegion", typeof(ChassisAnimationControl));
                    regionManager.RegisterViewWithRegion("DraxChassisLightingRegion", typeof(ChassisOffControl));

                    regionManager.RegisterViewWithRegion("DraxChassisLightingStaticRegion", typeof(ChassisStaticMiniControl));
                    regionManager.RegisterViewWithRegion("DraxChassisLightingStaticRegion", typeof(ChassisStaticRegularControl));

                    // The same control type goes to two regions. View discovery builds a separate
                    // instance for each region, so the two pickers do not share a view object.
                    regionManager.RegisterViewWithRegion("DraxChassisStaticBasicAdvColorPickerRegion", typeof(BasicAdvColorPickerControl));
                    regionManager.RegisterViewWithRegion("DraxChassisStaticBasicAdvColorPicker2ndRegion", typeof(BasicAdvColorPickerControl));
                    break;
            }
        }

        /// <summary>
        /// Register Keyboard Lighting types
        /// </summary>
        private void RegisterKeyboardLightingTypes(IRegionManager regionManager)
        {
            // Each switch branch assigns all three controls, so none is still null when they are
            // added to the region.
            UserControl kbStaticControl = null;
            UserControl kbAnimationControl = null;
            UserControl kbOffControl = null;

            switch (DeviceModel.ThisDevice)
            {
                case DeviceEnums.DeviceType.OmenSeries:
                    // OmenSeries mode view models receive the ModenaKBLightingModel that
                    // OnInitialized stored in kBLightingDraxModel.
                    kbStaticControl = new KBStaticModeControl(new ModenaKBStaticModeControlViewModel(this._analyticsService, this.kBLightingDraxModel));
                    kbAnimationControl = new KBAnimationModeControl(new ModenaKBAnimationModeControlViewModel(this._analyticsService, this.kBLightingDraxModel, regionManager));
                    kbOffControl = new KBOffModeControl(new ModenaKBOffModeControlViewModel(this.kBLightingDraxModel));

                    break;
                case DeviceEnums.DeviceType.Victus:
                    kbStaticControl = new KBStaticModeControl(new KBStaticModeControlViewModel(this._analyticsService, this.kBLightingDraxModel));
                    kbAnimationControl = new KBAnimationModeControl(new KBAnimationModeControlViewModel(this._analyticsService, this.kBLightingDraxModel, regionManager));
                    kbOffControl = new KBOffModeControl(new KBOffModeControlViewModel(this.kBLightingDraxModel));
                    break;
                case DeviceEnums.DeviceType.OmenTransceiver:
                case DeviceEnums.DeviceType.Enterprise:
                case DeviceEnums.DeviceType.Cardboard:
                case DeviceEnums.DeviceType.OmenTransceiverCe:
                case DeviceEnums.DeviceType.PucE:
                case DeviceEnums.DeviceType.PucEv3:
                    kbStaticControl = new KBStaticModeControl(new RalphCybugKBStaticModeControlViewModel(this._analyticsService, this.kBLightingDraxModel));
                    kbAnimationControl = new KBAnimationModeControl(new RalphCybugKBAnimationModeControlViewModel(this._analyticsService, this.kBLightingDraxModel, regionManager));
                    kbOffControl = new KBOffModeControl(new RalphCybugKBOffModeControlViewModel(this.kBLightingDraxModel));

                    break;
                case DeviceEnums.DeviceType.SonicDojo:
                case DeviceEnums.DeviceType.SonicDojoCe:
                    // The SonicDojo branch uses Dojo mode controls. Its off control is built with
                    // the RalphCybug off view model.
                    kbStaticControl = new DojoKBStaticModeControl(new DojoKBStaticModeControlViewModel(this._analyticsService, this.kBLightingDraxModel));
                    kbAnimationControl = new DojoKBAnimationModeControl(new DojoKBAnimationModeControlViewModel(this._analyticsService, this.kBLightingDraxModel, regionManager));
                    kbOffControl = new DojoKBOffModeControl(new RalphCybugKBOffModeControlViewModel(this.kBLightingDraxModel));
                    break;
                default:
                    kbStaticControl = new KBStaticModeControl(new StarmadeKBStaticModeControlViewModel(this._analyticsService, this.kBLightingDraxModel));
                    kbAnimationControl = new KBAnimationModeControl(new StarmadeKBAnimationModeControlViewModel(this._analyticsService, this.kBLightingDraxModel, regionManager));
                    kbOffControl = new KBOffModeControl(new StarmadeKBOffModeControlViewModel(this.kBLightingDraxModel));

                    // The log line marks that the fallback keyboard mode views were chosen for
                    // this device.
                    this.LogInfo($"RegisterKeyboardLightingTypes: Initialize default kb, " +
                       $"Device Name = {DeviceModel.ThisDevice.ToString()}, " +
                       $"StarmadeKeyboardHelper.IsSupportedRGBKeyboard = {StarmadeKeyboardHelper.KeyboardLightingType.ToString()}");
                    break;
            }

            // The three mode controls are injected as ready-made instances, in the order static,
            // animation, off.
            _regionManager.AddToRegion("DraxKbLightingRegion", kbStaticControl);
            _regionManager.AddToRegion("DraxKbLightingRegion", kbAnimationControl);
            _regionManager.AddToRegion("DraxKbLightingRegion", kbOffControl);
        }
    }
}
