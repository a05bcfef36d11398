/*
 * Off-mode keyboard view model for Modena that passes its lighting model to the shared base and
 * adds no behavior.
 */
using IXVEVO.Omen.DraxLightingModule.Models;
using IXVEVO.Omen.Features.Services.Profiles.Common;

namespace IXVEVO.Omen.DraxLightingModule.ViewModels
{
    public class ModenaKBOffModeControlViewModel : KBOffModeControlViewModel
    {
        public ModenaKBOffModeControlViewModel(IKBLightingDraxModel lightingModel) : base(lightingModel)
        {
        }
    }
}
