/*
 * Menu item subclass that adds one settable flag, which is false unless assigned.
 */
using IXVEVO.Omen.Core.UI.Common.Models;

namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Models
{
    public class ThirdLevelMenuItem : MenuItem
    {
        public bool MenuRequestLoadingModule {get; set; } = false;
    }
}
