/*
 * Drives the Dojo lighting page. It reuses the Drax base navigation but returns no top nav
 * collection, which hides the shell's third menu, and instead exposes its own four-item menu:
 * Keyboard, Sync, Lightbar and a warning tooltip. Light-sync state arrives through
 * DojoLightingDataEvent<bool>. The first value only seeds the field, later values also tick the
 * Sync item, and clicking Sync publishes the inverse rather than flipping the field itself. While
 * the region marks the view active, a profile change re-runs OnNavigatedTo with a null context,
 * unless Light Studio or Windows lighting control owns the lights. Each navigation also checks
 * once whether the platform has a light bar and hides the in-module menu when it does not.
 */
#region

using IXVEVO.Omen.Core.Analytics;
using static IXVEVO.Omen.Core.Common.Events.Mediator;
using IXVEVO.Omen.Core.Common.Events;
using IXVEVO.Omen.Core.Common.Utilities;
using IXVEVO.Omen.Core.Common;
using IXVEVO.Omen.Core.UI.Common.Enums;
using IXVEVO.Omen.Core.UI.Common.Events;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.Core.UI.Common.ViewModels;
using IXVEVO.Omen.DraxLightingModule.Enums;
using IXVEVO.Omen.DraxLightingModule.Events;
using IXVEVO.Omen.DraxLightingModule.Models;
using Prism;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using IXVEVO.Omen.Features.Services.Profiles.Common.ProfileService;
#endregion

namespace IXVEVO.Omen.DraxLightingModule.ViewModels;

/// <summary>
/// View Model for Dojo Lighting
/// </summary>
public class DojoLightingControlViewModel : DraxLightingControlViewModel, IActiveAware
{
    // An event that is raised when IsActive changes
    public event EventHandler IsActiveChanged;

    // The underlying field for the IsActive property
    private bool _isActive;
    /// <summary>
    /// Mirrors the last sync value received through DojoLightingDataEvent&lt;bool&gt;. It seeds the
    /// Sync item's check mark when TopNavMenuCollection_InModule is first built, and it is the
    /// value OnLightSyncMenuClick inverts.
    /// </summary>
    private bool _lightingSync = true;
    /// <summary>
    /// Caches the platform answer; null means not yet asked, so the hardware query in
    /// ToggleLightBarUI runs only until a result is stored.
    /// </summary>
    private bool? _isLightBarSupport;

    /// <summary>
    /// Initializes a new instance of the <see cref="DojoLightingControlViewModel"/> class.
    /// </summary>
    /// <param name="analyticsService">IAnalyticsService</param>
    /// <param name="regionManager">IRegionManager</param>
    public DojoLightingControlViewModel(IAnalyticsService analyticsService, IRegionManager regionManager) : base(analyticsService, regionManager)
    {
        // Attached before the region can activate the view, so the first activation is not missed.
        IsActiveChanged += OnActiveChanged;
        // The data-context hook and the sync subscription run on a worker thread, so they may
        // finish after the constructor returns.
        Task.Run(() =>
        {
            InitializeOlsDataContext();
            // The first published sync value is taken as the initial state; OnLightSyncInitialize
            // then swaps itself for OnLightSyncMenuChange.
            DojoLightingDataEvent<bool>.Instance.Subscribe(OnLightSyncInitialize);
        });
    }

    /// <summary>
    /// Empty hook for derived classes to set up LightStudioDataContext; it runs on the
    /// constructor's worker thread before the sync subscription.
    /// </summary>
    protected virtual void InitializeOlsDataContext()
    {
    }

    /// <summary>
    /// Lets derived classes request module navigation; the publish is queued on the UI dispatcher
    /// so callers on other threads can use it.
    /// </summary>
    protected void BasicLightingCallback()
    {
        Application.Current.Dispatcher.BeginInvoke((System.Action)(() =>
        {
            DraxLightingEvents<DraxSwitchViews>.Instance.Publish(DraxSwitchViews.ModuleNavigateTo);
        }));

    }

    /// <summary>
    /// Do not touch
    /// </summary>
    /// <param name="navigationContext"></param>
    public override void OnNavigatedTo(NavigationContext navigationContext)
    {
        // A null context comes from OnProfileChanged and must be handled here, because the base
        // OnNavigatedTo reads the context's parameters.
        if (navigationContext == null)
        {
            DraxLightingEvents<DraxSwitchViews>.Instance.Publish(DraxSwitchViews.ModuleNavigateTo);
        }
        else if (navigationContext.Uri.ToString() == "DojoLightBarUI")
        {
            // TopNavMenu "Lightbar" clicked
            DojoLightingDataEvent<DraxSwitchViews>.Instance.Publish(DraxSwitchViews.ModuleNavigateTo);
        }
        else
        {
            // Any other URI takes the base path, which publishes ModuleNavigateTo only when
            // IsNavigationTarget tagged the entry as coming from outside the module.
            base.OnNavigatedTo(navigationContext);
        }

        // Runs after all three branches, so a profile change also re-checks light bar support and
        // refreshes Light Studio visibility.
        ToggleLightBarUI();
        LightStudioDataContext?.UpdateVisibility();
    }

    private void ToggleLightBarUI()
    {
        Task.Run(async () =>
        {
            // Only the first completed query reaches the hardware client; later navigations reuse
            // the cached answer.
            if (_isLightBarSupport == null)
            {
                var omenHsaClient = new OmenHsaClient();
                var support = await omenHsaClient.BiosLightBarWmiCmd_GetPlatformSupport();
                _isLightBarSupport = support;
            }

            // A false result hides every item in the in-module menu, not only Lightbar; a true
            // result changes nothing.
            if (_isLightBarSupport == false)
            {
                _topNavMenuCollection_InModule.ToList().ForEach(x =>
                {
                    x.MenuVisibility = false;
                });
            }
        });
    }

    // IsActive property with getter and setter that triggers the IsActiveChanged event when changed
    public bool IsActive
    {
        get => _isActive;
        set
        {
            // The event fires only on a real change, so setting the same value twice does not
            // subscribe OnProfileChanged twice.
            if (_isActive != value)
            {
                _isActive = value;
                IsActiveChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// This callback method is triggered when the value of IsActive property changes.
    /// It subscribes or unsubscribes to the profile change events based on the new value of IsActive
    /// </summary>
    /// <param name="sender">The object that raised the event</param>
    /// <param name="e">The event arguments</param>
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

    private void OnProfileChanged()
    {
        // When Light Studio or Windows lighting control is in charge, a profile switch is ignored;
        // with no data context the refresh always goes ahead.
        if (LightStudioDataContext != null)
        {
            if (LightStudioDataContext.IsLightStudioItem ||
                LightStudioDataContext.IsWindowsLightingControlEnabled)
                return;
        }

        // The refresh is queued on the dispatcher so it runs on the UI thread whatever thread
        // raised the profile event.
        Application.Current.Dispatcher.BeginInvoke((System.Action)(() =>
        {
            OnNavigatedTo(null);
        }));
    }


    /// <summary>
    /// Returning null leaves the base TopNavMenuCollection null, so the shell's third menu receives
    /// null and the base chassis preselection, which tests for null, never fires; Dojo uses
    /// TopNavMenuCollection_InModule instead.
    /// </summary>
    public override ObservableCollection<IMenuItem> GetTopNavMenuCollection() => null;

    #region Light Sync implementation

    protected OmenLightStudioDataContext _lightStudioDataContext;

    public OmenLightStudioDataContext LightStudioDataContext
    {
        get => _lightStudioDataContext;
        set => SetProperty(ref _lightStudioDataContext, value);
    }

    private DelegateCommand<string> _lightSyncMenuClickCommand;

    public DelegateCommand<string> LightSyncMenuClickCommand =>
        _lightSyncMenuClickCommand ?? (_lightSyncMenuClickCommand = new DelegateCommand<string>(OnLightSyncMenuClick));

    private ObservableCollection<IMenuItem> _topNavMenuCollection_InModule;

    /// <summary>
    /// Built lazily on first read, and the order matters because OnLightSyncMenuChange addresses
    /// the Sync item as index 1. Keyboard and Lightbar share the DojoLighting group and navigate
    /// via their MenuData. Sync uses its own command, and the tooltip item has no command.
    /// </summary>
    public ObservableCollection<IMenuItem> TopNavMenuCollection_InModule =>
        _topNavMenuCollection_InModule ??
        (_topNavMenuCollection_InModule = new ObservableCollection<IMenuItem>
        {
            new MenuItem
            {
                MenuName = Properties.Resources.Text_Keyboard,
                MenuCommand = TopNavMenuClickCommand,
                MenuImage = "/IXVEVO.Omen.DraxLightingModule;component/Assets/Dojo/keyboard.png",
                MenuImagePressed = "/IXVEVO.Omen.DraxLightingModule;component/Assets/Dojo/keyboard-dark.png",
                MenuChecked = true,
                MenuEnabled = true,
                MenuVisibility = true,
                MenuGroupName = "DojoLighting",
                MenuData = "DojoKBLightingControl",
                MenuStyle = Application.Current.Resources["DojoIconMenuStyle"] as Style
            },
            new MenuItem
            {
                MenuName = Properties.Resources.Text_Sync,
                MenuCommand = LightSyncMenuClickCommand,
                MenuImage = "/IXVEVO.Omen.DraxLightingModule;component/Assets/Dojo/Sync.png",
                MenuImagePressed = "/IXVEVO.Omen.DraxLightingModule;component/Assets/Dojo/Sync-dark.png",
                MenuEnabled = true,
                MenuVisibility = true,
                MenuGroupName = "Sync",
                MenuChecked = _lightingSync,
                MenuData = "Sync",
                MenuStyle = Application.Current.Resources["DojoIconMenuSyncStyle"] as Style
            },
            new MenuItem
            {
                MenuName = Properties.Resources.Text_LightBar,
                MenuCommand = TopNavMenuClickCommand,
                MenuImage = "/IXVEVO.Omen.DraxLightingModule;component/Assets/Dojo/lightbar.png",
                MenuImagePressed = "/IXVEVO.Omen.DraxLightingModule;component/Assets/Dojo/lightbar-dark.png",
                MenuEnabled = true,
                MenuVisibility = true,
                MenuGroupName = "DojoLighting",
                MenuData = "DojoLightBarUI",
                MenuStyle = Application.Current.Resources["DojoIconMenuStyle"] as Style
            },
            new MenuItem
            {
                MenuName = Properties.Resources.Text_LightSyncDesc,
                MenuImage = "/IXVEVO.Omen.DraxLightingModule;component/Assets/Dojo/tooltip-warning.png",
                MenuImagePressed = "/IXVEVO.Omen.DraxLightingModule;component/Assets/Dojo/tooltip-warning.png",
                MenuEnabled = true,
                MenuVisibility = true,
                MenuGroupName = "tooltip",
                MenuData = "DojoLightBarUI",
                MenuStyle = Application.Current.Resources["DojoIconMenuTransparentStyle"] as Style
            }
        });

    /// <summary>
    /// Example: the first publish of true sets _lightingSync to true without touching the menu;
    /// from then on OnLightSyncMenuChange handles every value.
    /// </summary>
    private void OnLightSyncInitialize(bool obj)
    {
        DojoLightingDataEvent<bool>.Instance.Unsubscribe(OnLightSyncInitialize);
        _lightingSync = obj;
        DojoLightingDataEvent<bool>.Instance.Subscribe(OnLightSyncMenuChange);
    }

    private void OnLightSyncMenuChange(bool obj)
    {
        _lightingSync = obj;
        // Reads the backing field directly, so the menu must already have been built by the
        // TopNavMenuCollection_InModule getter when a change arrives.
        _topNavMenuCollection_InModule[1].MenuChecked = _lightingSync;
    }

    private void OnLightSyncMenuClick(string obj)
    {
        // The click does not change _lightingSync itself; it publishes the inverse and the
        // subscribed OnLightSyncMenuChange applies it. Example: with sync true, a click publishes
        // false, which unchecks the Sync item.
        var lastLightingSync = _lightingSync;
        DojoLightingDataEvent<bool>.Instance.Publish(!lastLightingSync);
    }
    #endregion
}
