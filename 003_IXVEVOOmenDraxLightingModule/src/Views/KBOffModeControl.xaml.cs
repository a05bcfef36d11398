/*
 * WPF code-behind that loads the control's XAML layout and lets a caller pass in a view model for
 * binding.
 */
using IXVEVO.Omen.DraxLightingModule.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace IXVEVO.Omen.DraxLightingModule.Views
{
    /// <summary>
    /// Interaction logic for KBOffModeControl.xaml
    /// </summary>
    public partial class KBOffModeControl : UserControl
    {
        public KBOffModeControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// DataContext flows down to child elements, so child bindings without their own source
        /// resolve against vm.
        /// </summary>
        public KBOffModeControl(object vm) : this()
        {
            this.DataContext = vm;
        }
    }
}
