namespace IXVEVO.Omen.DraxLightingModule.Views
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ChassisAnimationRegularControl.xaml
    /// </summary>
    public partial class ChassisAnimationRegularControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChassisAnimationRegularControl"/> class.
        /// </summary>
        public ChassisAnimationRegularControl()
        {
            // Loads the XAML for the regular chassis animation view. It must run before any named
            // element in it is used.
            this.InitializeComponent();
        }
    }
}
