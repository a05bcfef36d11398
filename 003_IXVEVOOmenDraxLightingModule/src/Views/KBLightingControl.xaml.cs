/*
 * WPF code-behind whose constructors load the XAML layout; the overload also assigns the given
 * object as the DataContext.
 */
using IXVEVO.Omen.DraxLightingModule.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace IXVEVO.Omen.DraxLightingModule.Views
{
    /// <summary>
    /// Interaction logic for KBLightingControl.xaml
    /// </summary>
    public partial class KBLightingControl : UserControl
    {
        #region Constructors

        public KBLightingControl()
        {
            // This creates the XAML-declared elements; without this call the control renders
            // nothing and its named elements stay null.
            this.InitializeComponent();
        }

        public KBLightingControl(object vm) : this()
        {
            this.DataContext = vm;
        }

        #endregion
    }
}
