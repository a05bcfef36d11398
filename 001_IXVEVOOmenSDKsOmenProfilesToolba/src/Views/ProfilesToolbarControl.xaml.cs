using System;
using System.Windows;
using System.Windows.Controls;
using Hp.Omen.SDKs;
using Microsoft.Win32;
using IXVEVO.Omen.SDKs.OmenProfilesToolbar.Events;
using IXVEVO.Omen.SDKs.OmenProfilesToolbar.Theming;
using IXVEVO.Omen.SDKs.OmenProfilesToolbar.Utilities;

namespace IXVEVO.Omen.SDKs.OmenProfilesToolbar.Views
{
    public partial class ProfilesToolbarControl : UserControl
    {
        /// <summary>
        /// This is the default for SortListBy, and it is passed to the selector unchanged.
        /// </summary>
        private const string SORT_BY_ALPHA = "SortAToZ";

        private ThemeManager _themeManager;

        public static readonly DependencyProperty ProfileProviderProperty =
            DependencyProperty.Register(nameof(ProfileProvider), typeof(IProfileProvider),
                typeof(ProfilesToolbarControl), new PropertyMetadata(ProfileProviderChanged));

        public static readonly DependencyProperty SortListByProperty =
            DependencyProperty.Register(nameof(SortListBy), typeof(string),
                typeof(ProfilesToolbarControl), new PropertyMetadata(SORT_BY_ALPHA, SortListByValueChanged));

        public static readonly DependencyProperty UserIdProperty =
            DependencyProperty.Register(nameof(UserId), typeof(string), typeof(ProfilesToolbarControl),
                new PropertyMetadata(Guid.Empty.ToString(), UserIdValueChanged));

        public static readonly DependencyProperty SelectedProfileProperty =
            DependencyProperty.Register(nameof(SelectedProfile), typeof(string), typeof(ProfilesToolbarControl),
                new PropertyMetadata(Guid.Empty.ToString(), SelectedProfilePropertyChanged));

        public static readonly DependencyProperty ToolTipValueProperty =
            DependencyProperty.Register(nameof(ToolTipValue), typeof(string), typeof(ProfilesToolbarControl),
                new PropertyMetadata(string.Empty, ToolTipValuePropertyChanged));

        /// <summary>
        /// Event that notifies consumers when a profile is selected from the ProfilesToolbarControl UI. 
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

        /// <summary>
        /// Event that notifies consumers when the profile manager button is clicked.
        /// </summary>
        public event EventHandler ProfileManagerButtonClick;

        /// <summary>
        /// Removing the handler before adding it keeps this instance from being attached twice to
        /// the static SystemEvents event.
        /// </summary>
        public ProfilesToolbarControl()
        {
            LocalizationUtility.LoadLocalizedResourceDictionary();
            SystemEvents.UserPreferenceChanged -= SystemEvents_UserPreferenceChanged;
            SystemEvents.UserPreferenceChanged += SystemEvents_UserPreferenceChanged;

            // The theme is applied before InitializeComponent so the child controls are built with
            // the current theme resources.
            _themeManager = new ThemeManager();
            _themeManager.ApplyTheme();

            InitializeComponent();
        }
        
        /// <summary>
        /// Only accessibility changes reapply the theme; other preference categories are ignored.
        /// </summary>
        private void SystemEvents_UserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e)
        {
            // Accessibility changes include switching high contrast on or off.
            if (e.Category == UserPreferenceCategory.Accessibility)
            {
                _themeManager.ApplyTheme();
            }
        }

        public IProfileProvider ProfileProvider
        {
            get => (IProfileProvider)GetValue(ProfileProviderProperty);
            set => SetValue(ProfileProviderProperty, value);
        }

        public string SortListBy
        {
            get => (string)GetValue(SortListByProperty);
            set => SetValue(SortListByProperty, value);
        }

        public string UserId
        {
            get => (string)GetValue(UserIdProperty);
            set => SetValue(UserIdProperty, value);
        }

        public string SelectedProfile
        {
            get => (string)GetValue(SelectedProfileProperty);
            set => SetValue(SelectedProfileProperty, value);
        }

        public string ToolTipValue
        {
            get => (string)GetValue(ToolTipValueProperty);
            set => SetValue(ToolTipValueProperty, value);
        }

        /// <summary>
        /// Static handler to initialize the profile provider.
        /// </summary>
        /// <param name="obj">The owner of the profile provider.</param>
        /// <param name="e">The event args.</param>
        public static void ProfileProviderChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            // The toolbar's properties are forwarded to the child controls named in the XAML; a
            // null provider is not forwarded.
            if (e.NewValue is IProfileProvider profileProvider)
            {
                if (obj is ProfilesToolbarControl propertyOwner)
                {
                    propertyOwner.profileSelector.ProfileProvider = profileProvider;
                }
            }
        }

        /// <summary>
        /// Static handler to detect changes in the sorting method.
        /// </summary>
        /// <param name="obj">The owner of the sorting method.</param>
        /// <param name="e">The event args.</param>
        public static void SortListByValueChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            // Only string values are forwarded, so a null sort key is never passed to the
            // selector.
            if (e.NewValue is string sortProfileBy)
            {
                if (obj is ProfilesToolbarControl propertyOwner)
                {
                    propertyOwner.profileSelector.SortProfileListBy = sortProfileBy;
                }
            }
        }

        /// <summary>
        /// Static handler to detect when the userId is changed.
        /// </summary>
        /// <param name="obj">The owner of the userId property.</param>
        /// <param name="e">The event args.</param>
        public static void UserIdValueChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            // A new user id is pushed down to the selector, whose own callback then updates its
            // view model.
            if (e.NewValue is string userId)
            {
                if (obj is ProfilesToolbarControl propertyOwner)
                {
                    propertyOwner.profileSelector.UserId = userId;
                }
            }
        }

        /// <summary>
        /// Static handler to detect changes in the currently selected profile.
        /// </summary>
        /// <param name="obj">The owner of the method.</param>
        /// <param name="e">The event args.</param>
        public static void SelectedProfilePropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            // The change is published only when the id text differs from the previous value.
            // Because this handler is static, it goes to every subscriber of ProfileBarEvents, not
            // just this control's children.
            if (e.NewValue is string profileId && profileId != (string)e.OldValue)
            {
                ProfileBarEvents.Instance.PublishProfileSelectedFromLogic(profileId);
            }
        }

        /// <summary>
        /// Static handler to detect tool tip changes.
        /// </summary>
        /// <param name="obj">The owner of the tool tip object.</param>
        /// <param name="e">The event args.</param>
        public static void ToolTipValuePropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            // Empty strings are forwarded too, and the button then ignores them.
            if (e.NewValue is string tooltip)
            {
                if (obj is ProfilesToolbarControl propertyOwner)
                {
                    propertyOwner.profileManagerButton.ToolTipValue = tooltip;
                }
            }
        }

        /// <summary>
        /// The handlers below re-raise the child controls' events with the toolbar as sender, so
        /// consumers handle only the toolbar.
        /// </summary>
        private void OnProfileSelectedFromUi(object sender, ProfileMetadataEventArgs e)
        {
            ProfileSelectedFromUi?.Invoke(this, e);
        }

        private void OnCreateNewProfileClick(object sender, EventArgs e)
        {
            CreateNewProfileButtonClick?.Invoke(this, EventArgs.Empty);
        }
        
        private void OnRequestActiveProfileAfterLogin(object sender, EventArgs e)
        {
            RequestActiveProfileAfterLogin?.Invoke(this, EventArgs.Empty);
        }
        
        private void OnProfileManagerClick(object sender, EventArgs e)
        {
            ProfileManagerButtonClick?.Invoke(this, EventArgs.Empty);
        }
    }
}
