/*
 * Code-behind for a WPF menu user control: it builds the XAML content, loads the localized
 * resource dictionary, and once loaded gives keyboard focus to the toggle button in the features
 * list's first item.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using IXVEVO.Omen.Core.UI.Common;
using IXVEVO.Omen.Core.UI.Common.Utilities;
using static IXVEVO.Omen.Core.UI.Common.CommonUIHelpers;

namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Views
{
    /// <summary>
    /// Interaction logic for MenuControlV2.xaml
    /// </summary>
    public partial class MenuControlV2 : UserControl
    {
        public MenuControlV2()
        {
            InitializeComponent();

            Loaded += new RoutedEventHandler(MenuControl_Loaded);

            LocalizationUtility.LoadLocalizedResourceDictionary();

        }

        private void MenuControl_Loaded(object sender, RoutedEventArgs e)
        {
            var toggle = FindVisualChild<ToggleButton>(FeaturesList.ItemContainerGenerator.ContainerFromIndex(0) as ContentPresenter);
            // The null-conditional call skips focusing when no toggle button is found in the first
            // item.
            toggle?.Focus();
        }
    }
}
