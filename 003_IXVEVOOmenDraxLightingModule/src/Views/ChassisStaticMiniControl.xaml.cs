namespace IXVEVO.Omen.DraxLightingModule.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ChassisStaticMiniControl.xaml
    /// </summary>
    public partial class ChassisStaticMiniControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChassisStaticMiniControl"/> class.
        /// </summary>
        public ChassisStaticMiniControl()
        {
            // Loads the XAML for the mini chassis static view. It must run before any named
            // element in it is used.
            this.InitializeComponent();
        }
    }
}
