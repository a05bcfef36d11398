namespace IXVEVO.Omen.Core.UI.Common.Models
{
    /// <summary>
    /// A button, tab or entry of one of the hub's menus.
    /// </summary>
    public interface IMenuItem
    {
        bool MenuChecked { get; set; }

        string MenuData { get; set; }

        bool MenuEnabled { get; set; }

        string MenuName { get; set; }

        bool MenuVisibility { get; set; }
    }
}
