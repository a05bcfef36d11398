namespace IXVEVO.Omen.DraxLightingModule.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ChassisAnimationControl.xaml
    /// </summary>
    public partial class ChassisAnimationControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChassisAnimationControl"/> class.
        /// </summary>
        public ChassisAnimationControl()
        {
            // Loads the XAML for the chassis animation view. It must run before any named element
            // in it is used.
            this.InitializeComponent();
        }
    }
}
