/*
 * Keyboard lighting view model for Starmade keyboards, and the base of the Ralph/Cybug variant.
 * Entering or leaving the Drax lighting module reapplies the model's current keyboard mode by
 * passing its enum name to KBModeMenuClick.
 */
using IXVEVO.Omen.DraxLightingModule.Enums;
using IXVEVO.Omen.DraxLightingModule.Models;
using IXVEVO.Omen.Core.Model.Device.Models;
using Prism.Regions;
using IXVEVO.Omen.Features.Services.Profiles.Common;
using Newtonsoft.Json.Linq;

namespace IXVEVO.Omen.DraxLightingModule.ViewModels
{
    public class StarmadeKBLightingControlViewModel : KBLightingControlViewModel
    {
        public StarmadeKBLightingControlViewModel(IKBLightingDraxModel lightingModel, IRegionManager regionManager) : base(lightingModel, regionManager)
        {
        }

        /// <summary>
        /// Parameterless constructor that leaves the lighting model and region manager unset.
        /// </summary>
        public StarmadeKBLightingControlViewModel()
        {
               
        }

        /// <summary>
        /// Both navigation directions trigger the same mode refresh. Other DraxSwitchViews values
        /// do nothing.
        /// </summary>
        protected override void OnDraxLightingModuleNavigateChange(DraxSwitchViews switchViews)
        {
            var kbMode = _lightingModel.KeyboardMode.ToString();

            switch (switchViews)
            {
                case DraxSwitchViews.ModuleNavigateTo:
                    KBModeMenuClick(kbMode);
                    break;
                case DraxSwitchViews.ModuleNavigateFrom:
                    KBModeMenuClick(kbMode);
                    break;
                default:
                    break;
            }
        }
    }
}
