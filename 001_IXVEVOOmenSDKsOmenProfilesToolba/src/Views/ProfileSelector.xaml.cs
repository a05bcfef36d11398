using System;
using System.Windows;
using System.Windows.Controls;
using Hp.Omen.SDKs;
using Hp.Omen.SDKs.OmenProfileInterfaces.DataStructures;
using IXVEVO.Omen.SDKs.OmenProfilesToolbar.Events;
using IXVEVO.Omen.SDKs.OmenProfilesToolbar.ViewModels;

namespace IXVEVO.Omen.SDKs.OmenProfilesToolbar.Views
{
    /// <summary>
    /// Interaction logic for ProfileSelector.xaml
    /// </summary>
    public partial class ProfileSelector : UserControl
    {
        /// <summary>
        /// This dependency property instantiates the profile provider.
        /// </summary>
        public static readonly DependencyProperty ProfileProviderProperty =
            DependencyProperty.Register(nameof(ProfileProvider), typeof(IProfileProvider), typeof(ProfileSelector),
                new PropertyMetadata(ProfileProviderChanged));

        /// <summary>
        /// This dependency property instantiates the criteria used to sort the profile list.
        /// </summary>
        public static readonly DependencyProperty SortProfileListByProperty =
            DependencyProperty.Register(nameof(SortProfileListBy), typeof(string), typeof(ProfileSelector),
                new PropertyMetadata(SortByChanged));

        /// <summary>
        /// Holds the selected profile id and defaults to the all-zero Guid string; no change
        /// callback is registered.
        /// </summary>
        public static readonly DependencyProperty SelectedProfileIdProperty =
            DependencyProperty.Register(nameof(SelectedProfileId), typeof(string), typeof(ProfileSelector),
                new PropertyMetadata(Guid.Empty.ToString()));
        
        /// <summary>
        /// Defaults to the all-zero Guid string; each change is passed to the view model so
        /// profiles follow the signed-in user.
        /// </summary>
        public static readonly DependencyProperty UserIdProperty =
            DependencyProperty.Register(nameof(UserId), typeof(string), typeof(ProfileSelector),
                new PropertyMetadata(Guid.Empty.ToString(), UserIDPropertyChanged));

        /// <summary>
        /// Event that notifies consumers when a profile is selected from the ProfileSelector UI. 
        /// </summary>
        public event EventHandler<ProfileMetadataEventArgs> ProfileSelectedFromUi;

        /// <summary>
        /// Event that notifies consumers when the create new profile button is clicked.
        /// </summary>
        public event EventHandler CreateNewProfileButtonClick;

        /// <summary>
        /// Event that will run after a valid active profile is received.
        /// </summary>
        public event EventHandler RequestActiveProfileAfterLogin;
    
        public IProfileProvider ProfileProvider
        {
            get => (IProfileProvider)GetValue(ProfileProviderProperty);
            set => SetValue(ProfileProviderProperty, value);
        }

        public string SortProfileListBy
        {
            get => (string)GetValue(SortProfileListByProperty);
            set => SetValue(SortProfileListByProperty, value);
        }

        public string SelectedProfileId
        {
            get => (string)GetValue(SelectedProfileIdProperty);
            set => SetValue(SelectedProfileIdProperty, value);
        }

        public string UserId
        {
            get => (string)GetValue(UserIdProperty);
            set => SetValue(UserIdProperty, value);
        }

        /// <summary>
        /// Static handler to initialize the profile provider.
        /// </summary>
        /// <param name="obj">The owner of the profile provider.</param>
        /// <param name="e">The event args.</param>
        public static void ProfileProviderChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            // A null provider is ignored, so clearing the property leaves the view model on its
            // previous provider.
            if (e.NewValue is IProfileProvider profileProvider)
            {
                // This relies on the DataContext declared in the XAML being a
                // ProfileSelectorViewModel; if it is replaced by another type, vm is null.
                var vm = ((ProfileSelector)obj).DataContext as ProfileSelectorViewModel;
                vm.UpdateProfileProvider(profileProvider);
            }
        }

        /// <summary>
        /// Static handler to detect when sort order changes.
        /// </summary>
        /// <param name="obj">The owner of the sort method.</param>
        /// <param name="e">The event args.</param>
        public static void SortByChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue is string sortProfileBy)
            {
                var vm = ((ProfileSelector)obj).DataContext as ProfileSelectorViewModel;
                // A sort change passes empty strings for the other two arguments.
                vm.UpdateSortOrder(sortProfileBy, string.Empty, string.Empty);
            }
        }
        
        /// <summary>
        /// Static handler to detect when the userId is changed.
        /// </summary>
        /// <param name="obj">The owner of the userId property.</param>
        /// <param name="e">The event args.</param>
        public static void UserIDPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue is string userId)
            {
                var vm = ((ProfileSelector)obj).DataContext as ProfileSelectorViewModel;
                vm.UserIdChangedExecute(userId);
            }
        }
    
        /// <summary>
        /// The localized dictionary is loaded before InitializeComponent so that resources are
        /// present when the XAML is built.
        /// </summary>
        public ProfileSelector()
        {
            Utilities.LocalizationUtility.LoadLocalizedResourceDictionary();
            InitializeComponent();
            Loaded += (sender, e) => ((ProfileSelectorViewModel)DataContext).LoadedCommand.Execute();
            Unloaded += (sender, e) => ((ProfileSelectorViewModel)DataContext).UnloadedCommand.Execute();
            
            // The selector learns of UI selection, new-profile clicks and user changes from
            // ProfileBarEvents and re-raises each one as its own event.
            ProfileBarEvents.Instance.SubscribeProfileSelectedFromUi(ReceiveProfileSelectedThroughUi);
            ProfileBarEvents.Instance.SubscribeCreateNewProfileClick(ReceiveNewProfileButtonClick);
            ProfileBarEvents.Instance.SubscribeRequestActiveProfileAfterUserChange(RequestProfileAfterUserIdUpdate);
        }

        /// <summary>
        /// Wraps the metadata in event args so consumers receive it through the standard
        /// EventHandler pattern.
        /// </summary>
        private void ReceiveProfileSelectedThroughUi(IProfileMetadata profile)
        {
            var eventArgs = new ProfileMetadataEventArgs()
            {
                ProfileMetadata = profile
            };

            ProfilesToolbar_OnProfileSelectedFromUi(this, eventArgs);
        }

        private void ReceiveNewProfileButtonClick()
        {
            CreateNewProfileButtonClick?.Invoke(this, EventArgs.Empty);
        }

        private void RequestProfileAfterUserIdUpdate()
        {
            RequestActiveProfileAfterLogin?.Invoke(this, EventArgs.Empty);
        }

        private void ProfilesToolbar_OnProfileSelectedFromUi(object sender, ProfileMetadataEventArgs e)
        {
            ProfileSelectedFromUi?.Invoke(this, e);
        }

        /// <summary>
        /// Closes the drop-down as soon as a selection is made.
        /// </summary>
        private void OnSelectionChangedHandler(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            SelectProfileBox.IsDropDownOpen = false;
        }

        private void ProfilesToolbar_OnRequestActiveProfileAfterLogin(object sender, EventArgs e)
        {
            RequestActiveProfileAfterLogin?.Invoke(this, e);
        }
    }
}
