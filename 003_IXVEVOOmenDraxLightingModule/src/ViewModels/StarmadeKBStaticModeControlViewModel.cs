/*
 * Static-mode keyboard view model for Starmade. On entering the module it reloads static data with
 * _notSetLightingToHW raised, and it supplies a Starmade background image style.
 */
using System.Windows;
using Size = System.Windows.Size;

using IXVEVO.Omen.Core.Analytics;
using IXVEVO.Omen.Core.UI.Common.ViewModels;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.Core.Model.Device.Models;
using IXVEVO.Omen.Features.Services.Profiles.Common;


using IXVEVO.Omen.DraxLightingModule.Enums;
using IXVEVO.Omen.DraxLightingModule.Models;
using IXVEVO.Omen.DraxLightingModule.Properties;

namespace IXVEVO.Omen.DraxLightingModule.ViewModels
{
    public class StarmadeKBStaticModeControlViewModel : KBStaticModeControlViewModel
    {
        public StarmadeKBStaticModeControlViewModel(IAnalyticsService analyticsService, IKBLightingDraxModel lightingModel)
            : base(analyticsService, lightingModel)
        {
        }

        protected override void OnLightingModuleNavigateChange(DraxSwitchViews switchViews)
        {
            if (switchViews == DraxSwitchViews.ModuleNavigateTo)
            {
                // The flag is set only for the duration of InitializeStaticData. Base-class code
                // reading _notSetLightingToHW sees it true while data loads on entry and false
                // again afterwards, unlike the Modena variant, which leaves it untouched.
                _notSetLightingToHW = true;
                _lightingModel.InitializeStaticData();
                _notSetLightingToHW = false;
                return;
            }

            base.OnLightingModuleNavigateChange(switchViews);
        }

        /// <summary>
        /// The `as` cast yields null when the key is missing or the resource is not a Style.
        /// </summary>
        protected override Style GetKbBackgroundImageStyle()
        {
            var key = $"StarmadeStaticKbBgImageStyle";
            return KbLightingConst.ResourceDictionary[key] as Style;
        }

    }
}
