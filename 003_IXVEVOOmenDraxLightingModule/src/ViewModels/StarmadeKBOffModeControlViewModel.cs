/*
 * Off-mode keyboard view model for Starmade, also inherited by Ralph/Cybug, that adds nothing to
 * the base.
 */
using IXVEVO.Omen.DraxLightingModule.Models;
using IXVEVO.Omen.Features.Services.Profiles.Common;

namespace IXVEVO.Omen.DraxLightingModule.ViewModels
{
    public class StarmadeKBOffModeControlViewModel : KBOffModeControlViewModel
    {
        public StarmadeKBOffModeControlViewModel(IKBLightingDraxModel lightingModel) : base(lightingModel)
        {
        }
    }
}
