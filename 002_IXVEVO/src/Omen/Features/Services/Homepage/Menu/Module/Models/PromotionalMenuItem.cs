/*
 * A menu item for a promotional entry. It carries join and remove commands that take the item
 * itself, the optional service it advertises, and a menu type that raises change notifications
 * through SetProperty.
 */
using Prism.Commands;
using IXVEVO.Omen.Core.Common.CloudService;
using IXVEVO.Omen.Core.UI.Common.Enums;
using IXVEVO.Omen.Core.UI.Common.Models;

namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Models
{
    public class PromotionalMenuItem : MenuItem
    {
        public DelegateCommand<PromotionalMenuItem> JoinCommand { get; set; }
        public DelegateCommand<PromotionalMenuItem> RemoveCommand { get; set; }

        public OptionalService OptionalServiceInfo { get; set; }

        private MenuType _menuType;
        public MenuType MenuType
        {
            get => _menuType;
            set => SetProperty(ref _menuType, value);
        }
    }
}
