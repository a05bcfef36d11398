/*
 * A button control that subscribes to the shared ProfileBarEvents profile-manager click and raises
 * it again as its own ProfileManagerButtonClick event, so that consumers of the control receive
 * clicks published by the view model. A ToolTipValue dependency property copies non-empty text
 * into the ImageToolTip element and makes that element visible. The first instance overrides
 * IsEnabled metadata for the whole type so the control stays enabled.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using IXVEVO.Omen.SDKs.OmenProfilesToolbar.Events;

namespace IXVEVO.Omen.SDKs.OmenProfilesToolbar.Views
{
    /// <summary>
    /// Interaction logic for ProfileManagerButton.xaml
    /// </summary>
    public partial class ProfileManagerButton : UserControl
    {
        /// <summary>
        /// Event will be triggered when the ProfileManager button is clicked.
        /// </summary>
        public event EventHandler ProfileManagerButtonClick;

        public string ToolTipValue
        {
            get => (string)GetValue(ToolTipValueProperty);
            set => SetValue(ToolTipValueProperty, value);
        }

        public static readonly DependencyProperty ToolTipValueProperty =
            DependencyProperty.Register(nameof(ToolTipValue), typeof(string), typeof(ProfileManagerButton),
                new PropertyMetadata(string.Empty, ToolTipValuePropertyChanged));

        public ProfileManagerButton()
        {
            InitializeComponent();
            ProfileBarEvents.Instance.SubscribeProfileManagerClick(ProfileManagerClick);

            // WPF throws if OverrideMetadata is called twice for the same type, so the static flag
            // limits the override to the first constructed instance.
            if (!isEnabledMetadataOverridden)
            {
                IsEnabledProperty.OverrideMetadata(typeof(ProfileManagerButton),
                    new UIPropertyMetadata(true, IsEnabledPropertyChanged, CoerceIsEnabled));
                isEnabledMetadataOverridden = true;
            }
        }

        private static bool isEnabledMetadataOverridden;

        private void IsEnabledPropertyChanged(
            DependencyObject source, DependencyPropertyChangedEventArgs args)
        {
            source.SetValue(IsEnabledProperty, true);
        }
        
        /// <summary>
        /// Static handler to detect tool tip changes.
        /// </summary>
        /// <param name="obj">The owner of the tool tip string.</param>
        /// <param name="e">The event args.</param>
        public static void ToolTipValuePropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            // Null or empty values are ignored, so clearing the property leaves the earlier text
            // and visibility in place.
            if (e.NewValue is string tooltip && !string.IsNullOrEmpty(tooltip))
            {
                if (obj is ProfileManagerButton button)
                {
                    button.ImageToolTip.Content = tooltip;
                    button.ImageToolTip.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// The coercion returns true for every value, so setting IsEnabled to false has no effect
        /// on this control type.
        /// </summary>
        private object CoerceIsEnabled(DependencyObject source, object value)
        {
            return true;
        }

        private void ProfileManagerClick()
        {
            ProfileManagerButtonClick?.Invoke(this, EventArgs.Empty);
        }
    }
}
