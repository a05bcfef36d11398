/*
 * WPF code-behind: the default constructor loads the XAML layout, and the overload also sets a
 * view model.
 */
using IXVEVO.Omen.DraxLightingModule.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace IXVEVO.Omen.DraxLightingModule.Views
{
    /// <summary>
    /// Interaction logic for KBAnimationModeControl.xaml
    /// </summary>
    public partial class KBAnimationModeControl : UserControl
    {
        public KBAnimationModeControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// InitializeComponent has already run via this(), so the XAML bindings pick up vm as their
        /// source.
        /// </summary>
        public KBAnimationModeControl(object vm) : this()
        {
            this.DataContext = vm;
        }
    }
}
