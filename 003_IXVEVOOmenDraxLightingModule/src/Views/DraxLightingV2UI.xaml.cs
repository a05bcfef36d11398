/*
 * WPF code-behind that loads its XAML layout and, through the overload, binds it to a view model
 * object supplied by the caller.
 */
using System.Windows.Controls;

namespace IXVEVO.Omen.DraxLightingModule.Views
{
    /// <summary>
    /// Interaction logic for DraxLightingV2UI.xaml
    /// </summary>
    public partial class DraxLightingV2UI : UserControl
    {
        public DraxLightingV2UI()
        {
            this.InitializeComponent();
        }



        public DraxLightingV2UI(object vm) : this()
        {
            this.DataContext = vm;
        }
    }
}
