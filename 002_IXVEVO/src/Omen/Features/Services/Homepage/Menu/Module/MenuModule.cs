using IXVEVO.Omen.Core.Analytics;
using IXVEVO.Omen.Core.Analytics.Abstractions;
using IXVEVO.Omen.Core.Common.Consts;
using IXVEVO.Omen.Core.Common.Events;
using IXVEVO.Omen.Core.Common.Events.Mediator;
using IXVEVO.Omen.Core.Utilities.Extensions;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.ViewModels;
using Prism.Events;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Regions;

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
    }
}
