/*
 * Base view model for the Drax lighting module. It supplies the shell header and a two-tab top
 * menu (Keyboard, Exterior), takes part in Prism region navigation, and relays navigation,
 * window-close and window-state changes to other lighting views through DraxLightingEvents. Setup
 * runs on a worker thread, which also subscribes to shell appearance changes and first navigates
 * the main region to the keyboard view. IsNavigationTarget always reuses this instance and tags
 * the context with whether the user came from inside the module; OnNavigatedTo uses that tag to
 * decide whether to announce ModuleNavigateTo. When the shell shows as a panel, the Exterior tab
 * is selected automatically.
 */
#region

using System;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using IXVEVO.Omen.Core.Analytics;
using IXVEVO.Omen.Core.Common;
using IXVEVO.Omen.Core.Common.Events;
using static IXVEVO.Omen.Core.Common.Events.Mediator;
using IXVEVO.Omen.Core.Common.Structs;
using IXVEVO.Omen.Core.Common.Utilities;
using IXVEVO.Omen.Core.Model.Device.Models;
using IXVEVO.Omen.Core.UI.Common.Enums;
using IXVEVO.Omen.Core.UI.Common.Events;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.Core.UI.Common.ViewModels;
using IXVEVO.Omen.DraxLightingModule.Enums;
using IXVEVO.Omen.DraxLightingModule.Events;
using IXVEVO.Omen.DraxLightingModule.Models;
using IXVEVO.Omen.DraxLightingModule.Properties;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;

#endregion

namespace IXVEVO.Omen.DraxLightingModule.ViewModels;

public class DraxLightingControlViewModel : BindableBase, IViewModelBase, INavigationAware, IOmenWindowEventAware
{
    #region IViewModelBase Implementation

    private IMenuItem _moduleHeader;
    private ObservableCollection<IMenuItem> _topNavMenuCollection;
    private string _modeMenuLabel;
    private ObservableCollection<IMenuItem> _modeMenuCollection;

    public string BackgroundImage => "/IXVEVO.Omen.Core.UI.Common;component/Assets/omen-control-bgd-dark.png";

    public IMenuItem ModuleHeader
    {
        get => _moduleHeader;
        set => SetProperty(ref _moduleHeader, value);
    }

    public ObservableCollection<IMenuItem> TopNavMenuCollection
    {
        get => _topNavMenuCollection;
        set => SetProperty(ref _topNavMenuCollection, value);
    }

    public string ModeMenuLabel
    {
        get => _modeMenuLabel;
        set => SetProperty(ref _modeMenuLabel, value);
    }

    public ObservableCollection<IMenuItem> ModeMenuCollection
    {
        get => _modeMenuCollection;
        set => SetProperty(ref _modeMenuCollection, value);
    }

    public bool RegularViewVisibility
    {
        get => _regularViewVisibility;
        set => SetProperty(ref _regularViewVisibility, value);
    }
    private bool _regularViewVisibility = true;

    public Visibility V2RegularViewVisibility
    {
        get => _v2RegularViewVisibility;
        set => SetProperty(ref _v2RegularViewVisibility, value);
    }
    private Visibility _v2RegularViewVisibility = Visibility.Collapsed;

    #endregion

    private IDraxLightingControlModel _draxLightingControlModel;
    private IRegionManager _regionManager;
    protected IAnalyticsService _analyticsService;

    #region Helper methods

    /// <summary>
    /// False for Saint, BetaMonster and AlphaMonster devices and true for every other device type.
    /// </summary>
    public bool IsSupportLightStudio =>
        DeviceModel.ThisDevice switch
        {
            DeviceEnums.DeviceType.Saint => false,
            DeviceEnums.DeviceType.BetaMonster or DeviceEnums.DeviceType.AlphaMonster => false,
            _ => true
        };

    #endregion

    /// <summary>
    /// Leaves the model, services and menus unset; only the two-argument constructor performs
    /// setup.
    /// </summary>
    public DraxLightingControlViewModel(IAnalyticsService analyticsService)
    {

    }

    public DraxLightingControlViewModel(IAnalyticsService analyticsService, IRegionManager regionManager)
    {
        // All setup happens on a worker thread, so ModuleHeader and TopNavMenuCollection stay null
        // for a while after construction, and their change notifications are raised off the UI
        // thread.
        Task.Run(() =>
        {
            _draxLightingControlModel = new DraxLightingControlModel();
            _analyticsService = analyticsService;
            _regionManager = regionManager;
            //Header
            ModuleHeader = GetModuleHeader();
            //Top Nav Menu
            TopNavMenuCollection = GetTopNavMenuCollection();

            ShellAppearanceChangedEvent.Instance.Subscribe(OnLocationIsDRX2ndDisplay);

            // By default on startup of this module, navigate to the Keyboard module.
            _regionManager?.RequestNavigate("MainContentRegion", "KBLightingControl");
        });
    }

    /// <summary>
    /// Parameter set by IsNavigationTarget and read by OnNavigatedTo; a new view, which
    /// IsNavigationTarget never sees, counts as entered from elsewhere.
    /// </summary>
    private const string KeyIsNavigate = "IsNavigate";
    /// <summary>
    /// True between OnNavigatedTo and OnNavigatedFrom; shell appearance changes preselect the
    /// Exterior tab only while it is set.
    /// </summary>
    private bool _isNavigateToModule = default;

    public virtual void OnNavigatedTo(NavigationContext navigationContext)
    {
        _isNavigateToModule = true;

        // A missing or non-bool parameter counts as true. Example: arriving from another module
        // stores true and ModuleNavigateTo is published; arriving while the journal's current
        // entry is DraxLightingControl stores false, and only ModuleWasNavigateTo follows.
        if ((navigationContext.Parameters[KeyIsNavigate] as bool? ?? true) == true)
        {
            DraxLightingEvents<DraxSwitchViews>.Instance.Publish(DraxSwitchViews.ModuleNavigateTo);
        }

        DraxLightingEvents<DraxSwitchViews>.Instance.Publish(DraxSwitchViews.ModuleWasNavigateTo);
        // Hands this module's top menu to the shell's third menu; OnNavigatedFrom clears it by
        // publishing null.
        EventAggregator.GetEvent<ThirdMenuChange>().Publish(TopNavMenuCollection);

        // RegularViewVisibility is false whenever the last shell appearance was not Main.
        if (RegularViewVisibility == false && TopNavMenuCollection != null)
        {
            // Selects Chassis tab when on 2nd display.
            PreselectsChassisLightingDueToOn2ndDisplay();
        }

        // Analytics failures are logged and swallowed so they cannot interrupt navigation; each
        // view gets a fresh GUID as its tracking id.
        try
        {
            var trackingId = Guid.NewGuid().ToString();
            var group = "Lighting";
            AnalyticsLocator.AnalyticsService.SetCustomDimension(trackingId, 19, group);
            AnalyticsLocator.AnalyticsService.TrackView(trackingId, "/Lighting");
        }
        catch (Exception e)
        {
            OMENEventSource.Log.Error("OnNavigatedTo, ex: " + e.Message);
        }

    }    

    public bool IsNavigationTarget(NavigationContext navigationContext)
    {
        // False when the journal's current entry is DraxLightingControl; true otherwise, including
        // when the journal has no current entry.
        if (navigationContext.NavigationService.Journal.CurrentEntry?.Uri.ToString() == "DraxLightingControl")
        {
            navigationContext.Parameters.Add(KeyIsNavigate, false);
        }
        else
        {
            navigationContext.Parameters.Add(KeyIsNavigate, true);
        }

        // Always true, so Prism reuses the existing view instead of creating a new one.
        return true;
    }

    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
        _isNavigateToModule = false;

        EventAggregator.GetEvent<ThirdMenuChange>().Publish(null);

        // Leaving for DragonLightingControl does not announce ModuleNavigateFrom; any other target
        // does.
        if (navigationContext.Uri.ToString() != "DragonLightingControl")
        {
            DraxLightingEvents<DraxSwitchViews>.Instance.Publish(DraxSwitchViews.ModuleNavigateFrom);
        }
    }

    private void PreselectsChassisLightingDueToOn2ndDisplay()
    {
        // Relies on the order from GetTopNavMenuCollection: index 0 is Keyboard and index 1 is
        // Exterior, whose MenuData is ChassisLightingControl.
        TopNavMenuCollection[0].MenuChecked = false;
        TopNavMenuCollection[1].MenuChecked = true;
        TopNavMenuClick("ChassisLightingControl");
    }

    private void OnLocationIsDRX2ndDisplay(ShellAppearanceEnum args)
    {
        // Main shows the regular view and Panel shows the V2 view; any other value hides both.
        RegularViewVisibility = args == ShellAppearanceEnum.Main;

        if (args == ShellAppearanceEnum.Panel)
        {
            V2RegularViewVisibility = Visibility.Visible;

            // Switches only while the module is shown and Exterior is not already checked. A null
            // collection yields null, which is not equal to false, so nothing happens.
            if((args == ShellAppearanceEnum.Panel) &&
               _isNavigateToModule &&
               (TopNavMenuCollection?[1].MenuChecked == false)) // second display
            {
                // Selects Chassis tab when on 2nd display.
                PreselectsChassisLightingDueToOn2ndDisplay();
            }
        }
        else
        {
            V2RegularViewVisibility = Visibility.Collapsed;
        }
    }

    #region Top Nav Menu implementation

    private void TopNavMenuClick(string obj)
    {
        // obj is a view name for MainContentRegion, for example ChassisLightingControl from the
        // preselection path.
        _regionManager.RequestNavigate("MainContentRegion", obj);
    }

    public IMenuItem GetModuleHeader()
    {
        return new MenuItem
        {
            MenuName = Resources.Text_Lighting
        };
    }

    private DelegateCommand<string> _topNavMenuClickCommand;

    public DelegateCommand<string> TopNavMenuClickCommand => _topNavMenuClickCommand ?? (_topNavMenuClickCommand = new DelegateCommand<string>(TopNavMenuClick));

    public virtual ObservableCollection<IMenuItem> GetTopNavMenuCollection()
    {
        return new ObservableCollection<IMenuItem>
        {
            new MenuItem
            {
                MenuName = Resources.Text_Keyboard,
                MenuCommand = TopNavMenuClickCommand,
                MenuImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/ThirdMenu/Dragon/keyboard_mode@3x.png" ,
                MenuImagePressed = "/IXVEVO.Omen.Core.UI.Common;component/Assets/ThirdMenu/Dragon/keyboard_mode_Active@3x.png",
                MenuChecked = true,
                MenuGroupName = "DrxLighting",
                MenuData = "KBLightingControl",
                MenuStyle = Application.Current.Resources["TopNavMenuButtonStyle"] as Style
            },
            new MenuItem
            {
                MenuName = Resources.Text_Exterior,
                MenuCommand = TopNavMenuClickCommand,
                MenuImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/ThirdMenu/Dragon/exterior_mode@3x.png",
                MenuImagePressed = "/IXVEVO.Omen.Core.UI.Common;component/Assets/ThirdMenu/Dragon/exterior_mode_active@3x.png",
                MenuGroupName = "DrxLighting",
                MenuData = "ChassisLightingControl",
                MenuStyle = Application.Current.Resources["TopNavMenuButtonStyle"] as Style
            }
        };
    }

    #endregion

    /// <summary>
    /// Announces the close to listeners and always returns false, so the window close is never
    /// blocked.
    /// </summary>
    public bool IsBlockWindowClose(OmenWindowCloseArgs args)
    {
        DraxLightingEvents<DraxSwitchViews>.Instance.Publish(DraxSwitchViews.OmenWindowClose);
        return false;
    }

    /// <summary>
    /// Only Normal and Minimized are forwarded; Maximized falls to the default branch, so listeners
    /// see no event on maximize.
    /// </summary>
    public void WindowStateChange(WindowState state)
    {
        switch (state)
        {
            case WindowState.Normal:
                DraxLightingEvents<WindowState>.Instance.Publish(state);
                break;

            case WindowState.Minimized:
                DraxLightingEvents<WindowState>.Instance.Publish(state);
                break;

            default:
                // do nothing
                break;
        }
    }
}
