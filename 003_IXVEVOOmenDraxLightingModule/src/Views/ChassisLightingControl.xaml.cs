using System.Windows.Controls;

namespace IXVEVO.Omen.DraxLightingModule.Views
{
    /// <summary>
    /// Interaction logic for ChassisLightingControl.xaml
    /// </summary>
    public partial class ChassisLightingControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChassisLightingControl"/> class.
        /// </summary>
        public ChassisLightingControl()
        {
            // Loads the XAML for the chassis lighting view. It must run before any named element
            // in it is used.
            this.InitializeComponent();
        }
    }
}
