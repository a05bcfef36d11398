/*
 * Code-behind for a WPF menu user control that builds its XAML, loads localized resources, and
 * focuses the first feature's toggle button once the control has loaded.
 */
namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Views
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using IXVEVO.Omen.Core.UI.Common;
    using static IXVEVO.Omen.Core.UI.Common.CommonUIHelpers;
    using IXVEVO.Omen.Core.UI.Common.Utilities;

    /// <summary>
    /// Interaction logic for MenuControlV4.xaml
    /// </summary>
    public partial class MenuControlV4 : UserControl
    {
        public MenuControlV4()
        {
            InitializeComponent();

            // Focus is set in Loaded rather than here, because item containers exist only after
            // the control joins the visual tree.
            Loaded += new RoutedEventHandler(MenuControl_Loaded);

            LocalizationUtility.LoadLocalizedResourceDictionary();

        }

        private void MenuControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Only index 0 is searched, so focus lands on the first feature's toggle or nowhere.
            var toggle = FindVisualChild<ToggleButton>(FeaturesList.ItemContainerGenerator.ContainerFromIndex(0) as ContentPresenter);
            toggle?.Focus();
        }
    }
}
