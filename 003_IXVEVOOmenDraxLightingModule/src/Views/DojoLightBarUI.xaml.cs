/*
 * WPF code-behind that only loads its XAML layout; no constructor here sets its DataContext.
 */
using IXVEVO.Omen.DraxLightingModule.ViewModels;
using System.Windows.Controls;

namespace IXVEVO.Omen.DraxLightingModule.Views
{
    /// <summary>
    /// DojoLightBarUI.xaml 的交互逻辑
    /// </summary>
    public partial class DojoLightBarUI : UserControl
    {
        public DojoLightBarUI()
        {
            InitializeComponent();
        }
    }
}
