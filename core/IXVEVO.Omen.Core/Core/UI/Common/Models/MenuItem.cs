using System.Windows;
using Prism.Commands;
using Prism.Mvvm;

namespace IXVEVO.Omen.Core.UI.Common.Models
{
    /// <summary>
    /// A menu entry; every property notifies the view when it changes.
    /// </summary>
    public class MenuItem : BindableBase, IMenuItem
    {
        private string _menuAutomationId;
        private string _menuName;
        private string _menuImage;
        private string _menuImagePressed;
        private string _menuData;
        private Style _menuStyle;
        private DelegateCommand<string> _menuCommand;
        private bool _menuEnabled = true;
        private bool _menuChecked;
        private bool _menuVisibility = true;
        private double _menuWidth;
        private string _menuGroupName;
        private string _automationPropertyName;

        public string MenuAutomationId { get => _menuAutomationId; set => SetProperty(ref _menuAutomationId, value); }
        public string MenuName { get => _menuName; set => SetProperty(ref _menuName, value); }
        public string MenuImage { get => _menuImage; set => SetProperty(ref _menuImage, value); }
        public string MenuImagePressed { get => _menuImagePressed; set => SetProperty(ref _menuImagePressed, value); }
        public string MenuData { get => _menuData; set => SetProperty(ref _menuData, value); }
        public Style MenuStyle { get => _menuStyle; set => SetProperty(ref _menuStyle, value); }
        public DelegateCommand<string> MenuCommand { get => _menuCommand; set => SetProperty(ref _menuCommand, value); }
        public bool MenuEnabled { get => _menuEnabled; set => SetProperty(ref _menuEnabled, value); }
        public bool MenuChecked { get => _menuChecked; set => SetProperty(ref _menuChecked, value); }
        public bool MenuVisibility { get => _menuVisibility; set => SetProperty(ref _menuVisibility, value); }
        public double MenuWidth { get => _menuWidth; set => SetProperty(ref _menuWidth, value); }
        public string MenuGroupName { get => _menuGroupName; set => SetProperty(ref _menuGroupName, value); }
        public string AutomationPropertyName { get => _automationPropertyName; set => SetProperty(ref _automationPropertyName, value); }
    }
}
