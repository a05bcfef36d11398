/*
 * Supplies the menu model with one read-only property per device feature page, each producing an
 * IMenuItem that pairs a localized caption with the name of the view to show. Nearly every getter
 * delegates to CreateMenuItem or CreateSecondLevelMenuItem, passing an optional string key, the
 * caption and the view name, and sometimes an explicit style from GetSecondLevelMenuStyle; only
 * WeGameSubMenuItem fills a MenuItem by hand. No property stores its result, so each read calls
 * the factory again. A few getters pick the view at read time from DeviceModel, and
 * FanPerformanceMenuItem can yield null.
 */
using System;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Properties;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Views;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using System.Linq;
using Newtonsoft.Json.Linq;
using Prism.Regions;
using IXVEVO.Omen.Core.Model.Device.Models;
using static IXVEVO.Omen.Core.Model.Device.Models.DeviceEnums;
using IXVEVO.Omen.Core.UI.Common;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.Core.Common.Extensions;
using IXVEVO.Omen.Core.Analytics;
using IXVEVO.Omen.Features.Services.Login.Management.Events;

namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Models
{
    public partial class MenuControlModel : BindableBase, IMenuControlModel
    {
        /// <summary>
        /// Builds a new MenuItem on every read instead of going through the shared helpers, so each
        /// field is set here: an empty image, "WeGameView" as MenuData, the style from
        /// GetSubMenuStyle rather than GetSecondLevelMenuStyle, and the three second-level commands
        /// for item click, tab and left navigation. LoginRequired is set to false explicitly.
        /// </summary>
        public IMenuItem WeGameSubMenuItem
        {
            get
            {
                var item = new MenuItem()
                {
                    MenuName = Resources.Text_WeGame,
                    MenuImage = string.Empty,
                    MenuData = "WeGameView",
                    MenuStyle = this.GetSubMenuStyle(),
                    MenuCommand = this.SecondLevelItemClickCommand,
                    MenuTabCommand = this.SecondLevelTabCommand,
                    LeftNavMenuCommand = this.SecondLevelLeftNavItemClickCommand,
                    LoginRequired = false
                };
                // This runs after the object initializer because it reads the MenuData value
                // assigned there. The automation id therefore becomes "WeGameView", so anything
                // that finds this entry by automation id breaks if MenuData changes.
                item.MenuAutomationId = item.MenuData;
                return item;
            }
        }

        /// <summary>
        /// Uses the three-argument helper overload with no explicit style: a key string, the
        /// localized caption and the view name. Most accessory entries below have this shape.
        /// </summary>
        public IMenuItem AccessoryDisplayLightingMenuItem
        {
            get
            {
                // Lighting and Picture Mode for the accessory display open Kimura-named views,
                // while Performance opens AccessoryDisplayPerformanceControl.
                return this.CreateSecondLevelMenuItem("LightingTab", Resources.Text_Lighting, "KimuraLightingControl");
            }
        }

        public IMenuItem AccessoryDisplayPerformanceMenuItem
        {
            get
            {
                return this.CreateSecondLevelMenuItem("Performance", Resources.Text_Performance, "AccessoryDisplayPerformanceControl");
            }
        }

        public IMenuItem AccessoryDisplayPictureMenuItem
        {
            get
            {
                return this.CreateSecondLevelMenuItem("Picture Mode", Resources.Text_Picture_Mode, "KimuraPictureControl");
            }
        }

        public IMenuItem AccessoryHeadsetAudioLabMenuItem
        {
            get
            {
                return this.CreateSecondLevelMenuItem("OMEN Audio Lab", Resources.Text_OMEN_Audio_Lab, "AccessoryHeadsetAudioLabControl");
            }
        }
        /// <summary>
        /// Passes null as the key and supplies GetSecondLevelMenuStyle through the four-argument
        /// overload. The Pharah entries and JolteonPowerMenuItem use the same form.
        /// </summary>
        public IMenuItem AccessoryHeadsetFoghornAudioLabMenuItem
        {
            get
            {
                return this.CreateSecondLevelMenuItem(null, Resources.Text_OMEN_Audio_Lab, "AccessoryHeadsetFoghornAudioLabControl", this.GetSecondLevelMenuStyle());
            }
        }

        public IMenuItem AccessoryHeadsetLightingMenuItem
        {
            get
            {
                return this.CreateSecondLevelMenuItem("LightingTab", Resources.Text_Lighting, "AccessoryHeadsetLightingControl");
            }
        }
        /// <summary>
        /// The four Pharah entries all pass a null key and an explicit second-level style, and
        /// differ only in caption and view name.
        /// </summary>
        public IMenuItem AccessoryHeadsetPharahAudioLabMenuItem
        {
            get
            {
                return CreateSecondLevelMenuItem(null, Resources.Text_OMEN_Audio_Lab, "AccessoryHeadsetPharahAudioLabControl", this.GetSecondLevelMenuStyle());
            }
        }

        public IMenuItem AccessoryHeadsetPharahLightingMenuItem
        {
            get
            {
                return CreateSecondLevelMenuItem(null, Resources.Text_Lighting, "AccessoryHeadsetPharahLightingControl", this.GetSecondLevelMenuStyle());
            }
        }

        public IMenuItem AccessoryHeadsetPharahPowerMenuItem
        {
            get
            {
                return CreateSecondLevelMenuItem(null, Resources.Text_Power, "PharahPowerControl", this.GetSecondLevelMenuStyle());
            }
        }

        public IMenuItem AccessoryHeadsetPharahSettingsMenuItem
        {
            get
            {
                return CreateSecondLevelMenuItem(null, Resources.Text_Settings, "AccessoryHeadsetPharahSettingsControl", this.GetSecondLevelMenuStyle());
            }
        }

        /// <summary>
        /// The Sombra and Zazu Audio Lab entries share the key "OMEN Audio Lab", but only Sombra
        /// passes an explicit style, so Zazu gets whatever style the three-argument overload
        /// applies.
        /// </summary>
        public IMenuItem AccessoryHeadsetSombraAudioLabMenuItem
        {
            get
            {
                return this.CreateSecondLevelMenuItem("OMEN Audio Lab", Resources.Text_OMEN_Audio_Lab, "AccessoryHeadsetSombraAudioLabControl", this.GetSecondLevelMenuStyle());
            }
        }

        public IMenuItem AccessoryHeadsetZazuAudioLabMenuItem
        {
            get
            {
                return this.CreateSecondLevelMenuItem("OMEN Audio Lab", Resources.Text_OMEN_Audio_Lab, "AccessoryHeadsetZazuAudioLabControl");
            }
        }

        public IMenuItem AccessoryHeadsetZazuCoolingMenuItem
        {
            get
            {
                return this.CreateSecondLevelMenuItem("Cooling", Resources.Text_Cooling, "AccessoryHeadsetZazuCoolingControl");
            }
        }

        public IMenuItem AccessoryHeadsetZazuLightingMenuItem
        {
            get
            {
                return this.CreateSecondLevelMenuItem("LightingTab", Resources.Text_Lighting, "AccessoryHeadsetZazuLightingControl");
            }
        }

        /// <summary>
        /// The key here is "Setting", singular, while the mouse, Daffy2, Drake2 and McCree settings
        /// entries pass "Settings". Code that compares keys treats these as different values.
        /// </summary>
        public IMenuItem AccessoryHeadsetZazuSettingsMenuItem
        {
            get
            {
                return this.CreateSecondLevelMenuItem("Setting", Resources.Text_Settings, "AccessoryHeadsetZazuSettingsControl");
            }
        }

        public IMenuItem AccessoryKeyboardLightingMenuItem
        {
            get
            {
                return this.CreateSecondLevelMenuItem("LightingTab", Resources.Text_Lighting, "AccessoryKeyboardLightingControl");
            }
        }

        public IMenuItem AccessoryKeyboardMacrosMenuItem
        {
            get
            {
                return this.CreateSecondLevelMenuItem("Macros", Resources.Text_Macros, "AccessoryKeyboardMacrosControl");
            }
        }

        public IMenuItem AccessoryMouseLightingMenuItem
        {
            get
            {
                return this.CreateSecondLevelMenuItem("LightingTab", Resources.Text_Lighting, "AccessoryMouseLightingControl");
            }
        }

        public IMenuItem AccessoryMouseMacroMenuItem
        {
            get
            {
                return this.CreateSecondLevelMenuItem("Macros", Resources.Text_Macros, "AccessoryMouseMacroControl");
            }
        }

        public IMenuItem AccessoryMousePadLightingMenuItem
        {
            get
            {
                return this.CreateSecondLevelMenuItem("LightingTab", Resources.Text_Lighting, "AccessoryMousePadLightingControl");
            }
        }

        public IMenuItem AccessoryMouseSettingMenuItem
        {
            get
            {
                return this.CreateSecondLevelMenuItem("Settings", Resources.Text_Settings, "AccessoryMouseSettingControl");
            }
        }

        public IMenuItem AccessorySpeakerViperAudioLabMenuItem
        {
            get
            {
                return CreateSecondLevelMenuItem("OMEN Audio Lab", Resources.Text_OMEN_Audio_Lab, "AccessorySpeakerViperAudioLabControl", this.GetSecondLevelMenuStyle());
            }
        }

        /// <summary>
        /// Passes "Lighting" as the key, where the other accessory lighting entries pass
        /// "LightingTab". It also supplies the second-level style explicitly.
        /// </summary>
        public IMenuItem AccessorySpeakerViperLightingMenuItem
        {
            get
            {
                return CreateSecondLevelMenuItem("Lighting", Resources.Text_Lighting, "AccessorySpeakerViperLightingControl", this.GetSecondLevelMenuStyle());
            }
        }

        /// <summary>
        /// Chooses the view from DeviceModel.DeviceType on every read. For example, a Lantern or
        /// LanternWithKB device gets "SnowballLightingControl" and a Fiery or FieryWithKB device
        /// gets "SnowflakeLightingControl". Every other type, including any value later added to
        /// the enum, falls through to "ArticunoLightingControl". This entry goes through
        /// CreateMenuItem, not the second-level helper.
        /// </summary>
        public IMenuItem ArticunoLightingMenuItem
        {
            get
            {
                return this.CreateMenuItem("LightingTab", Resources.Text_Lighting, DeviceModel.DeviceType switch
                {
                    DeviceType.Fiery or DeviceType.FieryWithKB => "SnowflakeLightingControl",
                    DeviceType.Lantern or DeviceType.LanternWithKB => "SnowballLightingControl",
                    _ => "ArticunoLightingControl",
                });
            }
        }

        /// <summary>
        /// The two-argument overload takes only the caption and the view name, with no key string.
        /// The overlay, picture and settings entries for Blathers, Gulliver, Hypno, Isabelle, Jynx,
        /// KKSlider, Mew, Raiden, Spyro and PaRappa all use it. Their settings views are named with
        /// the singular "SettingControl" even though the caption is Text_Settings.
        /// </summary>
        public IMenuItem BlathersOverlayMenuItem
        {
            get
            {
                return CreateSecondLevelMenuItem(Resources.Text_Overlay, "BlathersOverlayControl");
            }
        }

        public IMenuItem BlathersPictureMenuItem
        {
            get
            {
                return CreateSecondLevelMenuItem(Resources.Text_Picture_Mode, "BlathersPictureControl");
            }
        }

        public IMenuItem BlathersSettingsMenuItem
        {
            get
            {
                return CreateSecondLevelMenuItem(Resources.Text_Settings, "BlathersSettingControl");
            }
        }

        /// <summary>
        /// Cirrus has only Display and Picture Mode entries, keyed "Display" and "Picture Mode".
        /// The Ewok and Jawa groups below use the same keys and add a "LightingTab" entry.
        /// </summary>
        public IMenuItem CirrusDisplayMenuItem
        {
            get
            {
                return this.CreateSecondLevelMenuItem("Display", Resources.Text_Display, "CirrusDisplayControl");
            }
        }

        public IMenuItem CirrusPictureMenuItem
        {
            get
            {
                return this.CreateSecondLevelMenuItem("Picture Mode", Resources.Text_Picture_Mode, "CirrusPictureControl");
            }
        }

        /// <summary>
        /// Despite the generic property name, the view is "AccessoryHeadsetCoolingControl". Zazu
        /// has its own cooling entry with a separate view, and both pass the key "Cooling".
        /// </summary>
        public IMenuItem CoolingMenuItem
        {
            get
            {
                return this.CreateSecondLevelMenuItem("Cooling", Resources.Text_Cooling, "AccessoryHeadsetCoolingControl");
            }
        }

        /// <summary>
        /// The caption comes from Text_AdvancedPBO, while the key is "CurveOptimizer" and the view
        /// is "AMDCurveOptimizerControl". Unlike the accessory entries, this goes through
        /// CreateMenuItem.
        /// </summary>
        public IMenuItem CurveOptimizerMenuItem
        {
            get
            {
                return this.CreateMenuItem("CurveOptimizer", Resources.Text_AdvancedPBO, "AMDCurveOptimizerControl");
            }
        }

        public IMenuItem Daffy2LightingMenuItem
        {
            get
            {
                return this.CreateSecondLevelMenuItem("LightingTab", Resources.Text_Lighting, "Daffy2LightingControl");
            }
        }
        /// <summary>
        /// The caption is read from Core.UI.Common.Properties.Resources rather than this module's
        /// Resources, as in the Drake2 and Jolteon macro entries. McCree's macro entry instead
        /// reads Text_ButtonAssignments from the module's own Resources.
        /// </summary>
        public IMenuItem Daffy2MacroMenuItem
        {
            get
            {
                return this.CreateSecondLevelMenuItem("Button Assignments", Core.UI.Common.Properties.Resources.Text_ButtonAssignments, "Daffy2MacroControl");
            }
        }

        public IMenuItem Daffy2SettingMenuItem
        {
            get
            {
                return this.CreateSecondLevelMenuItem("Settings", Resources.Text_Settings, "Daffy2SettingControl");
            }
        }

        public IMenuItem DragonLightingMenuItem
        {
            get
            {
                return this.CreateMenuItem("LightingTab", Resources.Text_Lighting, "DragonLightingControl");
            }
        }

        public IMenuItem Drake2LightingMenuItem
        {
            get
            {
                return this.CreateSecondLevelMenuItem("LightingTab", Resources.Text_Lighting, "Drake2LightingControl");
            }
        }

        public IMenuItem Drake2MacroMenuItem
        {
            get
            {
                return this.CreateSecondLevelMenuItem("Button Assignments", Core.UI.Common.Properties.Resources.Text_ButtonAssignments, "Drake2MacroControl");
            }
        }

        public IMenuItem Drake2SettingMenuItem
        {
            get
            {
                return this.CreateSecondLevelMenuItem("Settings", Resources.Text_Settings, "Drake2SettingControl");
            }
        }

        /// <summary>
        /// Drax and Dojo lighting open views ending in "UI" rather than "Control", so those exact
        /// names must match the registered views.
        /// </summary>
        public IMenuItem DraxLightingMenuItem
        {
            get
            {
                return this.CreateMenuItem("LightingTab", Resources.Text_Lighting, "DraxLightingV2UI");
            }
        }

        public IMenuItem DojoLightingMenuItem
        {
            get
            {
                return this.CreateMenuItem("LightingTab", Resources.Text_Lighting, "DojoLightingUI");
            }
        }

        public IMenuItem EwokDisplayMenuItem
        {
            get
            {
                return this.CreateSecondLevelMenuItem("Display", Resources.Text_Display, "EwokDisplayControl");
            }
        }

        public IMenuItem EwokLightingMenuItem
        {
            get
            {
                return this.CreateSecondLevelMenuItem("LightingTab", Resources.Text_Lighting, "EwokLightingControl");
            }
        }

        public IMenuItem EwokPictureMenuItem
        {
            get
            {
                return this.CreateSecondLevelMenuItem("Picture Mode", Resources.Text_Picture_Mode, "EwokPictureControl");
            }
        }

        public IMenuItem FanControlMenuItem
        {
            get
            {
                return this.CreateMenuItem("FancontrolTab", Resources.Text_FanControl, "FanControl");
            }
        }

        /// <summary>
        /// Returns null unless the platform's Feature collection contains the ToString() form of
        /// DeviceFeature.PerformanceFeatureLevel2. Every consumer of this property must therefore
        /// handle a null item. Because the test uses the enum's name text, renaming that enum
        /// member changes the result.
        /// </summary>
        public IMenuItem FanPerformanceMenuItem
        {
            get
            {
                if (!DeviceModel.OmenPlatform.Feature.Contains(DeviceFeature.PerformanceFeatureLevel2.ToString()))
                {
                    return null;
                }

                // Once the feature check passes, the view name is not fixed here. It is read from
                // PerformanceControlHelper.PerformanceControlTargetView on each access, so the
                // helper decides which performance view opens.
                string targetView = PerformanceControlHelper.PerformanceControlTargetView;
                return this.CreateMenuItem("PerformancecontrolTab", Resources.Text_PerformanceControl, targetView);
            }
        }

        public IMenuItem FourZoneMenuItem
        {
            get
            {
                return this.CreateMenuItem("LightingTab", Resources.Text_Lighting, "FourZoneControl");
            }
        }
        /// <summary>
        /// Keeps the shared "LightingTab" key but shows the Text_FuryMemory caption and opens
        /// MemoryLightingControl.
        /// </summary>
        public IMenuItem FuryMemoryLightingMenuItem
        {
            get
            {
                return CreateMenuItem("LightingTab", Resources.Text_FuryMemory, "MemoryLightingControl");
            }
        }

        public IMenuItem GraphicsSwitcherMenuItem
        {
            get
            {
                // The device type enum is converted to its name and passed to the smart-access
                // check. A true result selects "SmartAccessGraphicsControl"; otherwise
                // "GraphicsSwitcherControl" is used. Both views share one key and the caption from
                // the common UI resources.
                string targetView = SmartAccessGraphicsHelp.SAGHelper.IsSmartAccessGraphicsSupport(DeviceModel.DeviceType.ToString()) ? "SmartAccessGraphicsControl" : "GraphicsSwitcherControl";
                return this.CreateMenuItem("GraphicsswitcherTab", Core.UI.Common.Properties.Resources.Text_Graphics_Switcher, targetView);
            }
        }

        public IMenuItem LCDDisplayMenuItem
        {
            get
            {
                return this.CreateMenuItem("LCDDisplayTab", Resources.Text_LCDDisplay_ProperCase, "LCDDisplayControl");
            }
        }

        public IMenuItem OMENOverclockingMenuItem
        {
            get
            {
                return this.CreateMenuItem("OMENOverclockingTab", Resources.Text_Overclocking, "OMENOverclockingMainControl");
            }
        }

        public IMenuItem DaisyChainLightingMenuItem
        {
            get
            {
                return this.CreateMenuItem("LightingTab", Resources.Text_Lighting, "DaisyChainLightingControl");
            }
        }

        /// <summary>
        /// Shares the "FancontrolTab" key with FanControlMenuItem but opens DaisyChainFanControl.
        /// DaisyChainLightingMenuItem likewise reuses "LightingTab" with its own view.
        /// </summary>
        public IMenuItem DaisyChainFanControlMenuItem
        {
            get
            {
                return this.CreateMenuItem("FancontrolTab", Resources.Text_FanControl, "DaisyChainFanControl");
            }
        }

        public IMenuItem KeyboardRemapMenuItem
        {
            get
            {
                string targetview = "KeyboardRemapControl";
                return this.CreateMenuItem("KeyAssignmentsTab", Resources.Text_KeyAssignment, targetview);
            }
        }

        public IMenuItem GulliverOverlayMenuItem
        {
            get
            {
                return CreateSecondLevelMenuItem(Resources.Text_Overlay, "GulliverOverlayControl");
            }
        }

        public IMenuItem GulliverPictureMenuItem
        {
            get
            {
                return CreateSecondLevelMenuItem(Resources.Text_Picture_Mode, "GulliverPictureControl");
            }
        }

        public IMenuItem GulliverSettingsMenuItem
        {
            get
            {
                return CreateSecondLevelMenuItem(Resources.Text_Settings, "GulliverSettingControl");
            }
        }

        public IMenuItem HypnoOverlayMenuItem
        {
            get
            {
                return this.CreateSecondLevelMenuItem(Resources.Text_Overlay, "HypnoOverlayControl");
            }
        }

        public IMenuItem HypnoPictureMenuItem
        {
            get
            {
                return this.CreateSecondLevelMenuItem(Resources.Text_Picture_Mode, "HypnoPictureControl");
            }
        }

        public IMenuItem HypnoSettingsMenuItem
        {
            get
            {
                return this.CreateSecondLevelMenuItem(Resources.Text_Settings, "HypnoSettingControl");
            }
        }

        public IMenuItem IsabelleOverlayMenuItem
        {
            get
            {
                return CreateSecondLevelMenuItem(Resources.Text_Overlay, "IsabelleOverlayControl");
            }
        }

        public IMenuItem IsabellePictureMenuItem
        {
            get
            {
                return CreateSecondLevelMenuItem(Resources.Text_Picture_Mode, "IsabellePictureControl");
            }
        }

        public IMenuItem IsabelleSettingsMenuItem
        {
            get
            {
                return CreateSecondLevelMenuItem(Resources.Text_Settings, "IsabelleSettingControl");
            }
        }

        /// <summary>
        /// The three Jawa entries mirror the Ewok group, using the same keys and captions with
        /// Jawa-named views.
        /// </summary>
        public IMenuItem JawaDisplayMenuItem
        {
            get
            {
                return CreateSecondLevelMenuItem("Display", Resources.Text_Display, "JawaDisplayControl");
            }
        }

        public IMenuItem JawaLightingMenuItem
        {
            get
            {
                return CreateSecondLevelMenuItem("LightingTab", Resources.Text_Lighting, "JawaLightingControl");
            }
        }

        public IMenuItem JawaPictureMenuItem
        {
            get
            {
                return CreateSecondLevelMenuItem("Picture Mode", Resources.Text_Picture_Mode, "JawaPictureControl");
            }
        }

        public IMenuItem JolteonLightingMenuItem
        {
            get
            {
                return this.CreateSecondLevelMenuItem(Resources.Text_Lighting, "JolteonLightingControl");
            }
        }

        public IMenuItem JolteonMacroMenuItem
        {
            get
            {
                return this.CreateSecondLevelMenuItem(Core.UI.Common.Properties.Resources.Text_ButtonAssignments, "JolteonMacroControl");
            }
        }

        /// <summary>
        /// Jolteon's lighting, macro and setting entries use the two-argument overload. Only Power
        /// takes the null-key, explicit-style form, so its style may differ from its siblings.
        /// </summary>
        public IMenuItem JolteonPowerMenuItem
        {
            get
            {
                return this.CreateSecondLevelMenuItem(null, Resources.Text_Power, "JolteonPowerControl", this.GetSecondLevelMenuStyle());
            }
        }

        public IMenuItem JolteonSettingMenuItem
        {
            get
            {
                return this.CreateSecondLevelMenuItem(Resources.Text_Settings, "JolteonSettingControl");
            }
        }

        public IMenuItem JynxOverlayMenuItem
        {
            get
            {
                return CreateSecondLevelMenuItem(Resources.Text_Overlay, "JynxOverlayControl");
            }
        }

        public IMenuItem JynxPictureMenuItem
        {
            get
            {
                return CreateSecondLevelMenuItem(Resources.Text_Picture_Mode, "JynxPictureControl");
            }
        }

        public IMenuItem JynxSettingsMenuItem
        {
            get
            {
                return CreateSecondLevelMenuItem(Resources.Text_Settings, "JynxSettingControl");
            }
        }

        public IMenuItem KKSliderOverlayMenuItem
        {
            get
            {
                return CreateSecondLevelMenuItem(Resources.Text_Overlay, "KKSliderOverlayControl");
            }
        }

        public IMenuItem KKSliderPictureMenuItem
        {
            get
            {
                return CreateSecondLevelMenuItem(Resources.Text_Picture_Mode, "KKSliderPictureControl");
            }
        }

        public IMenuItem KKSliderSettingsMenuItem
        {
            get
            {
                return CreateSecondLevelMenuItem(Resources.Text_Settings, "KKSliderSettingControl");
            }
        }

        /// <summary>
        /// LightingMenuItem, Lumiere2, FourZone, Dragon, Drax, Dojo, DaisyChain, Articuno and
        /// FuryMemory lighting all go through CreateMenuItem. The remaining lighting entries in
        /// this file use CreateSecondLevelMenuItem.
        /// </summary>
        public IMenuItem LightingMenuItem
        {
            get
            {
                return this.CreateMenuItem("LightingTab", Resources.Text_Lighting, "LightingControl");
            }
        }

        public IMenuItem Lumiere2LightingMenuItem
        {
            get
            {
                return this.CreateMenuItem("LightingTab", Resources.Text_Lighting, "Lumiere2LightingControl");
            }
        }

        /// <summary>
        /// Uses the key "Macros" through CreateMenuItem. The keyboard and mouse accessory macro
        /// entries pass the same key through the second-level helper.
        /// </summary>
        public IMenuItem MacrosMenuItem
        {
            get
            {
                return this.CreateMenuItem("Macros", Resources.Text_Macros, "MacrosControl");
            }
        }

        /// <summary>
        /// McCree's lighting, macro and settings entries open the V2 accessory mouse views rather
        /// than McCree-named ones. Only Power has its own McCreePowerControl.
        /// </summary>
        public IMenuItem McCreeLightingMenuItem
        {
            get
            {
                return this.CreateSecondLevelMenuItem("LightingTab", Resources.Text_Lighting, "AccessoryMouseLightingV2Control");
            }
        }

        public IMenuItem McCreeMacroMenuItem
        {
            get
            {
                // The key is "Button assignments" with a lowercase "a", while Daffy2 and Drake2
                // pass "Button Assignments". Code that matches keys exactly sees these as
                // different.
                return this.CreateSecondLevelMenuItem("Button assignments", Resources.Text_ButtonAssignments, "AccessoryMouseMacroV2Control");
            }
        }

        public IMenuItem McCreePowerMenuItem
        {
            get
            {
                return this.CreateSecondLevelMenuItem("Power", Resources.Text_Power, "McCreePowerControl");
            }
        }

        public IMenuItem McCreeSettingMenuItem
        {
            get
            {
                return this.CreateSecondLevelMenuItem("Settings", Resources.Text_Settings, "AccessoryMouseSettingV2Control");
            }
        }

        public IMenuItem MewLightingMenuItem
        {
            get
            {
                return CreateSecondLevelMenuItem("LightingTab", Resources.Text_Lighting, "MewLightingControl");
            }
        }

        /// <summary>
        /// Mew is the only group here that combines a keyed "LightingTab" entry with the keyless
        /// overlay, picture and settings entries.
        /// </summary>
        public IMenuItem MewOverlayMenuItem
        {
            get
            {
                return CreateSecondLevelMenuItem(Resources.Text_Overlay, "MewOverlayControl");
            }
        }

        public IMenuItem MewPictureMenuItem
        {
            get
            {
                return CreateSecondLevelMenuItem(Resources.Text_Picture_Mode, "MewPictureControl");
            }
        }

        public IMenuItem MewSettingsMenuItem
        {
            get
            {
                return CreateSecondLevelMenuItem(Resources.Text_Settings, "MewSettingControl");
            }
        }

        public IMenuItem RaidenOverlayMenuItem
        {
            get
            {
                return CreateSecondLevelMenuItem(Resources.Text_Overlay, "RaidenOverlayControl");
            }
        }

        public IMenuItem RaidenPictureMenuItem
        {
            get
            {
                return CreateSecondLevelMenuItem(Resources.Text_Picture_Mode, "RaidenPictureControl");
            }
        }

        public IMenuItem RaidenSettingsMenuItem
        {
            get
            {
                return this.CreateSecondLevelMenuItem(Resources.Text_Settings, "RaidenSettingControl");
            }
        }

        /// <summary>
        /// The Spyro group has the same three entries as Raiden and PaRappa: Overlay, Picture Mode
        /// and Settings captions, each mapped to a view prefixed with the device name.
        /// </summary>
        public IMenuItem SpyroOverlayMenuItem
        {
            get
            {
                return CreateSecondLevelMenuItem(Resources.Text_Overlay, "SpyroOverlayControl");
            }
        }

        public IMenuItem SpyroPictureMenuItem
        {
            get
            {
                return CreateSecondLevelMenuItem(Resources.Text_Picture_Mode, "SpyroPictureControl");
            }
        }

        public IMenuItem SpyroSettingsMenuItem
        {
            get
            {
                return this.CreateSecondLevelMenuItem(Resources.Text_Settings, "SpyroSettingControl");
            }
        }

        /// <summary>
        /// PaRappa follows the same keyless two-argument pattern. Adding another device of this
        /// kind means one property per caption, with the view name being the only value that
        /// changes.
        /// </summary>
        public IMenuItem PaRappaOverlayMenuItem
        {
            get
            {
                return CreateSecondLevelMenuItem(Resources.Text_Overlay, "PaRappaOverlayControl");
            }
        }

        public IMenuItem PaRappaPictureMenuItem
        {
            get
            {
                return CreateSecondLevelMenuItem(Resources.Text_Picture_Mode, "PaRappaPictureControl");
            }
        }

        public IMenuItem PaRappaSettingsMenuItem
        {
            get
            {
                return this.CreateSecondLevelMenuItem(Resources.Text_Settings, "PaRappaSettingControl");
            }
        }
    }
}
