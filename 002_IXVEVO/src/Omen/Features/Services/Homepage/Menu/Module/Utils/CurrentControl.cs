/*
 * Maps feature services and control names to the control names and analytics strings used by the
 * homepage menu, and searches a three-level menu for an item whose MenuData equals a module name.
 * GetName picks the gallery control variant from feature toggles, choosing the US or worldwide
 * user-upload flag by country code. The match search checks TopLevelMenuItem, then
 * SecondLevelMenuCollection, then ThirdLevelMenuCollection, and stops at the first match. It runs
 * the callback once for that item and logs, rather than rethrows, any exception from it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Models;
using IXVEVO.Omen.Core.Model.Device.Models;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.Core.Utilities;
using IXVEVO.Omen.Core.Utilities.Enums;
using IXVEVO.Omen.Core.Common.Utilities;

namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Utils;

internal class CurrentControl
{
	/// <summary>
	/// Every performance control variant collapses into one of two analytics names, and an unknown
	/// control name yields an empty string.
	/// </summary>
	public static string GetFeatureServiceAnalyticByControlName(string controlName)
	{
		switch (controlName)
		{
		case "ImageGalleryControl":
		case "ImageGalleryControlV2":
			return "/Gallery";
		case "PerformanceControl":
		case "PerformanceControlV2":
		case "PerformanceControlV2CustomFanCurve":
		case "PerformanceControlV2Unleashed":
		case "PerformanceControlDesktop":
		case "PerformanceControlDesktopCustomFanCurve":
		case "PerformanceControlDesktopCustomFanCurveNew":
			// For example, "PerformanceControlV2Unleashed" gives "PerformanceControl" on a
			// non-desktop device and "PerformanceControl_Desktop" on a desktop.
			if (!DeviceModel.IsDesktop)
			{
				return "PerformanceControl";
			}
			return "PerformanceControl_Desktop";
		default:
			return string.Empty;
		}
	}

	/// <summary>
	/// Each control is reachable from two enum values, a plain one and a service-style one, and
	/// unmapped values return an empty string.
	/// </summary>
	public static string GetName(FeatureServices featureService)
	{
		switch (featureService)
		{
		case FeatureServices.DummyControl1:
			return "DummyControl1";
		case FeatureServices.GameLauncher:
		case FeatureServices.AwarenessFeatureService:
			return "GameLauncherControl";
		case FeatureServices.Gallery:
		case FeatureServices.MyPageFeatureService:
		{
			FeatureToggle featureToggle = FeatureToggle.Instance;
			bool isUserUploadEnabled = true;
			// Waits synchronously for the async country lookup. The code is compared ignoring
			// case, so "US" and "us" both select the US-only upload toggle, and any other code
			// uses the worldwide toggle.
			if (string.Equals(featureToggle.GetCountryCodeAsync().GetAwaiter().GetResult(), "us", StringComparison.InvariantCultureIgnoreCase))
			{
				isUserUploadEnabled = FeatureToggle.Instance.ShouldEnableGalleryUserUploads();
			}
			else
			{
				isUserUploadEnabled = FeatureToggle.Instance.ShouldEnableGalleryWorldWideUserUploads();
			}
			// With uploads disabled the original gallery control is used, and with them enabled
			// the V2 control is used.
			if (!isUserUploadEnabled)
			{
				return "ImageGalleryControl";
			}
			return "ImageGalleryControlV2";
		}
		case FeatureServices.LightSync:
		case FeatureServices.LightingFeatureService:
			return "LightSyncControl";
		case FeatureServices.SystemOptimizer:
		case FeatureServices.BoosterFeatureService:
			return "OptimizerLauncherControl";
		case FeatureServices.WeGame:
		case FeatureServices.WeGameService:
			return "WeGameView";
		case FeatureServices.Deals:
		case FeatureServices.DealsService:
			return "DealsView";
		case FeatureServices.GameStore:
		case FeatureServices.GameStoreService:
			return "GameStoreControl";
		case FeatureServices.VirtualCamera:
		case FeatureServices.BroadcastFeatureService:
			return "VirtualCameraControl";
		case FeatureServices.MarketPlace:
		case FeatureServices.MarketPlaceService:
			return "MarketPlaceView";
		default:
			return string.Empty;
		}
	}

	/// <summary>
	/// A blank module name or a null menu item returns false without invoking the callback.
	/// </summary>
	public static bool ActionIfCurrentModuleMatchesMultilevelMenuItem(string moduleNameToMatch, MultilevelMenuItem accMenuItem, Action onIfMatch)
	{
		if (!string.IsNullOrWhiteSpace(moduleNameToMatch) && accMenuItem != null)
		{
			// Because || short-circuits, later levels are not searched once an earlier one
			// matches, so the callback runs at most once per call.
			if (ActionIfCurrentModuleMatchesMultilevelMenuItemHelper(moduleNameToMatch, accMenuItem.TopLevelMenuItem, onIfMatch) || ActionIfCurrentModuleMatchesMultilevelMenuItemHelper(moduleNameToMatch, accMenuItem.SecondLevelMenuCollection, onIfMatch) || ActionIfCurrentModuleMatchesMultilevelMenuItemHelper(moduleNameToMatch, accMenuItem.ThirdLevelMenuCollection, onIfMatch))
			{
				return true;
			}
		}
		return false;
	}

	private static bool ActionIfCurrentModuleMatchesMultilevelMenuItemHelper(string moduleNameToMatch, ObservableCollection<IMenuItem> accMenuItems, Action onIfMatch)
	{
		if (!string.IsNullOrWhiteSpace(moduleNameToMatch) && accMenuItems != null)
		{
			// The explicit enumerator disposed in finally behaves like foreach and releases the
			// enumerator even when the loop returns early on a match.
			IEnumerator<IMenuItem> enumerator = accMenuItems.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					IMenuItem accMenuItem = enumerator.Current;
					if (ActionIfCurrentModuleMatchesMultilevelMenuItemHelper(moduleNameToMatch, accMenuItem, onIfMatch))
					{
						return true;
					}
				}
			}
			finally
			{
				if (enumerator != null)
				{
					enumerator.Dispose();
				}
			}
		}
		return false;
	}

	private static bool ActionIfCurrentModuleMatchesMultilevelMenuItemHelper(string moduleNameToMatch, IMenuItem accMenuItem, Action onIfMatch)
	{
		// The comparison is exact and case-sensitive against the item's MenuData.
		if (!string.IsNullOrWhiteSpace(moduleNameToMatch) && accMenuItem != null && moduleNameToMatch == accMenuItem.MenuData)
		{
			try
			{
				onIfMatch();
			}
			catch (Exception)
			{
				// The callback's exception details are not logged. The item still counts as a
				// match, so the search stops even when the callback fails.
				OMENEventSource.Log.Error("Error in ActionIfCurrentModuleMatchesMultilevelMenuItemHelper for " + moduleNameToMatch.ToString());
			}
			return true;
		}
		return false;
	}
}
