using Prism.Mvvm;

namespace IXVEVO.Omen.Core.UI.Common.ViewModels
{
    /// <summary>The state of the check the hub runs before a page shows its settings again.</summary>
    public class StartupSanityCheckControlViewModel : BindableBase
    {
        private bool _isChecking;

        public bool IsChecking
        {
            get { return _isChecking; }
            set { SetProperty(ref _isChecking, value); }
        }
    }
}
