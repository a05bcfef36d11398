/*
 * View model for the profile-manager button. Its command publishes the click on the shared
 * ProfileBarEvents singleton instead of raising a local event, so any subscriber to that bus hears
 * it. The visibility property raises change notification through SetProperty for binding.
 */
using System.Windows;
using IXVEVO.Omen.SDKs.OmenProfilesToolbar.Events;
using Prism.Commands;
using Prism.Mvvm;

namespace IXVEVO.Omen.SDKs.OmenProfilesToolbar.ViewModels
{
    public class ProfileManagerButtonViewModel : BindableBase
    {
        public DelegateCommand GoToProfileManagerCommand { get; private set; }

        private Visibility _profileVisibility;

        /// <summary>
        /// Property for visibility of the profile.
        /// </summary>
        public Visibility ProfileVisibility
        {
            get => _profileVisibility;
            set => SetProperty(ref _profileVisibility, value);
        }

        public ProfileManagerButtonViewModel()
        {
            // The command is created once here with no CanExecute delegate, so it is always
            // executable.
            GoToProfileManagerCommand = new DelegateCommand(GoToProfileManagerExecute);
        }

        private void GoToProfileManagerExecute()
        {
            ProfileBarEvents.Instance.PublishProfileManagerClick();
        }
    }
}
