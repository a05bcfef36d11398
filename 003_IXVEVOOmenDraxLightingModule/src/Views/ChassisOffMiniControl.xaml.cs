namespace IXVEVO.Omen.DraxLightingModule.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ChassisOffMiniControl.xaml
    /// </summary>
    public partial class ChassisOffMiniControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChassisOffMiniControl"/> class.
        /// </summary>
        public ChassisOffMiniControl()
        {
            // Loads the XAML for the mini chassis off view. It must run before any named element
            // in it is used.
            this.InitializeComponent();
        }
    }
}
