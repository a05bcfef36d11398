/*
 * Backs the Starmade per-key lighting page. Its light studio context is built on a thread-pool
 * task, so members must allow the context to be null. Profile changes are listened to only while
 * the view is active. A change triggers OnNavigatedTo(null) on the UI dispatcher when the context
 * is neither a light studio item nor under Windows lighting control. The page offers one keyboard
 * top-nav entry. Subclasses can supply another context by overriding InitializeOlsDataContext.
 */
using System;
using System.Runtime.CompilerServices;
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
	public class StarmadeLightingControlViewModel : DraxLightingControlViewModel, IActiveAware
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

		public StarmadeLightingControlViewModel(IAnalyticsService analyticsService, IRegionManager regionManager)
			: base(analyticsService, regionManager)
		{
			// Attached before the region can activate the view, so the first activation is not missed.
			IsActiveChanged += OnActiveChanged;
			// Context creation runs on a thread-pool task, so the constructor returns before
			// LightStudioDataContext exists. Members must cope with it being null for a while.
			System.Threading.Tasks.Task.Run(delegate
			{
				InitializeOlsDataContext();
			});
		}

		/// <summary>
		/// Runs on the thread-pool task started in the constructor, so the LightStudioDataContext
		/// change notification is raised off the UI thread.
		/// </summary>
		protected virtual void InitializeOlsDataContext()
		{
			LightStudioDataContext = new OmenLightStudioDataContext("StarmadePerKeyRGB", BasicLightingCallback);
		}

		/// <summary>
		/// It is protected so that contexts built by subclass overrides can pass the same callback.
		/// The publish is queued to the UI thread.
		/// </summary>
		protected void BasicLightingCallback()
		{
			Application.Current.Dispatcher.BeginInvoke((Action)delegate
			{
				OmenPubSubEventBase<DraxLightingEvents<DraxSwitchViews>, DraxSwitchViews>.Instance.Publish(DraxSwitchViews.ModuleNavigateTo);
			});
		}

		public override void OnNavigatedTo(NavigationContext navigationContext)
		{
			// A null context comes from OnProfileChanged and publishes ModuleNavigateTo instead of
			// taking base navigation.
			if (navigationContext == null)
			{
				OmenPubSubEventBase<DraxLightingEvents<DraxSwitchViews>, DraxSwitchViews>.Instance.Publish(DraxSwitchViews.ModuleNavigateTo);
			}
			else
			{
				base.OnNavigatedTo(navigationContext);
			}
			// The null-conditional call skips the update if the background task has not yet
			// assigned the context.
			LightStudioDataContext?.UpdateVisibility();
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
				// Raising the event only on a real change keeps subscribe and unsubscribe calls
				// paired.
				if (_isActive != value)
				{
					_isActive = value;
					this.IsActiveChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		private void OnActiveChanged(object sender, EventArgs e)
		{
			// The subscription lives only while the view is active, and deactivation removes it.
			if (IsActive)
			{
				ProfileManager.Instance.SubscribeProfileChanged(OnProfileChanged);
			}
			else
			{
				ProfileManager.Instance.UnsubscribeProfileChanged(OnProfileChanged);
			}
		}

		private void OnProfileChanged()
		{
			// A refresh happens only when neither light studio nor Windows lighting control owns
			// the lighting.
			if (!LightStudioDataContext.IsLightStudioItem && !LightStudioDataContext.IsWindowsLightingControlEnabled)
			{
				Application.Current.Dispatcher.BeginInvoke((Action)delegate
				{
					// Passing null takes the publish branch of OnNavigatedTo.
					OnNavigatedTo(null);
				});
			}
		}

		public override System.Collections.ObjectModel.ObservableCollection<IMenuItem> GetTopNavMenuCollection()
		{
			// Each call builds a new collection with a single keyboard entry. That entry starts
			// checked because it is the only member of the StarmadeLighting group.
			System.Collections.ObjectModel.ObservableCollection<IMenuItem> val = new System.Collections.ObjectModel.ObservableCollection<IMenuItem>();
			val.Add(new MenuItem
			{
				MenuName = IXVEVO.Omen.Core.UI.Common.Properties.Resources.Text_KEYBOARD,
				MenuCommand = base.TopNavMenuClickCommand,
				MenuChecked = true,
				MenuGroupName = "StarmadeLighting",
				MenuData = "KBLightingControl",
				MenuStyle = Application.Current.Resources["TopNavMenuButtonStyle"] as Style
			});
			return val;
		}
	}
}
