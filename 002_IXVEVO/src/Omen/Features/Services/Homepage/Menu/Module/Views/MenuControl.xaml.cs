/*
 * Main menu view. The constructor reloads localized resources after loading the XAML, and once the
 * control is loaded it gives keyboard focus to the toggle button in the first list item.
 */
using IXVEVO.Omen.Core.UI.Common;
using IXVEVO.Omen.Core.UI.Common.Utilities;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.ViewModels;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Views
{

    public partial class MenuControl : UserControl
    {
        public MenuControl()
        {
            InitializeComponent();
            this.Loaded += MenuControl_Loaded;

            // update the language files
            LocalizationUtility.LoadLocalizedResourceDictionary();
            
        }

        /// <summary>
        /// When no ToggleButton is found in the first container, the ?. skips focusing without
        /// raising an error.
        /// </summary>
        private void MenuControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Set the keyboard focus
            CommonUIHelpers.FindVisualChild<ToggleButton>(FeaturesList.ItemContainerGenerator.ContainerFromIndex(0) as ContentPresenter)?.Focus();
        }
    }
}
