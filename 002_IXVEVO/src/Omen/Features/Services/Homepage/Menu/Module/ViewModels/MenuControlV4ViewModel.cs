/*
 * Declares a menu view model whose only member is a constructor passing every injected service,
 * unchanged and in the same order, to MenuControlV2ViewModel, so all of its behavior comes from
 * that base class.
 */
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Models;
using Prism.Events;
using Prism.Ioc;
using Prism.Regions;
using Prism.Services.Dialogs;
using IXVEVO.Omen.Core.Utilities;

namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.ViewModels
{
    public class MenuControlV4ViewModel : MenuControlV2ViewModel
    {
        /// <summary>
        /// The dialog service is optional; when a caller omits it, the base constructor receives
        /// null.
        /// </summary>
        public MenuControlV4ViewModel(
            IMenuControlModel menuControlModel,
            IRegionManager regionManager,
            IEventAggregator eventAggregator,
            IContainerExtension containerExtension,
            Prism.Modularity.IModuleCatalog moduleCatalog,
            IFeatureToggle featureToggle,
            IDialogService dialogService = null)
            : base(menuControlModel, regionManager, eventAggregator, containerExtension, moduleCatalog, featureToggle, dialogService)
        {

        }
    }
}
