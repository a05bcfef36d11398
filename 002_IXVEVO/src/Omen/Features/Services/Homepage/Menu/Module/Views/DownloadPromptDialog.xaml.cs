/*
 * Code-behind for the download prompt view; it only loads its XAML.
 */
using System.Windows.Controls;

namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Views
{

    public partial class DownloadPromptDialog : UserControl
    {
        public DownloadPromptDialog()
        {
            InitializeComponent();
        }
    }
}
