/*
 * Declares the read-write properties that a menu entry exposes to the views: names, images, flags
 * for enabled, checked and shown, several commands, and a width. MenuItem implements it with
 * change notification. Collections such as combo-box sources, theme buttons and direction buttons
 * hold their entries through this interface.
 */
using System.Windows;
using System.Windows.Input;
using Prism.Commands;

namespace IXVEVO.Omen.Core.UI.Common.Models
{
    /// <summary>
    /// One entry of the hub's menus, as the menu views bind it.
    /// </summary>
    public interface IMenuItem
    {
        string MenuAutomationId { get; set; }
        string MenuName { get; set; }
        string MenuImage { get; set; }
        string MenuImagePressed { get; set; }
        string HomeImage { get; set; }
        string MenuData { get; set; }
        Style MenuStyle { get; set; }
        DelegateCommand<string> MenuCommand { get; set; }
        ICommand MenuTabCommand { get; set; }
        DelegateCommand<string> LeftNavMenuCommand { get; set; }
        bool LoginRequired { get; set; }
        bool MenuEnabled { get; set; }
        bool MenuChecked { get; set; }
        string BadgeImage { get; set; }
        string CriticalImage { get; set; }
        string ChevronImage { get; set; }
        /// <summary>
        /// Passes the entry itself to the command, unlike MenuCommand and LeftNavMenuCommand, which
        /// take a string.
        /// </summary>
        DelegateCommand<IMenuItem> ChevronClick { get; set; }
        /// <summary>
        /// Uses Visibility values rather than booleans; MenuItem starts this one at Collapsed.
        /// </summary>
        Visibility IsChevronEnabled { get; set; }
        Visibility IsSubMenuEnabled { get; set; }
        bool NewVisibility { get; set; }
        bool IsPrime { get; set; }
        string MenuDescription { get; set; }
        string NewUpdatesCount { get; set; }
        bool NewUpdatesCountVisibility { get; set; }
        bool MenuVisibility { get; set; }
        double MenuWidth { get; set; }
    }
}
