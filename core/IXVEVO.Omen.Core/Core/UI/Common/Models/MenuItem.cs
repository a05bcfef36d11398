/*
 * Implements IMenuItem on Prism's BindableBase. Each property keeps a private field, and its
 * setter goes through SetProperty, which stores the value and raises PropertyChanged only when it
 * differs from the current one. Defaults give a new entry that is enabled and shown, with its
 * chevron collapsed and no width set. SelectedZoneMenuItem, ComboBoxMenuItem, ColorPickerMenuItem
 * and the Mini entries add their own notifying properties the same way.
 */
using System.Windows;
using System.Windows.Input;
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
        private string _homeImage;
        private string _menuData;
        private Style _menuStyle;
        private DelegateCommand<string> _menuCommand;
        private ICommand _menuTabCommand;
        private DelegateCommand<string> _leftNavMenuCommand;
        private bool _loginRequired;
        /// <summary>
        /// Entries start enabled; a builder must set false to disable one.
        /// </summary>
        private bool _menuEnabled = true;
        private bool _menuChecked;
        private string _badgeImage;
        private string _criticalImage;
        private string _chevronImage;
        private DelegateCommand<IMenuItem> _chevronClick;
        /// <summary>
        /// Collapsed by default, unlike _isSubMenuEnabled, so a chevron appears only when a builder
        /// sets this to Visible.
        /// </summary>
        private Visibility _isChevronEnabled = Visibility.Collapsed;
        // Visible unless set: the menu collapses each drawer it builds, and an optional app's Install entry shows.
        private Visibility _isSubMenuEnabled;
        private bool _newVisibility;
        private bool _isPrime;
        private string _menuDescription;
        private string _newUpdatesCount;
        private bool _newUpdatesCountVisibility;
        /// <summary>
        /// Shown by default; a builder must set false to hide the entry.
        /// </summary>
        private bool _menuVisibility = true;
        /// <summary>
        /// NaN stands for no explicit width. When bound to a WPF Width it leaves sizing to layout.
        /// </summary>
        private double _menuWidth = double.NaN;
        /// <summary>
        /// This field and the next are not part of IMenuItem, so code holding only the interface
        /// cannot reach them.
        /// </summary>
        private string _menuGroupName;
        private string _automationPropertyName;

        /// <summary>
        /// SetProperty compares with the default equality for the type. Assigning an equal string
        /// again raises no notification, and assigning the same command instance is also ignored.
        /// </summary>
        public string MenuAutomationId { get => _menuAutomationId; set => SetProperty(ref _menuAutomationId, value); }
        public string MenuName { get => _menuName; set => SetProperty(ref _menuName, value); }
        public string MenuImage { get => _menuImage; set => SetProperty(ref _menuImage, value); }
        public string MenuImagePressed { get => _menuImagePressed; set => SetProperty(ref _menuImagePressed, value); }
        public string HomeImage { get => _homeImage; set => SetProperty(ref _homeImage, value); }
        public string MenuData { get => _menuData; set => SetProperty(ref _menuData, value); }
        public Style MenuStyle { get => _menuStyle; set => SetProperty(ref _menuStyle, value); }
        public DelegateCommand<string> MenuCommand { get => _menuCommand; set => SetProperty(ref _menuCommand, value); }
        public ICommand MenuTabCommand { get => _menuTabCommand; set => SetProperty(ref _menuTabCommand, value); }
        public DelegateCommand<string> LeftNavMenuCommand { get => _leftNavMenuCommand; set => SetProperty(ref _leftNavMenuCommand, value); }
        public bool LoginRequired { get => _loginRequired; set => SetProperty(ref _loginRequired, value); }
        public bool MenuEnabled { get => _menuEnabled; set => SetProperty(ref _menuEnabled, value); }
        public bool MenuChecked { get => _menuChecked; set => SetProperty(ref _menuChecked, value); }
        public string BadgeImage { get => _badgeImage; set => SetProperty(ref _badgeImage, value); }
        public string CriticalImage { get => _criticalImage; set => SetProperty(ref _criticalImage, value); }
        public string ChevronImage { get => _chevronImage; set => SetProperty(ref _chevronImage, value); }
        public DelegateCommand<IMenuItem> ChevronClick { get => _chevronClick; set => SetProperty(ref _chevronClick, value); }
        public Visibility IsChevronEnabled { get => _isChevronEnabled; set => SetProperty(ref _isChevronEnabled, value); }
        public Visibility IsSubMenuEnabled { get => _isSubMenuEnabled; set => SetProperty(ref _isSubMenuEnabled, value); }
        public bool NewVisibility { get => _newVisibility; set => SetProperty(ref _newVisibility, value); }
        public bool IsPrime { get => _isPrime; set => SetProperty(ref _isPrime, value); }
        public string MenuDescription { get => _menuDescription; set => SetProperty(ref _menuDescription, value); }
        public string NewUpdatesCount { get => _newUpdatesCount; set => SetProperty(ref _newUpdatesCount, value); }
        public bool NewUpdatesCountVisibility { get => _newUpdatesCountVisibility; set => SetProperty(ref _newUpdatesCountVisibility, value); }
        public bool MenuVisibility { get => _menuVisibility; set => SetProperty(ref _menuVisibility, value); }
        public double MenuWidth { get => _menuWidth; set => SetProperty(ref _menuWidth, value); }
        /// <summary>
        /// AnimationColorPickerViewModel fills this with its prefix followed by "Theme" or
        /// "Direction". Buttons of pickers with different prefixes therefore fall into different
        /// groups.
        /// </summary>
        public string MenuGroupName { get => _menuGroupName; set => SetProperty(ref _menuGroupName, value); }
        public string AutomationPropertyName { get => _automationPropertyName; set => SetProperty(ref _automationPropertyName, value); }
    }
}
