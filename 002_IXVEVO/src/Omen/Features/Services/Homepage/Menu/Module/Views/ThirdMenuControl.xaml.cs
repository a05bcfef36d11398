/*
 * Code-behind for the third-level menu bar; it only loads its XAML.
 */
using System.Windows.Controls;

namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Views
{

    public partial class ThirdMenuControl : UserControl
    {
        public ThirdMenuControl()
        {
            InitializeComponent();
        }
    }
}
