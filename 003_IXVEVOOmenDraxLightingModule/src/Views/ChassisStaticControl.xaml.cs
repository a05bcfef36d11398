namespace IXVEVO.Omen.DraxLightingModule.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ChassisStaticControl.xaml
    /// </summary>
    public partial class ChassisStaticControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChassisStaticControl"/> class.
        /// </summary>
        public ChassisStaticControl()
        {
            // Loads the XAML for the chassis static view. It must run before any named element in
            // it is used.
            this.InitializeComponent();
        }
    }
}
