using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.ViewModels;
using Prism.Events;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Regions;
using IXVEVO.Omen.Core.Common.Events;
using static IXVEVO.Omen.Core.Common.Events.Mediator;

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
