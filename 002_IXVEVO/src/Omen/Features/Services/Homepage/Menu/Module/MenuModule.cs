using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Models;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.ViewModels;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Views;
using Prism.Events;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Regions;
using IXVEVO.Omen.Core.Common.Events;
using static IXVEVO.Omen.Core.Common.Events.Mediator;
using IXVEVO.Omen.Core.Analytics;
using IXVEVO.Omen.Core.UI.Common;

namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module
{
    /// <summary>
    /// Prism module entry point for the menu feature. The constructor takes no dependencies.
    /// </summary>
    public class MenuModule : IModule
    {

        public MenuModule()
        {

        }

        /// <summary>
        /// One menu model is shared by every menu view; the download prompt opens by its name.
        /// </summary>
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            containerRegistry.RegisterSingleton<IMenuControlModel, MenuControlModel>();
            containerRegistry.RegisterDialog<DownloadPromptDialog, DownloadPromptViewModel>("DownloadPromptDialog");
        }

        /// <summary>
        /// The left menu, the sub-menu bar and the third-level bar go into the shell's menu regions.
        /// </summary>
        public void OnInitialized(IContainerProvider containerProvider)
        {
            var regionManager = containerProvider.Resolve<IRegionManager>();
            regionManager.RegisterViewWithRegion(CommonRegionConsts.MenuRegion, typeof(MenuControlV4));
            regionManager.RegisterViewWithRegion(CommonRegionConsts.SubMenuRegion, typeof(SubMenuControl));
            regionManager.RegisterViewWithRegion(CommonRegionConsts.ThirdMenuRegion, typeof(ThirdMenuControl));
        }
    }
}
