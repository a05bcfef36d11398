/*
 * Extends the inherited behavior for the VocoLightingControl device type. It adds three extra
 * effects to the animation effect dropdown. It also replaces every effect description with the
 * same key-forward/backward text, one per dropdown entry. Other device types get the base results
 * unchanged.
 */
using IXVEVO.Omen.Core.Analytics;
using IXVEVO.Omen.Core.Model.Device.Models;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.DraxLightingModule.Models;
using IXVEVO.Omen.DraxLightingModule.Properties;
using Prism.Regions;
using System.Collections.Generic;

namespace IXVEVO.Omen.DraxLightingModule.ViewModels
{
	public class RalphCybugKBAnimationModeControlViewModel : StarmadeKBAnimationModeControlViewModel
	{
		public RalphCybugKBAnimationModeControlViewModel(IAnalyticsService analyticsService, IKBLightingDraxModel lightingModel, IRegionManager regionManager)
			: base(analyticsService, lightingModel, regionManager)
		{
		}

		public RalphCybugKBAnimationModeControlViewModel(IAnalyticsService analyticsService)
			: base(analyticsService)
		{
		}

		protected override IMenuItem GetEffectComboBox()
		{
			// The base result is expected to be a ComboBoxMenuItem, since the as cast gives null
			// for any other type.
			ComboBoxMenuItem obj = base.GetEffectComboBox() as ComboBoxMenuItem;
			if (DeviceModel.ThisDevice == DeviceEnums.DeviceType.VocoLightingControl)
			{
				// New entries are appended after the base ones, so their positions follow the
				// inherited effects.
				obj.MenuItemsSource.Add(new MenuItem
				{
					MenuName = Resources.Text_Confetti,
					MenuAutomationId = "LightingAnimationEffectDropdownlistConfetti"
				});
				obj.MenuItemsSource.Add(new MenuItem
				{
					MenuName = Resources.Text_Sun,
					MenuAutomationId = "LightingAnimationEffectDropdownlistSun"
				});
				obj.MenuItemsSource.Add(new MenuItem
				{
					MenuName = Resources.Text_Swipe,
					MenuAutomationId = "LightingAnimationEffectDropdownlistSwipe"
				});
			}
			return obj;
		}

		protected override List<string> GetEffectDescriptionList()
		{
			List<string> effectDescriptionList = base.GetEffectDescriptionList();
			if (DeviceModel.ThisDevice == DeviceEnums.DeviceType.VocoLightingControl)
			{
				// The base descriptions are dropped, and one identical text is added per entry in
				// base.EffectComboBox. For example, eight dropdown entries give eight copies. The
				// counts match the extended list only if EffectComboBox already holds it.
				effectDescriptionList.Clear();
				for (int i = 0; i < (base.EffectComboBox as ComboBoxMenuItem).MenuItemsSource.Count; i++)
				{
					effectDescriptionList.Add(Resources.Text_KeyForwardBackward);
				}
			}
			return effectDescriptionList;
		}
	}
}
