/*
 * WPF code-behind with a single constructor that builds the control from its compiled XAML and
 * adds no other behavior.
 */
using IXVEVO.Omen.DraxLightingModule.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace IXVEVO.Omen.DraxLightingModule.Views
{
    /// <summary>
    /// DojoStaticColorPicker.xaml 的交互逻辑
    /// </summary>
    public partial class DojoStaticColorPicker : UserControl
    {
        public DojoStaticColorPicker()
        {
            InitializeComponent();
        }
    }
}
