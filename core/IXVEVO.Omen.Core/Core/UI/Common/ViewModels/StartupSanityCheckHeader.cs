using IXVEVO.Omen.Core.UI.Common.Enums;
using IXVEVO.Omen.Core.UI.Common.Models;

namespace IXVEVO.Omen.Core.UI.Common.ViewModels
{
    /// <summary>
    /// The header of a message dialog: a menu item with a background kind.
    /// </summary>
    public class StartupSanityCheckHeader : MenuItem
    {
        private HeaderBackgroundTypes _headerBackgroundType;

        public HeaderBackgroundTypes HeaderBackgroundType
        {
            get => _headerBackgroundType;
            set => SetProperty(ref _headerBackgroundType, value);
        }
    }
}
