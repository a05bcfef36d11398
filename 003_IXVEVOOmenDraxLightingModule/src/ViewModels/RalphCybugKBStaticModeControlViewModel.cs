/*
 * Picks the keyboard background image style for the static lighting view. The VocoLightingControl
 * device type gets its own style from the shared resource dictionary, and other devices get the
 * base style.
 */
using IXVEVO.Omen.Core.Analytics;
using IXVEVO.Omen.Core.Model.Device.Models;
using IXVEVO.Omen.DraxLightingModule.Models;
using System.Windows;

namespace IXVEVO.Omen.DraxLightingModule.ViewModels
{
	public class RalphCybugKBStaticModeControlViewModel : StarmadeKBStaticModeControlViewModel
	{
		public RalphCybugKBStaticModeControlViewModel(IAnalyticsService analyticsService, IKBLightingDraxModel lightingModel)
			: base(analyticsService, lightingModel)
		{
		}

		protected override Style GetKbBackgroundImageStyle()
		{
			if (DeviceModel.ThisDevice == DeviceEnums.DeviceType.VocoLightingControl)
			{
				string key = "VocoStaticKbBgImageStyle";
				// The as cast gives null if the stored resource is not a Style.
				return KbLightingConst.ResourceDictionary[key] as Style;
			}
			return base.GetKbBackgroundImageStyle();
		}
	}
}
