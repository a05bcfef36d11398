/*
 * Reloads the keyboard animation effect on a module-navigate-to event. It refreshes the view's
 * settings only in static mode or on the first navigation. Other switch events go to the base
 * handler.
 */
using IXVEVO.Omen.Core.Analytics;
using IXVEVO.Omen.Core.Model.Device.Models;
using IXVEVO.Omen.DraxLightingModule.Enums;
using IXVEVO.Omen.DraxLightingModule.Models;
using Prism.Regions;

namespace IXVEVO.Omen.DraxLightingModule.ViewModels
{
	public class ModenaKBAnimationModeControlViewModel : KBAnimationModeControlViewModel
	{
		/// <summary>
		/// Starts true and is cleared after the first refresh, so later navigations refresh only in
		/// static mode.
		/// </summary>
		private bool isfirstNavigate = true;

		public ModenaKBAnimationModeControlViewModel(IAnalyticsService analyticsService, IKBLightingDraxModel lightingModel, IRegionManager regionManager)
			: base(analyticsService, lightingModel, regionManager)
		{
		}

		protected override void OnLightingModuleNavigateChange(DraxSwitchViews switchViews)
		{
			if (switchViews == DraxSwitchViews.ModuleNavigateTo)
			{
				KBAnimationModeData kBAnimationModeData = _lightingModel.InitializeEffect();
				// InitializeEffect runs on every navigate-to, even when its result is then
				// discarded.
				if (_lightingModel.KeyboardMode == KeyboardMode.Static || isfirstNavigate)
				{
					RefreshLastSetting(kBAnimationModeData);
					isfirstNavigate = false;
				}
			}
			else
			{
				base.OnLightingModuleNavigateChange(switchViews);
			}
		}
	}
}
