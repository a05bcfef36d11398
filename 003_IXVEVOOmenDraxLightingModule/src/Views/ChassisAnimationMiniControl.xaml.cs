namespace IXVEVO.Omen.DraxLightingModule.Views
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ChassisAnimationMiniControl.xaml
    /// </summary>
    public partial class ChassisAnimationMiniControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChassisAnimationMiniControl"/> class.
        /// </summary>
        public ChassisAnimationMiniControl()
        {
            // Loads the XAML for the mini chassis animation view. It must run before any named
            // element in it is used.
            this.InitializeComponent();
        }
    }
}
