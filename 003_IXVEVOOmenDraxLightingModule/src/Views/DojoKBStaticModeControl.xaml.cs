/*
 * WPF code-behind whose constructors load the XAML layout; the overload also attaches a view model
 * for data binding.
 */
using IXVEVO.Omen.DraxLightingModule.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace IXVEVO.Omen.DraxLightingModule.Views
{
    /// <summary>
    /// DojoKBStaticModeControl.xaml 的交互逻辑
    /// </summary>
    public partial class DojoKBStaticModeControl : UserControl
    {
        public DojoKBStaticModeControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The parameter is untyped, so no particular view model type is enforced.
        /// </summary>
        public DojoKBStaticModeControl(object vm) : this()
        {
            DataContext = vm;
        }
    }
}
