namespace IXVEVO.Omen.DraxLightingModule.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ChassisOffControl.xaml
    /// </summary>
    public partial class ChassisOffControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChassisOffControl"/> class.
        /// </summary>
        public ChassisOffControl()
        {
            // Loads the XAML for the chassis off view. It must run before any named element in it
            // is used.
            this.InitializeComponent();
        }
    }
}
