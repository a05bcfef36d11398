/*
 * Lighting control view model for several per-key RGB devices that shares the Starmade lighting
 * control behavior. Its only override picks a device name string from the current device type and
 * builds the light studio data context with it. That context is created with the inherited
 * BasicLightingCallback, so the base class's callback handling applies to every listed device.
 */
using IXVEVO.Omen.Core.Analytics;
using IXVEVO.Omen.DraxLightingModule.Models;
using Prism.Commands;
using IXVEVO.Omen.Core.Model.Device.Models;
using IXVEVO.Omen.Core.Model.DataStructure;
using IXVEVO.Omen.Core.UI.Common.ViewModels;
using Prism.Regions;
using Prism.Ioc;
using Newtonsoft.Json.Linq;
using IXVEVO.Omen.Features.Services.Profiles.Common;

namespace IXVEVO.Omen.DraxLightingModule.ViewModels
{
    public class RalphCybugLightingControlViewModel : StarmadeLightingControlViewModel
    {
        public RalphCybugLightingControlViewModel(IAnalyticsService analyticsService, IRegionManager regionManager)
            : base(analyticsService, regionManager)
        {
        }

        protected override void InitializeOlsDataContext()
        {
            // Device types not listed in the switch keep this default, so they load the Ralph
            // configuration.
            string deviceName = "RalphPerKeyRGB";
            switch (DeviceModel.ThisDevice)
            {
                case DeviceEnums.DeviceType.CybugPerKeyRGB:
                    deviceName = "CybugPerKeyRGB";
                    break;
                case DeviceEnums.DeviceType.RalphPerKeyRGB:
                    deviceName = "RalphPerKeyRGB";
                    break;
                case DeviceEnums.DeviceType.HendricksPerKeyRGB:
                    deviceName = "HendricksPerKeyRGB";
                    break;
                // The Brunobear type maps to a name with the PerKeyRGB suffix, unlike its enum
                // member name.
                case DeviceEnums.DeviceType.Brunobear:
                    deviceName = "BrunobearPerKeyRGB";
                    break;
                case DeviceEnums.DeviceType.QuakerLightingControl:
                    deviceName = "QuakerPerKeyRGB";
                    break;
                case DeviceEnums.DeviceType.VocoLightingControl:
                    deviceName = "VocoPerKeyRGB";
                    break;
            }

            // A new context is created on every call, replacing any previous
            // LightStudioDataContext.
            LightStudioDataContext = string.IsNullOrEmpty(deviceName) ?
                                     null :
                                     new OmenLightStudioDataContext(deviceName, BasicLightingCallback);
        }
    }
}
