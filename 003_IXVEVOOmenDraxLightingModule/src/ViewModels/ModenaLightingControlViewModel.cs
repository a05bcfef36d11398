/*
 * Backs the per-key lighting page, which has a light studio data context. Through IActiveAware it
 * listens for profile changes only while the view is active. On a profile change, if the context
 * is not a light studio item, it re-runs OnNavigatedTo(null) on the UI dispatcher. That call
 * publishes ModuleNavigateTo so subscribed view models reload. The context's callback publishes
 * the same event. Only the two-argument constructor attaches the active handler and creates the
 * context; the one-argument constructor leaves both unset.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using IXVEVO.Omen.Core.Analytics;
using IXVEVO.Omen.Core.Common.Events;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.Core.UI.Common.ViewModels;
using IXVEVO.Omen.DraxLightingModule.Enums;
using IXVEVO.Omen.DraxLightingModule.Events;
using IXVEVO.Omen.Features.Services.Profiles.Common.ProfileService;
using Prism;
using Prism.Events;
using Prism.Regions;

namespace IXVEVO.Omen.DraxLightingModule.ViewModels
{
	public class ModenaLightingControlViewModel : DraxLightingControlViewModel, IActiveAware
	{
		private OmenLightStudioDataContext _lightStudioDataContext;

		private bool _isActive;

		public OmenLightStudioDataContext LightStudioDataContext
		{
			get
			{
				return _lightStudioDataContext;
			}
			set
			{
				SetProperty(ref _lightStudioDataContext, value, "LightStudioDataContext");
			}
		}

		public event EventHandler IsActiveChanged;

		public bool IsActive
		{
			get
			{
				return _isActive;
			}
			set
			{
				// Setting the same value again raises nothing, so profile subscriptions are not
				// added or removed twice.
				if (_isActive != value)
				{
					_isActive = value;
					this.IsActiveChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		public ModenaLightingControlViewModel(IAnalyticsService analyticsService)
			: base(analyticsService)
		{
		}

		public ModenaLightingControlViewModel(IAnalyticsService analyticsService, IRegionManager regionManager)
			: base(analyticsService, regionManager)
		{
			// The handler is attached before anything can set IsActive, so the first activation is
			// seen.
			IsActiveChanged += OnActiveChanged;
			LightStudioDataContext = new OmenLightStudioDataContext("ModenaPerKeyRGB", BasicLightingCallback);
		}

		private void BasicLightingCallback()
		{
			// The publish is queued on the WPF dispatcher, so it runs on the UI thread after this
			// callback returns.
			Application.Current.Dispatcher.BeginInvoke((Action)delegate
			{
				OmenPubSubEventBase<DraxLightingEvents<DraxSwitchViews>, DraxSwitchViews>.Instance.Publish(DraxSwitchViews.ModuleNavigateTo);
			});
		}

		public override void OnNavigatedTo(NavigationContext navigationContext)
		{
			// A null context marks an internal refresh, such as one from OnProfileChanged. That
			// refresh publishes ModuleNavigateTo instead of taking the base navigation path.
			if (navigationContext == null)
			{
				OmenPubSubEventBase<DraxLightingEvents<DraxSwitchViews>, DraxSwitchViews>.Instance.Publish(DraxSwitchViews.ModuleNavigateTo);
			}
			else
			{
				base.OnNavigatedTo(navigationContext);
			}
			// The visibility update runs on both paths.
			LightStudioDataContext.UpdateVisibility();
		}

		private void OnProfileChanged()
		{
			if (!LightStudioDataContext.IsLightStudioItem)
			{
				Application.Current.Dispatcher.BeginInvoke((Action)delegate
				{
					OnNavigatedTo(null);
				});
			}
		}

		private void OnActiveChanged(object sender, EventArgs e)
		{
			if (IsActive)
			{
				ProfileManager.Instance.SubscribeProfileChanged(OnProfileChanged);
			}
			else
			{
				ProfileManager.Instance.UnsubscribeProfileChanged(OnProfileChanged);
			}
		}

		public override ObservableCollection<IMenuItem> GetTopNavMenuCollection()
		{
			return null;
		}
	}
}
