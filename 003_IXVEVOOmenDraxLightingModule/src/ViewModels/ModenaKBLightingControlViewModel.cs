/*
 * Refreshes the keyboard lighting view when the Drax lighting module is entered or left. It reads
 * the model's current keyboard mode and passes its name to the inherited KBModeMenuClick handler.
 */
using IXVEVO.Omen.DraxLightingModule.Enums;
using IXVEVO.Omen.DraxLightingModule.Models;
using IXVEVO.Omen.Core.Model.Device.Models;
using Prism.Regions;
using IXVEVO.Omen.Features.Services.Profiles.Common;
using Newtonsoft.Json.Linq;

namespace IXVEVO.Omen.DraxLightingModule.ViewModels
{
    public class ModenaKBLightingControlViewModel : KBLightingControlViewModel
    {
        public ModenaKBLightingControlViewModel(IKBLightingDraxModel lightingModel, IRegionManager regionManager) : base(lightingModel, regionManager)
        {
        }

        /// <summary>
        /// Entering and leaving do the same thing: both reapply the current mode by its enum name.
        /// Any other DraxSwitchViews value is ignored.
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
