namespace IXVEVO.Omen.DraxLightingModule.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ChassisOffRegularControl.xaml
    /// </summary>
    public partial class ChassisOffRegularControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChassisOffRegularControl"/> class.
        /// </summary>
        public ChassisOffRegularControl()
        {
            // Loads the XAML for the regular chassis off view. It must run before any named
            // element in it is used.
            this.InitializeComponent();
        }
    }
}
