namespace IXVEVO.Omen.Core.UI.Common.Models
{
    /// <summary>
    /// One entry of the hub's menus, as the menu views bind it.
    /// </summary>
    public interface IMenuItem
    {
        string MenuName { get; set; }
        string MenuData { get; set; }
        bool MenuEnabled { get; set; }
        bool MenuChecked { get; set; }
        bool MenuVisibility { get; set; }
    }
}
