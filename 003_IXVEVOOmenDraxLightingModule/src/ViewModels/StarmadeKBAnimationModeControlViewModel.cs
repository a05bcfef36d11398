/*
 * Reloads the effect data from the lighting model into the view on every ModuleNavigateTo. During
 * the reload the _notSetLightingToHW flag is raised, and it is lowered afterwards. Other switch
 * events go to the base handler.
 */
using IXVEVO.Omen.Core.Analytics;
using IXVEVO.Omen.DraxLightingModule.Enums;
using IXVEVO.Omen.DraxLightingModule.Models;
using Prism.Regions;

namespace IXVEVO.Omen.DraxLightingModule.ViewModels
{
	public class StarmadeKBAnimationModeControlViewModel : KBAnimationModeControlViewModel
	{
		public StarmadeKBAnimationModeControlViewModel(IAnalyticsService analyticsService, IKBLightingDraxModel lightingModel, IRegionManager regionManager)
			: base(analyticsService, lightingModel, regionManager)
		{
		}

		public StarmadeKBAnimationModeControlViewModel(IAnalyticsService analyticsService)
			: base(analyticsService)
		{
		}

		protected override void OnLightingModuleNavigateChange(DraxSwitchViews switchViews)
		{
			if (switchViews == DraxSwitchViews.ModuleNavigateTo)
			{
				// The flag is true only around the RefreshLastSetting call, so code that reads it
				// sees it set just during this reload.
				_notSetLightingToHW = true;
				RefreshLastSetting(_lightingModel.InitializeEffect());
				_notSetLightingToHW = false;
			}
			else
			{
				base.OnLightingModuleNavigateChange(switchViews);
			}
		}
	}
}
