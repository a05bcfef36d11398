/*
 * WPF code-behind: one constructor loads the XAML layout, and the other also sets a given object
 * as the DataContext for its bindings.
 */
using IXVEVO.Omen.DraxLightingModule.ViewModels;
using System.Windows.Controls;

namespace IXVEVO.Omen.DraxLightingModule.Views
{
    /// <summary>
    /// DojoKBLightingControl.xaml 的交互逻辑
    /// </summary>
    public partial class DojoKBLightingControl : UserControl
    {
        public DojoKBLightingControl()
        {
            InitializeComponent();
        }
        public DojoKBLightingControl(object vm) : this()
        {
            DataContext = vm;
        }
    }
}
