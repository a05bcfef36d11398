/*
 * Fields, commands and one property for a partial view-model class behind a multi-level menu,
 * using Prism's bindable base, delegate commands and dialog service. The public constructor builds
 * a fresh MenuStore and two OCCCommonStore objects and passes them, with the injected services, to
 * another constructor in the class. Changing HasLightSyncAccessory publishes
 * UpdateFeatureServiceMenu so that listeners can rebuild the feature menu.
 */
using Prism.Commands;
using Prism.Mvvm;
using Prism.Services.Dialogs;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Events;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Utils;
using static IXVEVO.Omen.Core.Model.Device.Models.DeviceEnums;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.Core.Utilities;
using static IXVEVO.Omen.Core.Common.Events.Mediator;
using IXVEVO.Omen.Core.Utilities.RegistryProvider;
using IXVEVO.Omen.MSStoreInstall;
using IXVEVO.Omen.Core.UI.Common.Utilities;

namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Models;

public partial class MenuControlModel : BindableBase, IMenuControlModel
{
    #region member variables
    private readonly MSStorePackageManager _packageManager;

    private readonly MenuStore _menuStore;

    private readonly OCCCommonStore _oCCCommonStore;

    private readonly IOCCCommonStore _iOCCCommonStore;

    private readonly IDialogService _dialogService;

    private readonly IConfigAccess _configAccess;

    private readonly MarketPlaceRegistrationHelper _marketPlaceRegistrationHelper;

    private bool _navigateFromLogin = false;

    private int _cachedItemsToRemove;

    private int _cachedItemStartIndex;

    private bool _hasLightSyncAccessory = false;
    #endregion

    /// <summary>
    /// Provides a value whether device has light sync accessory
    /// </summary>
    public bool HasLightSyncAccessory
    {
        get => _hasLightSyncAccessory;
        set
        {
            // The comparison is taken before assigning, because afterwards the old value is gone;
            // assigning the value already held publishes nothing.
            var check = _hasLightSyncAccessory != value;
            _hasLightSyncAccessory = value;
            if (check)
            {
                // The event carries no payload, so subscribers must read the current state
                // themselves.
                EventAggregator.GetEvent<UpdateFeatureServiceMenu>().Publish();
            }
        }
    }

    internal const string IS_HOST_REG_KEY = "IsHost";

    private string _currentTopLevelControl;

    private string _currentModule;

    internal ObservableCollection<MultilevelMenuItem> _featureButtonCollection;

    internal ObservableCollection<MultilevelMenuItem> _gearButtonCollection;

    internal ObservableCollection<MultilevelMenuItem> _homeButtonCollection;

    internal ObservableCollection<MultilevelMenuItem> _overlaysButtonCollection;

    private ObservableCollection<MultilevelMenuItem> _updateButtonCollection;

    private Dictionary<DeviceFeature, IMenuItem> _featureToMenuItemDictionary;

    private DelegateCommand<string> _privacyButtonCommand;

    private DelegateCommand<string> _helpClickCommand;

    private DelegateCommand<string> _feedbackClickCommand;

    private DelegateCommand<string> _supportClickCommand;

    private DelegateCommand<string> _secondLevelLeftNavItemClickCommand;

    private DelegateCommand<string> _secondLevelTabCommand;

    private DelegateCommand<string> _secondLevelItemClickCommand;

    private Dictionary<string, bool> _driverSupportMapping;

    private DelegateCommand<string[]> _topPromotionalCommand;

    private DelegateCommand<string[]> _topRecommendedCommand;

    private DelegateCommand<string[]> _topMenuCommand;

    private DelegateCommand<string[]> _topMenuAnalyticsCommand;

    private readonly DelegateCommand<IMenuItem> _chevronClickCommand;

    private DelegateCommand<string> _topMenuHelperCommand;

    private DelegateCommand<string> _joinNowCommand;

    private DelegateCommand<SecondLevelMenuItem> _overflowMenuCommand;

    /// <summary>
    /// Holds the command to remove an offer
    /// </summary>
    private DelegateCommand<PromotionalMenuItem> _removeOfferCommand;

    /// <summary>
    /// Holds the command to join an offer
    /// </summary>
    private DelegateCommand<PromotionalMenuItem> _joinOfferCommand;
    /// <summary>
    /// Evaluates to the literal text of its own name through nameof, so renaming the property also
    /// changes the string it returns.
    /// </summary>
    private static string MARKETPLACE_SETTINGS => nameof(MARKETPLACE_SETTINGS);


    /// <summary>
    /// Two separate OCCCommonStore objects are created, one typed as IOCCCommonStore and one as the
    /// concrete class, so the chained constructor receives distinct instances. The cast fixes the
    /// first argument's static type, which is what overload resolution uses to pick the chained
    /// constructor.
    /// </summary>
    public MenuControlModel(IDialogService dialogService, IConfigAccess configAccess, 
        IRegistryService registryService) : this(new MenuStore(), (IOCCCommonStore)new OCCCommonStore(), new OCCCommonStore(), dialogService, configAccess, registryService)
    {
    }

}
