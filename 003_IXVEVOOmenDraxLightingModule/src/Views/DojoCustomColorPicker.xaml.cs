/*
 * WPF code-behind with no logic beyond a constructor that builds the control from its compiled
 * XAML.
 */
using System.Windows.Controls;

namespace IXVEVO.Omen.DraxLightingModule.Views
{
    /// <summary>
    /// DojoCustomColorPicker.xaml 的交互逻辑
    /// </summary>
    public partial class DojoCustomColorPicker : UserControl
    {
        public DojoCustomColorPicker()
        {
            InitializeComponent();
        }
    }
}
