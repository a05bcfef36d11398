/*
 * Keyboard lighting view model for Ralph/Cybug that inherits the Starmade navigation handling
 * unchanged and only forwards its constructor arguments.
 */
using IXVEVO.Omen.DraxLightingModule.Enums;
using IXVEVO.Omen.DraxLightingModule.Models;
using IXVEVO.Omen.Core.Model.Device.Models;
using Prism.Regions;
using IXVEVO.Omen.Features.Services.Profiles.Common;
using Newtonsoft.Json.Linq;

namespace IXVEVO.Omen.DraxLightingModule.ViewModels
{
    public class RalphCybugKBLightingControlViewModel : StarmadeKBLightingControlViewModel
    {
        public RalphCybugKBLightingControlViewModel(IKBLightingDraxModel lightingModel, IRegionManager regionManager) : base(lightingModel, regionManager)
        {
        }

        /// <summary>
        /// Parameterless constructor that chains to the Starmade parameterless constructor, so no
        /// model or region manager is supplied.
        /// </summary>
        public RalphCybugKBLightingControlViewModel()
        {

        }
    }
}
