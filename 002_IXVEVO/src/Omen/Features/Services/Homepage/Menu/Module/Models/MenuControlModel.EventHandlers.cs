/*
 * Handles the left-navigation menu's events and commands: it forwards analytics, collapses
 * sub-menus, checks chevron state, uninstalls store packages and removes their optional-service
 * entries. It also builds and caches a lookup from device feature to menu item, and a per-menu map
 * of driver support. Both caches are filled on first read and then returned unchanged:
 * FeatureToMenuItemDictionary stores the menu item values it sees at that moment, and
 * GetDriverSupportMapping runs DriverCheckMethod once for each qualifying gear entry. Uninstalling
 * updates the shared install-state dictionaries, the package manager and the feature button
 * collection in one pass, then publishes ServiceListChanged if an entry was removed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Constants;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Events;
using Newtonsoft.Json;
using Prism.Commands;
using Prism.Mvvm;
using Brushes = System.Windows.Media.Brushes;
using Control = System.Windows.Controls.Control;
using Point = System.Windows.Point;
using Timer = System.Threading.Timer;
using Button = System.Windows.Controls.Button;
using System.Net.Mail;
using System.Diagnostics.Eventing.Reader;
using Prism;
using IXVEVO.Omen.Core;
using IXVEVO.Omen.Core.Common;
using IXVEVO.Omen.Core.Common.CloudService;
using IXVEVO.Omen.Core.Model.Device.Models;
using IXVEVO.Omen.Core.UI.Common;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.Core.Common.Events;
using static IXVEVO.Omen.Core.Common.Events.Mediator;
using IXVEVO.Omen.Core.Common.Extensions;
using IXVEVO.Omen.Core.Analytics;
using IXVEVO.Omen.Core.Utilities.RegistryProvider;
using IXVEVO.Omen.MSStoreInstall;
using IXVEVO.Omen.SystemOptimizerModule;
using IXVEVO.Omen.Core.Common.Utilities;
using IXVEVO.Omen.Features.Services.Gallery.Common.Utility;
using IXVEVO.UnifiedLogin.Storage;
using IXVEVO.Omen.Features.Services.Login.Management;
using IXVEVO.Omen.Features.Services.Games.Common;

namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Models;

public partial class MenuControlModel : BindableBase, IMenuControlModel
{
    #region Analytics
    /// <summary>
    /// Passes the label and value of a recommendation card's load event straight to the menu
    /// analytics, unchanged.
    /// </summary>
    private void HandleRecommendLoadedAnalytics(AnalyticsParameters parameters)
    {
        MenuAnalytics.TrackRecommendCardLoaded(parameters.label, parameters.value);
    }
    /// <summary>
    /// Passes the label and value of a hover event to the analytics tracker unchanged, so any unit
    /// for the value comes from the publisher.
    /// </summary>
    private void HandleRecommendHoverAnalytics(AnalyticsParameters parameters)
    {
        MenuAnalytics.TrackRecommendHoverTime(parameters.label, parameters.value);
    }
    #endregion

    /// <summary>
    /// Closes the sub-menu of every top-level entry that has a chevron and resets its chevron to
    /// the down icon. The LaunchView entry is skipped, so its sub-menu and chevron keep whatever
    /// state they had. Entries with no top-level item or no chevron image are left alone.
    /// </summary>
    private void HandleCollapseLeftNav()
    {
        foreach (MultilevelMenuItem item in GetFullButtonCollection())
        {
            if (item.TopLevelMenuItem?.ChevronImage != null)
            {
                if (item.TopLevelMenuItem?.MenuData != "LaunchView")
                {
                    item.TopLevelMenuItem.IsSubMenuEnabled = Visibility.Collapsed;
                    // ChevronImage holds a string, so the down-arrow image resource is stored as
                    // its string form. FindResource throws if the key is missing from the
                    // application resources.
                    item.TopLevelMenuItem.ChevronImage = ((ImageSource)Application.Current.FindResource("ChevronDownMenuIcon")).ToString();
                }
            }
        }
    }

    /// <summary>
    /// Records GameLauncherControl as the cached sub-tab first, then runs the top menu command for
    /// it with an empty second argument and false.
    /// </summary>
    private void OnNavigateToGameInfoEvent()
    {
        AddOrUpdateCachedSubTab("GameLauncherControl", "GameLauncherControl");
        ExecuteTopMenuCommand("GameLauncherControl", string.Empty, false);
    }

    /// <summary>
    /// Only the first top-level item with a non-empty ChevronImage decides the result; later items
    /// are never examined. For example, with isVisible true and that item's IsChevronEnabled
    /// Visible but IsSubMenuEnabled Collapsed, the result is false. If no item has a chevron, the
    /// result is true.
    /// </summary>
    public bool CheckChevronVisibility(bool isVisible)
    {
        var visibility = isVisible ? Visibility.Visible : Visibility.Collapsed;
        foreach (var item in GetFullButtonCollection())
        {
            // Skips entries whose TopLevelMenuItem is null or not a MenuItem.
            if (item is not { TopLevelMenuItem: MenuItem topLevelMenuItem })
            {
                continue;
            }

            if (!string.IsNullOrEmpty(topLevelMenuItem.ChevronImage))
            {
                return visibility == topLevelMenuItem.IsChevronEnabled &&
                       visibility == topLevelMenuItem.IsSubMenuEnabled;
            }
        }

        return true;
    }

    public void HandleChevronVisibilityChanged(Visibility visibility)
    {
    }

    /// <summary>
    /// Reads the login flag from the shared publisher storage singleton on every call, without
    /// caching it.
    /// </summary>
    private bool CheckLoginStatus()
    {
        return LoginStatusPublisherStorage.Instance.GetLoginStatus();
    }

    /// <summary>
    /// Adds a fixed prefix so that messages from the store package manager can be picked out in the
    /// log.
    /// </summary>
    private void StoreInstallLogCallback(string msg)
    {
        this.LogInfo($"MSStorePackageManager: {msg}");
    }

    /// <summary>
    /// Publishes a new, blank MultilevelMenuItem rather than null, so subscribers to SubMenuChanged
    /// always get an object and can treat its empty state as "no sub-menu".
    /// </summary>
    private void HandleSubMenuChangedToEmpty()
    {
        EventAggregator.GetEvent<SubMenuChanged>().Publish(new MultilevelMenuItem());
    }

    /// <summary>
    /// Uninstalls a store app named in a command parameter. For example, "[UNINSTALL]Foo" becomes
    /// "Foo", which is used both as the package lookup name and as the optional-service PackageId.
    /// The wait cursor covers the whole operation.
    /// </summary>
    private void HandleUninstall(string appNameData)
    {
        Mouse.SetCursor(Cursors.Wait);
        var appName = appNameData.Replace("[UNINSTALL]", string.Empty);
        // Both install-tracking dictionaries are keyed by the parsed app name, not the raw string,
        // and are set to false so that a later install starts from a cleared state.
        _installGASendStatus[PackageIdentity.ParseAppName(appName)] = false;
        _appsInstallingState[PackageIdentity.ParseAppName(appName)] = false;
        // If GetPackage finds nothing, the null-conditional passes null as the full name.
        _packageManager.UninstallPackageFromAppStore(_packageManager.GetPackage(appName)?.Id.FullName);
        // The callback removes the menu entry only when the service offers no Install action. A
        // service that can be installed again keeps its entry, and this call then returns null.
        var menuItem = FindOptionalServiceMenuItem(_featureButtonCollection, appName, RemoveOptionalServiceIfNoInstallAction);
        // When an entry was removed, its menu name is tracked. Otherwise UpdateMenuStatus marks
        // the app as not installed, and the string it returns is what gets tracked.
        MenuAnalytics.TrackUninstallConfirmClicked(menuItem != null ? menuItem.TopLevelMenuItem.MenuName : UpdateMenuStatus(appName, false));
        // Sets the cursor to the current OverrideCursor, which replaces the wait cursor set at the
        // start.
        Mouse.SetCursor(Mouse.OverrideCursor);
    }

    /// <summary>
    /// Signature for the action run on a matched optional-service entry. It receives the service,
    /// the collection it was found in and the matching entry, and its return value becomes the
    /// result of FindOptionalServiceMenuItem.
    /// </summary>
    public delegate MultilevelMenuItem OptionalServiceMenuCallback(OptionalService optionalService, ObservableCollection<MultilevelMenuItem> menuItemCollection, MultilevelMenuItem menuItem);

    /// <summary>
    /// Finds the first entry whose top-level item is a FirstLevelMenuItem with a matching
    /// OptionalServiceInfo.PackageId, then returns whatever the callback returns for it. The match
    /// is an exact, case-sensitive string comparison. A null, empty or whitespace packageId, or no
    /// match, gives null, and so can a callback that chooses to do nothing.
    /// </summary>
    public MultilevelMenuItem FindOptionalServiceMenuItem(ObservableCollection<MultilevelMenuItem> menuItemCollection, string packageId, OptionalServiceMenuCallback callback)
    {
        if (!string.IsNullOrWhiteSpace(packageId))
        {
            foreach (var menuItem in menuItemCollection)
            {
                if (menuItem.TopLevelMenuItem is FirstLevelMenuItem firstLevelMenuItem)
                {
                    var optionalService = firstLevelMenuItem.OptionalServiceInfo;
                    if (optionalService?.PackageId == packageId)
                    {
                        // The method returns right after the callback, so a callback that removes
                        // items from the collection doesn't disturb an enumeration that is still
                        // in progress.
                        return callback(optionalService, menuItemCollection, menuItem);
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Removes the entry and tells ServiceListChanged subscribers, passing the same collection
    /// instance, so they see the list after the removal. It returns the removed entry, or null when
    /// the Install action exists and nothing changed.
    /// </summary>
    private MultilevelMenuItem RemoveOptionalServiceIfNoInstallAction(OptionalService optionalService, ObservableCollection<MultilevelMenuItem> menuItemCollection, MultilevelMenuItem menuItem)
    {
        if (!optionalService.HasAction(OptionalService.ActionKey.Install))
        {
            menuItemCollection.Remove(menuItem);
            EventAggregator.GetEvent<ServiceListChanged>().Publish(menuItemCollection);
            return menuItem;
        }
        return null;
    }

    /// <summary>
    /// Only sets the flag; the string argument is ignored.
    /// </summary>
    private void HandleNavigateFromLogin(string var)
    {
        _navigateFromLogin = true;
    }
    /// <summary>
    /// Clears the current top-level control only when it is LaunchView; any other value stays as it
    /// is.
    /// </summary>
    private void HandleNavigateToManageAccount()
    {
        if (CurrentTopLevelControl == "LaunchView")
        {
            CurrentTopLevelControl = string.Empty;
        }
    }

    /// <summary>
    /// Current Module Control which is to be opened
    /// </summary>
    public string CurrentTopLevelControl
    {
        // Plain backing-field access: setting this property raises no PropertyChanged
        // notification, even though the class derives from BindableBase.
        get => _currentTopLevelControl;
        set => _currentTopLevelControl = value;
    }

    /// <summary>
    /// Current Module Control which is to be opened
    /// </summary>
    public string CurrentModule
    {
        get => _currentModule;
        private set => _currentModule = value;
    }

    /// <summary>
    /// Dictionary to save each input module's menu item
    /// </summary>
    public Dictionary<DeviceEnums.DeviceFeature, IMenuItem> FeatureToMenuItemDictionary
    {
        // Built on the first read and then reused, so each entry holds the menu item object that
        // its property returned at that moment. A property that later returns a different object
        // isn't reflected here until _featureToMenuItemDictionary is reset to null.
        // RaidenUnderVoltage and CirrusUnderVoltage both map to UnderVoltageMenuItem.
        get
        {
            if (_featureToMenuItemDictionary == null)
            {
                _featureToMenuItemDictionary = new Dictionary<DeviceEnums.DeviceFeature, IMenuItem>
                {
                    { DeviceEnums.DeviceFeature.SystemInfo, SystemInfoMenuItem },
                    { DeviceEnums.DeviceFeature.DragonLighting, DragonLightingMenuItem },
                    { DeviceEnums.DeviceFeature.PerseusLighting, PerseusLightingMenuItem },
                    { DeviceEnums.DeviceFeature.TyphonBacklight, TyphonLightingMenuItem },
                    { DeviceEnums.DeviceFeature.Overclocking, OverclockingMenuItem },
                    { DeviceEnums.DeviceFeature.NetworkBooster, NetworkBoosterMenuItem },
                    { DeviceEnums.DeviceFeature.Macros, MacrosMenuItem },
                    { DeviceEnums.DeviceFeature.FourZoneBacklight, FourZoneMenuItem },
                    { DeviceEnums.DeviceFeature.FanPerformance, FanPerformanceMenuItem },
                    { DeviceEnums.DeviceFeature.FanSpeedControl, FanControlMenuItem },
                    { DeviceEnums.DeviceFeature.TracerLighting, TracerLightingMenuItem },
                    { DeviceEnums.DeviceFeature.Settings, SettingsMenuItem },
                    { DeviceEnums.DeviceFeature.DraxLighting, DraxLightingMenuItem },
                    { DeviceEnums.DeviceFeature.DojoLighting, DojoLightingMenuItem },
                    { DeviceEnums.DeviceFeature.Cooling, CoolingMenuItem },
                    { DeviceEnums.DeviceFeature.GraphicsSwitcher, GraphicsSwitcherMenuItem },
                    { DeviceEnums.DeviceFeature.LCDDisplay, LCDDisplayMenuItem },
                    { DeviceEnums.DeviceFeature.AccessoryHeadsetLighting, AccessoryHeadsetLightingMenuItem },
                    { DeviceEnums.DeviceFeature.AccessoryKeyboardLighting, AccessoryKeyboardLightingMenuItem },
                    { DeviceEnums.DeviceFeature.AccessoryKeyboardRemap, KeyboardRemapMenuItem },
                    { DeviceEnums.DeviceFeature.AccessoryMouseLighting, AccessoryMouseLightingMenuItem },
                    { DeviceEnums.DeviceFeature.AccessoryKeyboardMacros, AccessoryKeyboardMacrosMenuItem },
                    { DeviceEnums.DeviceFeature.AccessoryMouseMacro, AccessoryMouseMacroMenuItem },
                    { DeviceEnums.DeviceFeature.AccessoryMouseSetting, AccessoryMouseSettingMenuItem },
                    { DeviceEnums.DeviceFeature.AccessoryMousePadLighting, AccessoryMousePadLightingMenuItem },
                    { DeviceEnums.DeviceFeature.AccessoryDisplayLighting, AccessoryDisplayLightingMenuItem },
                    { DeviceEnums.DeviceFeature.AccessoryDisplayPerformance, AccessoryDisplayPerformanceMenuItem },
                    { DeviceEnums.DeviceFeature.AccessoryDisplayPicture, AccessoryDisplayPictureMenuItem },
                    { DeviceEnums.DeviceFeature.TuringLighting, TuringLightingMenuItem },
                    { DeviceEnums.DeviceFeature.TurbulenceLighting, TurbulenceLightingMenuItem },
                    { DeviceEnums.DeviceFeature.TurbulencePerformance, TurbulencePerformanceMenuItem },
                    { DeviceEnums.DeviceFeature.TurbulencePicture, TurbulencePictureMenuItem },
                    { DeviceEnums.DeviceFeature.McCreePower, McCreePowerMenuItem },
                    { DeviceEnums.DeviceFeature.McCreeSettings, McCreeSettingMenuItem },
                    { DeviceEnums.DeviceFeature.McCreeLighting, McCreeLightingMenuItem },
                    { DeviceEnums.DeviceFeature.McCreeMacro, McCreeMacroMenuItem },
                    { DeviceEnums.DeviceFeature.Lumiere2Lighting, Lumiere2LightingMenuItem },
                    { DeviceEnums.DeviceFeature.FuryMemoryLighting, FuryMemoryLightingMenuItem },
                    { DeviceEnums.DeviceFeature.OrisaLighting, OrisaLightingMenuItem },
                    { DeviceEnums.DeviceFeature.ArticunoLighting, ArticunoLightingMenuItem },
                    { DeviceEnums.DeviceFeature.ArticunoPower, PowerOptionMenuItem },
                    { DeviceEnums.DeviceFeature.ArticunoCurveOptimizer, CurveOptimizerMenuItem },
                    { DeviceEnums.DeviceFeature.Woody2Lighting, Woody2LightingMenuItem },
                    { DeviceEnums.DeviceFeature.Woody2Macro, Woody2MacroMenuItem },
                    { DeviceEnums.DeviceFeature.WinstonPower, WinstonPowerMenuItem },
                    { DeviceEnums.DeviceFeature.WinstonLighting, WinstonLightingMenuItem },
                    { DeviceEnums.DeviceFeature.WinstonMacro, WinstonMacroMenuItem },
                    { DeviceEnums.DeviceFeature.WinstonSetting, WinstonSettingMenuItem },
                    { DeviceEnums.DeviceFeature.AccessoryHeadsetZazuLighting, AccessoryHeadsetZazuLightingMenuItem },
                    { DeviceEnums.DeviceFeature.AccessoryHeadsetZazuCooling, AccessoryHeadsetZazuCoolingMenuItem },
                    { DeviceEnums.DeviceFeature.AccessoryHeadsetZazuSettings, AccessoryHeadsetZazuSettingsMenuItem },
                    { DeviceEnums.DeviceFeature.AccessoryHeadsetAudioLab, AccessoryHeadsetAudioLabMenuItem },
                    { DeviceEnums.DeviceFeature.AccessoryHeadsetZazuAudioLab, AccessoryHeadsetZazuAudioLabMenuItem },
                    { DeviceEnums.DeviceFeature.AccessoryHeadsetSombraAudioLab, AccessoryHeadsetSombraAudioLabMenuItem },
                    { DeviceEnums.DeviceFeature.AccessoryHeadsetFoghornAudioLab, AccessoryHeadsetFoghornAudioLabMenuItem },
                    { DeviceEnums.DeviceFeature.AccessorySpeakerViperAudioLab, AccessorySpeakerViperAudioLabMenuItem },
                    { DeviceEnums.DeviceFeature.AccessorySpeakerViperLighting, AccessorySpeakerViperLightingMenuItem },
                    { DeviceEnums.DeviceFeature.JawaDisplay, JawaDisplayMenuItem },
                    { DeviceEnums.DeviceFeature.JawaLighting, JawaLightingMenuItem },
                    { DeviceEnums.DeviceFeature.JawaPicture, JawaPictureMenuItem },
                    { DeviceEnums.DeviceFeature.Daffy2Lighting, Daffy2LightingMenuItem },
                    { DeviceEnums.DeviceFeature.Daffy2Macro, Daffy2MacroMenuItem },
                    { DeviceEnums.DeviceFeature.Daffy2Setting, Daffy2SettingMenuItem },
                    { DeviceEnums.DeviceFeature.DrakeLighting, Drake2LightingMenuItem },
                    { DeviceEnums.DeviceFeature.DrakeMacro, Drake2MacroMenuItem },
                    { DeviceEnums.DeviceFeature.DrakeSetting, Drake2SettingMenuItem },
                    { DeviceEnums.DeviceFeature.EwokPicture, EwokPictureMenuItem },
                    { DeviceEnums.DeviceFeature.EwokDisplay, EwokDisplayMenuItem },
                    { DeviceEnums.DeviceFeature.EwokLighting, EwokLightingMenuItem },
                    { DeviceEnums.DeviceFeature.CirrusDisplay, CirrusDisplayMenuItem },
                    { DeviceEnums.DeviceFeature.CirrusPicture, CirrusPictureMenuItem },
                    { DeviceEnums.DeviceFeature.JolteonPower, JolteonPowerMenuItem },
                    { DeviceEnums.DeviceFeature.JolteonLighting, JolteonLightingMenuItem },
                    { DeviceEnums.DeviceFeature.JolteonMacro, JolteonMacroMenuItem },
                    { DeviceEnums.DeviceFeature.JolteonSetting, JolteonSettingMenuItem },
                    { DeviceEnums.DeviceFeature.RathPicture, RathPictureMenuItem },
                    { DeviceEnums.DeviceFeature.RathDisplay, RathDisplayMenuItem },
                    { DeviceEnums.DeviceFeature.RaidenUnderVoltage, UnderVoltageMenuItem },
                    { DeviceEnums.DeviceFeature.CirrusUnderVoltage, UnderVoltageMenuItem },
                    { DeviceEnums.DeviceFeature.HypnoPicture, HypnoPictureMenuItem },
                    { DeviceEnums.DeviceFeature.HypnoSettings, HypnoSettingsMenuItem },
                    { DeviceEnums.DeviceFeature.HypnoOverlay, HypnoOverlayMenuItem },
                    { DeviceEnums.DeviceFeature.ReddPicture, ReddPictureMenuItem },
                    { DeviceEnums.DeviceFeature.ReddSettings, ReddSettingsMenuItem },
                    { DeviceEnums.DeviceFeature.ReddOverlay, ReddOverlayMenuItem },
                    { DeviceEnums.DeviceFeature.NookPicture, NookPictureMenuItem },
                    { DeviceEnums.DeviceFeature.NookSettings, NookSettingsMenuItem },
                    { DeviceEnums.DeviceFeature.NookOverlay, NookOverlayMenuItem },
                    { DeviceEnums.DeviceFeature.KKSliderPicture, KKSliderPictureMenuItem },
                    { DeviceEnums.DeviceFeature.KKSliderSettings, KKSliderSettingsMenuItem },
                    { DeviceEnums.DeviceFeature.KKSliderOverlay, KKSliderOverlayMenuItem },
                    { DeviceEnums.DeviceFeature.GulliverPicture, GulliverPictureMenuItem },
                    { DeviceEnums.DeviceFeature.GulliverSettings, GulliverSettingsMenuItem },
                    { DeviceEnums.DeviceFeature.GulliverOverlay, GulliverOverlayMenuItem },
                    { DeviceEnums.DeviceFeature.IsabellePicture, IsabellePictureMenuItem },
                    { DeviceEnums.DeviceFeature.IsabelleSettings, IsabelleSettingsMenuItem },
                    { DeviceEnums.DeviceFeature.IsabelleOverlay, IsabelleOverlayMenuItem },
                    { DeviceEnums.DeviceFeature.BlathersPicture, BlathersPictureMenuItem },
                    { DeviceEnums.DeviceFeature.BlathersSettings, BlathersSettingsMenuItem },
                    { DeviceEnums.DeviceFeature.BlathersOverlay, BlathersOverlayMenuItem },
                    { DeviceEnums.DeviceFeature.ResettiPicture, ResettiPictureMenuItem },
                    { DeviceEnums.DeviceFeature.ResettiSettings, ResettiSettingsMenuItem },
                    { DeviceEnums.DeviceFeature.ResettiOverlay, ResettiOverlayMenuItem },
                    { DeviceEnums.DeviceFeature.JynxPicture, JynxPictureMenuItem },
                    { DeviceEnums.DeviceFeature.JynxSettings, JynxSettingsMenuItem },
                    { DeviceEnums.DeviceFeature.JynxOverlay, JynxOverlayMenuItem },
                    { DeviceEnums.DeviceFeature.MewPicture, MewPictureMenuItem },
                    { DeviceEnums.DeviceFeature.MewLighting, MewLightingMenuItem },
                    { DeviceEnums.DeviceFeature.MewSettings, MewSettingsMenuItem },
                    { DeviceEnums.DeviceFeature.MewOverlay, MewOverlayMenuItem },
                    { DeviceEnums.DeviceFeature.RaidenPicture, RaidenPictureMenuItem },
                    { DeviceEnums.DeviceFeature.RaidenSettings, RaidenSettingsMenuItem },
                    { DeviceEnums.DeviceFeature.RaidenOverlay, RaidenOverlayMenuItem },
                    { DeviceEnums.DeviceFeature.SpyroPicture, SpyroPictureMenuItem },
                    { DeviceEnums.DeviceFeature.SpyroSettings, SpyroSettingsMenuItem },
                    { DeviceEnums.DeviceFeature.SpyroOverlay, SpyroOverlayMenuItem },
                    { DeviceEnums.DeviceFeature.PaRappaPicture, PaRappaPictureMenuItem },
                    { DeviceEnums.DeviceFeature.PaRappaSettings, PaRappaSettingsMenuItem },
                    { DeviceEnums.DeviceFeature.PaRappaOverlay, PaRappaOverlayMenuItem },
                    { DeviceEnums.DeviceFeature.RatchetPicture, RatchetPictureMenuItem },
                    { DeviceEnums.DeviceFeature.RatchetSettings, RatchetSettingsMenuItem },
                    { DeviceEnums.DeviceFeature.RatchetOverlay, RatchetOverlayMenuItem },
                    { DeviceEnums.DeviceFeature.ClankPicture, ClankPictureMenuItem },
                    { DeviceEnums.DeviceFeature.ClankSettings, ClankSettingsMenuItem },
                    { DeviceEnums.DeviceFeature.ClankOverlay, ClankOverlayMenuItem },
                    { DeviceEnums.DeviceFeature.DrakePicture, DrakePictureMenuItem },
                    { DeviceEnums.DeviceFeature.DrakeSettings, DrakeSettingsMenuItem },
                    { DeviceEnums.DeviceFeature.DrakeOverlay, DrakeOverlayMenuItem },
                    { DeviceEnums.DeviceFeature.DrakeAudio, DrakeAudioMenuItem },
                    { DeviceEnums.DeviceFeature.CrashPicture, CrashPictureMenuItem },
                    { DeviceEnums.DeviceFeature.CrashLighting, CrashLightingMenuItem },
                    { DeviceEnums.DeviceFeature.CrashSettings, CrashSettingsMenuItem },
                    { DeviceEnums.DeviceFeature.CrashOverlay, CrashOverlayMenuItem },
                    { DeviceEnums.DeviceFeature.CrashAudio, CrashAudioMenuItem },
                    { DeviceEnums.DeviceFeature.SpikePicture, SpikePictureMenuItem },
                    { DeviceEnums.DeviceFeature.SpikeLighting, SpikeLightingMenuItem },
                    { DeviceEnums.DeviceFeature.SpikeSettings, SpikeSettingsMenuItem },
                    { DeviceEnums.DeviceFeature.SpikeOverlay, SpikeOverlayMenuItem },
                    { DeviceEnums.DeviceFeature.SpikeAudio, SpikeAudioMenuItem },
                    { DeviceEnums.DeviceFeature.SlyPicture, SlyPictureMenuItem },
                    { DeviceEnums.DeviceFeature.SlyLighting, SlyLightingMenuItem },
                    { DeviceEnums.DeviceFeature.SlySettings, SlySettingsMenuItem },
                    { DeviceEnums.DeviceFeature.SlyOverlay, SlyOverlayMenuItem },
                    { DeviceEnums.DeviceFeature.SlyAudio, SlyAudioMenuItem },
                    { DeviceEnums.DeviceFeature.MegaDrivePicture, MegaDrivePictureMenuItem },
                    { DeviceEnums.DeviceFeature.MegaDriveLighting, MegaDriveLightingMenuItem },
                    { DeviceEnums.DeviceFeature.MegaDriveSettings, MegaDriveSettingsMenuItem },
                    { DeviceEnums.DeviceFeature.MegaDriveOverlay, MegaDriveOverlayMenuItem },
                    { DeviceEnums.DeviceFeature.MegaDriveAudio, MegaDriveAudioMenuItem },
                    { DeviceEnums.DeviceFeature.MegaDriveGearSwitch, MegaDriveGearSwitchMenuItem },
                    { DeviceEnums.DeviceFeature.SackboyPicture, SackboyPictureMenuItem },
                    { DeviceEnums.DeviceFeature.SackboySettings, SackboySettingsMenuItem },
                    { DeviceEnums.DeviceFeature.SackboyOverlay, SackboyOverlayMenuItem },
                    { DeviceEnums.DeviceFeature.ArticunoCooling, ArticunoLightingMenuItem }
                };
            }
            return _featureToMenuItemDictionary;
        }
    }

    /// <summary>
    /// Get-only, so it can be assigned only during construction.
    /// </summary>
    private IRegistryService RegistryService { get; }

    /// <summary>
    /// Each command is created on first access and cached in its field, so bindings always get the
    /// same instance. Every command here takes the command parameter as a string.
    /// </summary>
    public DelegateCommand<string> PrivacyButtonCommand =>
        _privacyButtonCommand ??= new DelegateCommand<string>(ExecutePrivacyButtonCommand);

    public DelegateCommand<string> HelpClickCommand =>
        _helpClickCommand ??= new DelegateCommand<string>(ExecuteHelpButtonCommand);

    public DelegateCommand<string> FeedbackClickCommand =>
        _feedbackClickCommand ??= new DelegateCommand<string>(ExecuteFeedbackButtonCommand);

    public DelegateCommand<string> SupportClickCommand =>
        _supportClickCommand ??= new DelegateCommand<string>(ExecuteSupportButtonCommand);

    public DelegateCommand<string> SecondLevelLeftNavItemClickCommand =>
        _secondLevelLeftNavItemClickCommand ??= new DelegateCommand<string>(OnLeftNavMenuItemClick);

    public DelegateCommand<string> SecondLevelTabCommand =>
        _secondLevelTabCommand ??= new DelegateCommand<string>(OnSecondLevelTabClicked);

    public DelegateCommand<string> SecondLevelItemClickCommand =>
        _secondLevelItemClickCommand ??= new DelegateCommand<string>(OnSecondLevelFeatureMenuItemClick);

    /// <summary>
    /// The first second-level entry whose MenuData equals data decides the result, even when that
    /// entry isn't a SecondLevelMenuItem; in that case the result is false and no further entries
    /// are checked. Groups without a second-level list are skipped, and no match at all gives
    /// false.
    /// </summary>
    private bool IsNavigateToLoadingModule(string data)
    {
        // The entries that load a module are the accessories' pages in My Gear, so every list is
        // searched.
        foreach (var item in GetFullButtonCollection())
        {
            if (item.SecondLevelMenuCollection != null)
            {
                foreach (var menuItem in item.SecondLevelMenuCollection)
                {
                    if (menuItem.MenuData == data)
                    {
                        return menuItem is SecondLevelMenuItem secondLevelMenuItem &&
                               secondLevelMenuItem.MenuRequestLoadingModule;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Fills the cache once; after that, the same dictionary is returned without checking driver
    /// state again. Setting _driverSupportMapping to null forces a rebuild. Each gear entry's
    /// top-level item and its MenuData must be non-null here, because Equals is called on them.
    /// </summary>
    private Dictionary<string, bool> GetDriverSupportMapping()
    {
        if (_driverSupportMapping == null)
        {
            _driverSupportMapping = new Dictionary<string, bool>();
            foreach (var item in GetGearCollection())
            {
                // The TuringLightingControl entry is checked by its own top-level item. Any other
                // group is checked only if one of its second-level entries is the home page, and
                // then every entry in that group is checked, the home entry included. Groups that
                // match neither case get no key.
                if (item.TopLevelMenuItem.MenuData.Equals("TuringLightingControl"))
                {
                    DriverCheckMethod(item.TopLevelMenuItem);
                }
                else if (item.SecondLevelMenuCollection != null &&
                         item.SecondLevelMenuCollection.Any(x => x.MenuData.Equals(CommonRegionConsts.HomeControl)))
                {
                    // check all second menu items having HomePage
                    foreach (var secItem in item.SecondLevelMenuCollection)
                    {
                        DriverCheckMethod(secItem);
                    }
                }
            }
        }

        return _driverSupportMapping;
    }

    /// <summary>
    /// Works out one support flag per menu ID. All four conditions must hold: core support,
    /// contextual support, no module-load error and no pending reboot. For example, with both
    /// driver checks passing and no error, but the reboot flag present in the registry, the stored
    /// value is false.
    /// </summary>
    private void DriverCheckMethod(IMenuItem secItem)
    {
        var menuId = secItem.MenuData;
        // Off IXVEVO hardware the core check always passes. On IXVEVO hardware it passes when
        // the listed ACPI device reports Enabled, or when the driver detector confirms core
        // support for this menu ID.
        var isCoreSupport = !DeviceModel.IsHP ||
                            DeviceStatus.Enabled == Utility.GetDeviceStatus("ACPI\\HPIC0003") ||
                            _driverDetect.IsDriverSupport(DriverEnumeration.Core, menuId);
        // The contextual driver check is consulted only when DeviceModel.IsOmen or
        // IsPavilionGaming is true; on any other device this condition passes.
        var isOmenContextualSupport = (!DeviceModel.IsOmen && !DeviceModel.IsPavilionGaming) ||
                                    _driverDetect.IsDriverSupport(DriverEnumeration.Contextual, menuId);

        // A missing application property reads as null and so counts as no error. A stored value
        // must be a bool or null, because the cast throws for any other type.
        var isSoftwareErrorState = (bool?)Application.Current.Properties[OmenHsaConsts.CAP_MODULE_CANT_LOAD] == true;
        // Looks for the named reboot-later marker in the registry; if it exists, the item is
        // reported as unsupported until it is removed.
        var isRebootRequired = SanityCheckRestartRequiredHelper.CheckRebootRegExist("OghSDKUpdateRebootLater");

        var isSupport = isCoreSupport && isOmenContextualSupport &&
                        !isSoftwareErrorState && !isRebootRequired;

        // Two gear items sharing a MenuData value share one entry; the later result replaces
        // the earlier one.
        _driverSupportMapping[menuId] = isSupport;
    }
}
