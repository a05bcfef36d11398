/*
 * Backs the profile selector drop-down. It holds the profile list, the selected profile and the
 * sort order, and talks to the rest of the toolbar through IProfileBarEvents. Event subscriptions
 * are made only when LoadedCommand runs and are removed by UnloadedCommand, so events raised
 * outside that window are not handled. User changes, list changes and selections made by logic
 * fetch data through ProfileServiceManager, then update ProfilesList and SelectedProfile on the
 * dispatcher. UpdateSortOrder reorders the list and picks the selection, and user actions are
 * published back as events.
 */
using IXVEVO.Omen.SDKs.OmenProfilesToolbar.Events;
using IXVEVO.Omen.SDKs.OmenProfilesToolbar.Models;
using IXVEVO.Omen.SDKs.OmenProfilesToolbar.ProfileServiceDependencies;
using IXVEVO.Omen.SDKs.OmenProfilesToolbar.Utilities;
using Prism.Commands;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using Constants = IXVEVO.Omen.SDKs.OmenProfilesToolbar.Constants;
using IProfileProvider = Hp.Omen.SDKs.IProfileProvider;
using IProfileMetadata = Hp.Omen.SDKs.OmenProfileInterfaces.DataStructures.IProfileMetadata;

namespace IXVEVO.Omen.SDKs.OmenProfilesToolbar.ViewModels
{
    public class ProfileSelectorViewModel : BindableBase
    {
        /// <summary>
        /// Starts as SORT_BY_CREATED, and UpdateSortOrder replaces it with SORT_BY_ALPHABET when it
        /// is given an empty order.
        /// </summary>
        private string _sortProfileListOrder = Constants.SORT_BY_CREATED;
        private DelegateCommand _createNewProfileCommand;
        private DelegateCommand _goToProfilesCommand;
        private DelegateCommand _loadedCommand;
        private DelegateCommand _unloadedCommand;
        private readonly IProfileBarEvents _profileBarEvents;
        private IProfileProvider _profileProvider;
        private ObservableCollection<IProfileMetadata> _profilesList;
        private ProfileServiceManager _profileServiceManager;
        private IProfileMetadata _SelectedProfile;
        private string _newProfileButtonText = Properties.Resources.NewProfileButtonText;
        private Visibility _profileVisibility;
        private string _profileSavedText = string.Empty;
        private bool _profileComboBoxDropDownOpen = false;
        public DelegateCommand CreateNewProfileCommand
        {
            get
            {
                return this._createNewProfileCommand;

            }
            set
            {
                this._createNewProfileCommand = value;
            }
        }
        public DelegateCommand GoToProfilesCommand
        {
            get
            {
                return this._goToProfilesCommand;

            }
            set
            {
                this._goToProfilesCommand = value;
            }
        }
        public DelegateCommand LoadedCommand
        {
            get
            {
                return this._loadedCommand;

            }
            set
            {
                this._loadedCommand = value;
            }
        }
        public DelegateCommand UnloadedCommand
        {
            get
            {
                return this._unloadedCommand;

            }
            set
            {
                this._unloadedCommand = value;
            }
        }
        /// <summary>
        /// Uses the application's dispatcher when an Application exists, and otherwise the
        /// dispatcher of the calling thread.
        /// </summary>
        private Dispatcher CurrentDispatcher
        {
            get
            {
                return Application.Current?.Dispatcher ?? Dispatcher.CurrentDispatcher;
            }
        }
        public string SortProfileListOrder
        {
            get
            {
                return _sortProfileListOrder;
            }
            set
            {
                SetProperty(ref _sortProfileListOrder, value);
            }
        }
        public virtual IProfileProvider ProfileProvider
        {
            get
            {
                return _profileProvider;
            }
            set
            {
                SetProperty(ref _profileProvider, value);
            }
        }
        public virtual ObservableCollection<IProfileMetadata> ProfilesList
        {
            get
            {
                return _profilesList;
            }
            set
            {
                SetProperty(ref _profilesList, value);
            }
        }
        public ProfileServiceManager ProfileServiceManager
        {
            get
            {
                return _profileServiceManager;
            }
            set
            {
                _profileServiceManager = value;
            }
        }
        public string NewProfileButtonText
        {
            get
            {
                return _newProfileButtonText;
            }
            set
            {
                SetProperty(ref _newProfileButtonText, value);
            }
        }
        public virtual string ProfileSavedText
        {
            get
            {
                return _profileSavedText;
            }
            set
            {
                SetProperty(ref _profileSavedText, value);
            }
        }
        public virtual IProfileMetadata SelectedProfile
        {
            get
            {
                return _SelectedProfile;
            }
            set
            {
                // Update the IsSelected property of the ProfileMetadataModel class, to track the selected profile
                if (value != null && ProfilesList != null)
                {
                    // The loop casts each item to ProfileMetadataModel, so the list must hold only
                    // that type, or this setter throws InvalidCastException.
                    foreach (ProfileMetadataModel item in ProfilesList)
                    {
                        item.IsSelected = item.Id.Equals(value.Id);
                    }
                }
                LoggingUtility.LogInfo("SettingSelectedProfile to " + value?.Name);
                SetProperty(ref _SelectedProfile, value);
            }
        }
        public Visibility ProfileVisibility
        {
            get
            {
                return _profileVisibility;
            }
            set
            {
                SetProperty(ref _profileVisibility, value);
            }
        }
        public bool ProfileComboBoxDropDownOpen
        {
            get
            {
                return _profileComboBoxDropDownOpen;
            }
            set
            {
                SetProperty(ref _profileComboBoxDropDownOpen, value);
            }
        }
        /// <summary>
        /// The public constructor uses the shared ProfileBarEvents.Instance, while the internal one
        /// accepts any IProfileBarEvents.
        /// </summary>
        public ProfileSelectorViewModel() : this(ProfileBarEvents.Instance)
        {

        }

        /// <summary>
        /// Wires the four commands to their handlers and creates a new ProfileServiceManager. No
        /// event subscriptions happen here.
        /// </summary>
        internal ProfileSelectorViewModel(IProfileBarEvents profileBarEvents)
        {
            this.LoadedCommand = new DelegateCommand(this.LoadedExecute);
            this.UnloadedCommand = new DelegateCommand(this.UnloadedExecute);
            this.CreateNewProfileCommand = new DelegateCommand(this.CreateNewProfileExecute);
            this.GoToProfilesCommand = new DelegateCommand(this.GoToProfilesExecute);
            this.ProfileServiceManager = new ProfileServiceManager();
            _profileBarEvents = profileBarEvents;
        }

        /// <summary>
        /// Gives the provider to both this view model and the service manager. Profiles are fetched
        /// only when the service manager already has a UserID, and otherwise the list stays as it
        /// is until UserIdChangedExecute loads it. Because the method is async void, exceptions
        /// from GetAllProfiles do not reach the caller.
        /// </summary>
        public async void UpdateProfileProvider(IProfileProvider provider)
        {
            LoggingUtility.LogInfo("UpdateProfileProvider");
            ProfileProvider = provider;
            ProfileServiceManager.ProfileProvider = provider;
            // Only load the profiles once a UserID is set
            if (!String.IsNullOrEmpty(ProfileServiceManager.UserID))
            {
                LoggingUtility.LogInfo("UserId is not empty");
                var updatedProfileList = await ProfileServiceManager.GetAllProfiles();
                // Replaces and sorts the list on the dispatcher. It passes an empty current id, so
                // UpdateSortOrder selects the active desktop profile, and then it asks for the
                // active profile to be sent again.
                CurrentDispatcher.Invoke(() =>
                {
                    LoggingUtility.LogInfo("Getting profile list after setting profile provider");
                    ProfilesList = updatedProfileList;
                    // need to set the selectedProfile after the list is created
                    UpdateSortOrder(SortProfileListOrder, string.Empty);
                    _profileBarEvents.PublishRequestActiveProfileAfterUserChange();
                });

            }
        }

        /// <summary>
        /// A null or empty id is replaced by the string form of Guid.Empty, so the service manager
        /// always receives a non-empty id. After that the list is reloaded with no requested
        /// profile, and the active profile is requested.
        /// </summary>
        internal void UserIdChangedExecute(string userId)
        {
            if (string.IsNullOrEmpty(userId))
            {
                userId = Guid.Empty.ToString();
            }
            ProfileServiceManager.UserID = userId;
            ProfileListModified(String.Empty);
            _profileBarEvents.PublishRequestActiveProfileAfterUserChange();
        }

        /// <summary>
        /// On the dispatcher it reads the active profile id, fetches all profiles, replaces
        /// ProfilesList and sorts it, honoring selectedProfileId when that is non-empty. If no
        /// profile has the given id, the current selection is kept, and if there is no selection
        /// the first profile is used.
        /// </summary>
        private async void ProfileListModified(string selectedProfileId)
        {
            await CurrentDispatcher.InvokeAsync(async () =>
            {
                if (ProfileServiceManager != null)
                {
                    string currentProfileId = this.ProfileServiceManager.GetActiveProfile();
                    var updatedProfileList = await ProfileServiceManager.GetAllProfiles();
                    ProfilesList = updatedProfileList;

                    // need to set the selectedProfile after the list is created
                    UpdateSortOrder(SortProfileListOrder, currentProfileId, selectedProfileId);
                }

                // prefer the requested profile, otherwise keep the current one or fall back to the first
                SelectedProfile = GetProfileById(selectedProfileId) ?? SelectedProfile;
                SelectedProfile ??= ProfilesList?.FirstOrDefault();

            });
        }
        /// <summary>
        /// Subscribes four handlers. Each one is removed by the matching call in UnloadedExecute,
        /// otherwise the shared events object would keep calling this instance.
        /// </summary>
        internal void LoadedExecute()
        {
            _profileBarEvents.SubscribeProfileSelectorClick(ProfileSelectedExecute);
            _profileBarEvents.SubscribeProfileListModified(ProfileListModified);
            _profileBarEvents.SubscribeProfileSelectedFromLogic(UpdateProfileFromLogic);
            _profileBarEvents.SubscribeUserIdChanged(UserIdChangedExecute);
        }

        internal void UnloadedExecute()
        {
            _profileBarEvents.UnsubscribeProfileSelectorClick(ProfileSelectedExecute);
            _profileBarEvents.UnsubscribeProfileListModified(ProfileListModified);
            _profileBarEvents.UnsubscribeProfileSelectedFromLogic(UpdateProfileFromLogic);
            _profileBarEvents.UnsubscribeUserIdChanged(UserIdChangedExecute);
        }
        /// <summary>
        /// Looks the id up in the current list. If it is not found, the service manager's active
        /// profile is used instead, and if that is also missing the selection stays unchanged. The
        /// assignment goes through Invoke, which blocks until the dispatcher has run it.
        /// </summary>
        internal void UpdateProfileFromLogic(string profileId)
        {
            LoggingUtility.LogInfo($"switch to {profileId}; userId is {ProfileServiceManager.UserID}");
            IProfileMetadata selectedProfile = GetProfileById(profileId);
            LoggingUtility.LogInfo($"profile to switch to is null? {selectedProfile == null}");

            if (selectedProfile == null)
            {
                var profile = GetProfileById(_profileServiceManager?.GetActiveProfile());
                LoggingUtility.LogInfo($"profile in service manager is null? {profile == null}");
                if (profile != null)
                {
                    LoggingUtility.LogInfo("selected profile is null. Got the active profile from the service " + profile.Name);
                    CurrentDispatcher.Invoke(() =>
                    {
                        SelectedProfile = profile;
                        LoggingUtility.LogInfo("Set selectedProfile to " + profile?.Name);
                    });
                }
            }
            else
            {
                CurrentDispatcher.Invoke(() =>
                {
                    LoggingUtility.LogInfo("profile to switch to was not null. Setting SelectedProfile to " + selectedProfile.Name);
                    SelectedProfile = selectedProfile;
                });
            }
        }

        /// <summary>
        /// Picks the selection, stores the sort order and rebuilds ProfilesList in sorted order. A
        /// non-empty selectedProfileId is applied at once, and an empty one is replaced by the id
        /// of the active desktop profile. Any exception is logged and swallowed, and the list stays
        /// as it was when the exception was thrown.
        /// </summary>
        internal void UpdateSortOrder(string sortOrder, string currentProfileId, string selectedProfileId = "")
        {
            LoggingUtility.LogInfo("UpdateSortOrder, selectedProfile is " + selectedProfileId);
            try
            {
                if (!String.IsNullOrEmpty(selectedProfileId))
                {
                    SelectedProfile = GetProfileById(selectedProfileId);
                }
                else
                {
                    selectedProfileId = GetActiveDesktopProfile()?.Id;
                    LoggingUtility.LogInfo("UpdateSortOrder, selectedProfile was empty, trying to get active desktop profile, " + selectedProfileId);
                }
                // An empty order becomes SORT_BY_ALPHABET, and any order not equal to
                // SORT_BY_CREATED sorts by name.
                if (String.IsNullOrEmpty(sortOrder))
                {
                    sortOrder = Constants.SORT_BY_ALPHABET;
                }
                SortProfileListOrder = sortOrder;

                if (ProfilesList?.Count > 0)
                {
                    List<IProfileMetadata> SortedProfileList;
                    if (sortOrder.Equals(Constants.SORT_BY_CREATED))
                    {
                        // Newest first, so profiles created at times 1, 3 and 2 end up in the
                        // order 3, 2, 1.
                        SortedProfileList = new List<IProfileMetadata>(ProfilesList.OrderByDescending(x => x.CreatedTime));
                    }
                    else
                    {
                        SortedProfileList = new List<IProfileMetadata>(ProfilesList.OrderBy(x => x.Name));
                    }

                    // The default profile is moved to the front whatever the sort order, so the
                    // alphabetical list A, B, Default, C becomes Default, A, B, C.
                    var defaultProfile = SortedProfileList.Where(x => x.Id.Equals(Constants.DEFAULT_PROFILE_ID)).FirstOrDefault();
                    if (defaultProfile != null)
                    {
                        SortedProfileList.Remove(defaultProfile);
                        SortedProfileList.Insert(0, defaultProfile);
                    }
                    // A new collection is assigned instead of reordering in place, so bindings
                    // receive a change notification for ProfilesList.
                    ProfilesList = new ObservableCollection<IProfileMetadata>(SortedProfileList);
                    LoggingUtility.LogInfo("UpdateSortOrder, getting selectedProfile");

                    var selectedProfile = ProfilesList.Where(x => x.Id.Equals(selectedProfileId)).FirstOrDefault();

                    // Prefers the entry matching selectedProfileId in the new list, then the
                    // existing selection, then the first item. The first item exists because the
                    // count is above zero.
                    SelectedProfile = selectedProfile ?? SelectedProfile ?? ProfilesList[0];
                }
            }
            catch (Exception ex)
            {
                LoggingUtility.LogError("Exception while storing profile " + ex.Message);
            }
        }
        /// <summary>
        /// Compares by reference, so choosing the object that is already selected publishes
        /// nothing. A different object is selected and published to the rest of the toolbar.
        /// </summary>
        internal void ProfileSelectedExecute(IProfileMetadata profile)
        {
            if (profile != SelectedProfile)
            {
                SelectedProfile = profile;
                _profileBarEvents.PublishProfileSelectedFromUi(SelectedProfile);
            }
        }

        /// <summary>
        /// This command and GoToProfilesExecute only publish an event, and their subscribers handle
        /// the action.
        /// </summary>
        internal void CreateNewProfileExecute()
        {
            this._profileBarEvents.PublishCreateNewProfileClick();
        }
        internal void GoToProfilesExecute()
        {
            this._profileBarEvents.PublishProfileManagerClick();
        }

        /// <summary>
        /// Returns the list entry whose Id matches the service manager's active profile id. It
        /// returns null when there is no manager or no entry matches.
        /// </summary>
        internal virtual IProfileMetadata GetActiveDesktopProfile()
        {
            LoggingUtility.LogInfo("GetActiveDesktopProfile");
            if (ProfileServiceManager != null)
            {
                LoggingUtility.LogInfo("GetActiveDesktopProfile, ProfileServceManager is not null");
                string activeProfileId = ProfileServiceManager.GetActiveProfile();
                LoggingUtility.LogInfo("trying to get profile for " + activeProfileId);
                IProfileMetadata selectedProfile = GetProfileById(activeProfileId);
                LoggingUtility.LogInfo($"selectedProfile is null? {selectedProfile == null}");

                return selectedProfile;
            }
            return null;
        }

        /// <summary>
        /// Returns null for a null or empty list. Otherwise it returns the first entry whose Id
        /// equals profileId, or null if none does.
        /// </summary>
        internal virtual IProfileMetadata GetProfileById(string profileId)
        {
            return ProfilesList?.Count > 0 ? ProfilesList.FirstOrDefault(x => x.Id.Equals(profileId)) : null;
        }
    }
}
