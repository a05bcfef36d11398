/*
 * WPF code-behind that loads its XAML layout and can take a view model as its data context.
 */
using IXVEVO.Omen.DraxLightingModule.ViewModels;
using System.Windows.Controls;

namespace IXVEVO.Omen.DraxLightingModule.Views
{
    /// <summary>
    /// DojoKBOffModeControl.xaml 的交互逻辑
    /// </summary>
    public partial class DojoKBOffModeControl : UserControl
    {
        public DojoKBOffModeControl()
        {
            InitializeComponent();
        }
        public DojoKBOffModeControl(object vm) : this()
        {
            // Child elements inherit this DataContext, so their bindings resolve against vm.
            DataContext = vm;
        }
    }
}
