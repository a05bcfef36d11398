using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using Prism.Commands;
using Prism.Mvvm;

namespace IXVEVO.Omen.Core.UI.Common.Models
{
    /// <summary>
    /// A menu entry: its text, data, images, style, state and the command it runs with its data.
    /// </summary>
    public class MenuItem : BindableBase, IMenuItem
    {
        private string _automationPropertyName;

        public string AutomationPropertyName
        {
            get { return _automationPropertyName; }
            set { SetProperty(ref _automationPropertyName, value); }
        }

        private string _menuAutomationId;

        public string MenuAutomationId
        {
            get { return _menuAutomationId; }
            set { SetProperty(ref _menuAutomationId, value); }
        }

        private bool _menuChecked;

        public bool MenuChecked
        {
            get { return _menuChecked; }
            set { SetProperty(ref _menuChecked, value); }
        }

        private DelegateCommand<string> _menuCommand;

        public DelegateCommand<string> MenuCommand
        {
            get { return _menuCommand; }
            set { SetProperty(ref _menuCommand, value); }
        }

        private string _menuData;

        public string MenuData
        {
            get { return _menuData; }
            set { SetProperty(ref _menuData, value); }
        }

        private bool _menuEnabled = true;

        public bool MenuEnabled
        {
            get { return _menuEnabled; }
            set { SetProperty(ref _menuEnabled, value); }
        }

        private string _menuGroupName;

        public string MenuGroupName
        {
            get { return _menuGroupName; }
            set { SetProperty(ref _menuGroupName, value); }
        }

        private string _menuImage;

        public string MenuImage
        {
            get { return _menuImage; }
            set { SetProperty(ref _menuImage, value); }
        }

        private string _menuImagePressed;

        public string MenuImagePressed
        {
            get { return _menuImagePressed; }
            set { SetProperty(ref _menuImagePressed, value); }
        }

        private string _menuName;

        public string MenuName
        {
            get { return _menuName; }
            set { SetProperty(ref _menuName, value); }
        }

        private Style _menuStyle;

        public Style MenuStyle
        {
            get { return _menuStyle; }
            set { SetProperty(ref _menuStyle, value); }
        }

        private bool _menuVisibility = true;

        public bool MenuVisibility
        {
            get { return _menuVisibility; }
            set { SetProperty(ref _menuVisibility, value); }
        }

        private double _menuWidth;

        public double MenuWidth
        {
            get { return _menuWidth; }
            set { SetProperty(ref _menuWidth, value); }
        }
    }
}
