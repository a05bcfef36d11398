/*
 * Off-mode keyboard view model for Ralph/Cybug that reuses the Starmade off-mode behavior with the
 * given lighting model.
 */
using IXVEVO.Omen.DraxLightingModule.Models;
using IXVEVO.Omen.Features.Services.Profiles.Common;

namespace IXVEVO.Omen.DraxLightingModule.ViewModels
{
    public class RalphCybugKBOffModeControlViewModel : StarmadeKBOffModeControlViewModel
    {
        public RalphCybugKBOffModeControlViewModel(IKBLightingDraxModel lightingModel) : base(lightingModel)
        {
        }
    }
}
