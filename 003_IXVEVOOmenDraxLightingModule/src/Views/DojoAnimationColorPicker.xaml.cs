/*
 * WPF code-behind for a user control that has no logic of its own beyond loading its XAML-defined
 * layout.
 */
using IXVEVO.Omen.DraxLightingModule.ViewModels;
using System.Windows.Controls;


namespace IXVEVO.Omen.DraxLightingModule.Views
{
    /// <summary>
    /// DojoAnimationColorPicker.xaml 的交互逻辑
    /// </summary>
    public partial class DojoAnimationColorPicker : UserControl
    {
        public DojoAnimationColorPicker()
        {
            InitializeComponent();
        }
    }
}
