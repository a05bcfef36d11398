namespace IXVEVO.Omen.DraxLightingModule.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ChassisStaticRegularControl.xaml
    /// </summary>
    public partial class ChassisStaticRegularControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChassisStaticRegularControl"/> class.
        /// </summary>
        public ChassisStaticRegularControl()
        {
            // Loads the XAML for the regular chassis static view. It must run before any named
            // element in it is used.
            this.InitializeComponent();
        }
    }
}
