/*
 * WPF code-behind that loads its XAML layout and can set a supplied object as the DataContext its
 * bindings read.
 */
using IXVEVO.Omen.DraxLightingModule.ViewModels;
using System.Windows.Controls;

namespace IXVEVO.Omen.DraxLightingModule.Views
{
    /// <summary>
    /// DojoLightingUI.xaml 的交互逻辑
    /// </summary>
    public partial class DojoLightingUI : UserControl
    {
        public DojoLightingUI()
        {
            InitializeComponent();
        }
        public DojoLightingUI(object vm) : this()
        {
            DataContext = vm;
        }
    }
}
