/*
 * WPF code-behind that loads the control's XAML layout and can optionally bind it to a supplied
 * view model.
 */
using IXVEVO.Omen.DraxLightingModule.ViewModels;
using System.Windows.Controls;

namespace IXVEVO.Omen.DraxLightingModule.Views
{
    /// <summary>
    /// Interaction logic for DojoKBAnimationModeControl.xaml
    /// </summary>
    public partial class DojoKBAnimationModeControl : UserControl
    {
        public DojoKBAnimationModeControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// This chains to the parameterless constructor, so the layout exists before DataContext is
        /// set.
        /// </summary>
        public DojoKBAnimationModeControl(object vm) : this()
        {
            DataContext = vm;
        }
    }
}
