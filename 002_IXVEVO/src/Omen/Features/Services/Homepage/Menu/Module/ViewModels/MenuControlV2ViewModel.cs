/*
 * Exposes the menu's collections for binding, taken from IMenuControlModel once in the
 * constructor. The gear and feature lists are replaced wholesale when GearListChanged,
 * ServiceListChanged or UpdateFeatureServiceMenu is published, and the replacement is raised as a
 * property change so bindings move to the new collection. The home and update lists have setters,
 * but nothing in this class reassigns them after construction. The marketplace, overlays and
 * helper lists are fixed references, so only changes inside those collections reach the view.
 */
using System.Collections.ObjectModel;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.Core.Utilities;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Events;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Models;
using Prism.Events;
using Prism.Ioc;
using Prism.Mvvm;
using Prism.Regions;
using Prism.Services.Dialogs;

namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.ViewModels
{
    /// <summary>
    /// The menu's lists as the V2/V4 views show them: taken from the shared menu model, and
    /// replaced when the model publishes a rebuilt gear or service list.
    /// </summary>
    public class MenuControlV2ViewModel : BindableBase
    {
        private readonly IMenuControlModel _menuControlModel;
        private ObservableCollection<MultilevelMenuItem> _homeCollection;
        private ObservableCollection<MultilevelMenuItem> _featureCollection;
        private ObservableCollection<MultilevelMenuItem> _gearCollection;
        private ObservableCollection<MultilevelMenuItem> _updateCollection;

        public MenuControlV2ViewModel(
            IMenuControlModel menuControlModel,
            IRegionManager regionManager,
            IEventAggregator eventAggregator,
            IContainerExtension containerExtension,
            Prism.Modularity.IModuleCatalog moduleCatalog,
            IFeatureToggle featureToggle,
            IDialogService dialogService = null)
        {
            _menuControlModel = menuControlModel;
            HomeCollection = menuControlModel.GetHomeCollection();
            FeatureCollection = menuControlModel.GetFeatureCollection();
            GearCollection = menuControlModel.GetGearCollection();
            UpdateCollection = menuControlModel.GetUpdateCollection();
            MarketPlaceCollection = menuControlModel.GetMarketPlaceCollection();
            OverlaysCollection = menuControlModel.GetOverlaysCollection();
            // The helper list is a new collection built from the model's helper dictionary values,
            // in the dictionary's enumeration order, with HelpMenuItem added last. Later changes
            // to the dictionary do not reach it.
            HelperCollection = new ObservableCollection<IMenuItem>(menuControlModel.GetHelperDictionary().Values) { menuControlModel.HelpMenuItem };

            // ThreadOption.UIThread runs the assignment, and the PropertyChanged it raises, on the
            // UI thread even when the event is published from a background thread.
            eventAggregator.GetEvent<GearListChanged>().Subscribe(gear => GearCollection = gear, ThreadOption.UIThread);
            eventAggregator.GetEvent<ServiceListChanged>().Subscribe(services => FeatureCollection = services, ThreadOption.UIThread);
            // This event carries no list, unlike ServiceListChanged, so the feature collection is
            // fetched again from the model.
            eventAggregator.GetEvent<UpdateFeatureServiceMenu>().Subscribe(() => FeatureCollection = _menuControlModel.GetFeatureCollection(), ThreadOption.UIThread);
        }

        public ObservableCollection<MultilevelMenuItem> HomeCollection
        {
            get => _homeCollection;
            // SetProperty raises PropertyChanged only when the new reference differs from the
            // current one.
            set => SetProperty(ref _homeCollection, value);
        }

        public ObservableCollection<MultilevelMenuItem> FeatureCollection
        {
            get => _featureCollection;
            set => SetProperty(ref _featureCollection, value);
        }

        public ObservableCollection<MultilevelMenuItem> GearCollection
        {
            get => _gearCollection;
            set => SetProperty(ref _gearCollection, value);
        }

        public ObservableCollection<MultilevelMenuItem> UpdateCollection
        {
            get => _updateCollection;
            set => SetProperty(ref _updateCollection, value);
        }

        /// <summary>Filled later by the model when the marketplace is on.</summary>
        public ObservableCollection<MultilevelMenuItem> MarketPlaceCollection { get; }

        public ObservableCollection<MultilevelMenuItem> OverlaysCollection { get; }

        /// <summary>Support, feedback, privacy (when analytics are on) and help.</summary>
        public ObservableCollection<IMenuItem> HelperCollection { get; }
    }
}
