/*
 * WPF code-behind that builds the control from XAML and can set a supplied view model as its
 * DataContext.
 */
using IXVEVO.Omen.DraxLightingModule.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace IXVEVO.Omen.DraxLightingModule.Views
{
    /// <summary>
    /// Interaction logic for KBStaticModeControl.xaml
    /// </summary>
    public partial class KBStaticModeControl : UserControl
    {
        public KBStaticModeControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The object parameter is not type-checked, so any value, including null, becomes the
        /// DataContext.
        /// </summary>
        public KBStaticModeControl(object vm) : this()
        {
            this.DataContext = vm;
        }
    }
}
