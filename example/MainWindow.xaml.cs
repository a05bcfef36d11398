using System;
using System.Diagnostics;
using System.Windows;
using Hp.Omen.SDKs;
using IXVEVO.Omen.Core.Common.Events;
using IXVEVO.Omen.Core.Common.Events.FeatureEvents;
using IXVEVO.Omen.Core.Common.Events.UIEvents;
using IXVEVO.Omen.Core.UI.Common.Events;
using IXVEVO.Omen.Features.Services.Supports.Module.Events;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Events;
using IXVEVO.Omen.Features.Services.Profiles.Common.ProfileService;
using IXVEVO.Omen.SDKs.OmenProfilesToolbar.Events;
using IXVEVO.Omen.SDKs.OmenProfilesToolbar.Utilities;

namespace IXVEVO.Example
{
    /// <summary>
    /// Hands the toolbar an in-memory profile provider and a user id and answers its four events. The
    /// toolbar raises them on thread-pool threads, so the handlers go back to the dispatcher.
    /// </summary>
    public partial class MainWindow : Window
    {
        private const string UserId = "example-user";
        private readonly InMemoryProfileProvider _provider = new InMemoryProfileProvider();

        public MainWindow()
        {
            LoggingUtility.LogInfoEvent += (sender, message) => Trace.WriteLine("toolbar: " + message);
            LoggingUtility.LogErrorEvent += (sender, message) => Trace.WriteLine("toolbar error: " + message);

            _provider.AddProfile(UserId, "Racing");
            _provider.AddProfile(UserId, "Shooter");
            // The hub's starting profile; the toolbar selects it once it has listed the profiles.
            _provider.SetActiveProfile(ProfileManager.Instance.CurrentProfile);

            InitializeComponent();
            ProfilesToolbar.SortListBy = "CREATED";
            ProfilesToolbar.ProfileProvider = _provider;
            ProfilesToolbar.UserId = UserId;

            // The menu tells the shell when an app install fails.
            Mediator.EventAggregator.GetEvent<InstallFailed>().Subscribe(app => ShowStatus("Install failed: " + app));
            // The menu's events to the rest of the hub.
            Mediator.EventAggregator.GetEvent<SupportClickEvent>().Subscribe(() => ShowStatus("Support clicked"));
            Mediator.EventAggregator.GetEvent<FeedbackClickEvent>().Subscribe(() => ShowStatus("Feedback clicked"));
            Mediator.EventAggregator.GetEvent<PrivacySelectedEvent>().Subscribe(() => ShowStatus("Privacy selected"));
            Mediator.EventAggregator.GetEvent<OverlaysLaunchEvent>().Subscribe(() => ShowStatus("Overlays launch requested"));
            Mediator.EventAggregator.GetEvent<TutorialButtonToggleEvent>().Subscribe(tutorial => ShowStatus("Tutorial toggled: " + tutorial));
            Mediator.EventAggregator.GetEvent<ShowBlurMaskEvent>().Subscribe(mask => ShowStatus("Blur mask: " + mask));
        }

        private void OnProfileSelectedFromUi(object sender, ProfileMetadataEventArgs e)
        {
            UseProfile(e.ProfileMetadata.Id);
            ShowStatus("Selected profile " + e.ProfileMetadata.Name);
        }

        private void OnCreateNewProfileButtonClick(object sender, EventArgs e)
        {
            var profile = _provider.AddProfile(UserId, "Game profile " + DateTime.Now.ToString("HH:mm:ss"));
            // The toolbar selects the new profile from the modified list; the provider and the hub take it too.
            UseProfile(profile.Id);
            ProfileBarEvents.Instance.PublishProfileListModified(profile.Id);
            ShowStatus("Created " + profile.Name);
        }

        private void OnProfileManagerButtonClick(object sender, EventArgs e)
        {
            ShowStatus("Profile manager requested");
        }

        private void OnRequestActiveProfileAfterLogin(object sender, EventArgs e)
        {
            Dispatcher.Invoke(() => ProfilesToolbar.SelectedProfile = _provider.GetActiveProfile());
            ShowStatus("Active profile requested after login");
        }

        /// <summary>
        /// The chosen profile becomes the provider's active profile and the hub's current profile,
        /// on which the lighting module reloads its settings.
        /// </summary>
        private void UseProfile(string profileId)
        {
            _provider.SetActiveProfile(profileId);
            ProfileManager.Instance.CurrentProfile = profileId;
        }

        private void ShowStatus(string text)
        {
            Dispatcher.Invoke(() => StatusText.Text = text);
        }
    }
}
