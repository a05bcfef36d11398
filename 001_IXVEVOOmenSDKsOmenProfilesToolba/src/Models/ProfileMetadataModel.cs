/*
 * Builds a bindable toolbar copy of any IProfileMetadata. IconPath and IsSelected raise
 * PropertyChanged through Prism's SetProperty, while the other properties do not notify. Executing
 * SelectedCommand publishes this instance as a profile selector click on the shared
 * ProfileBarEvents hub, whose handlers then run on thread-pool threads. The three storage members
 * of IProfileMetadata throw NotSupportedException, so this model cannot save, copy or delete
 * profiles.
 */
using IXVEVO.Omen.SDKs.OmenProfilesToolbar.Events;
using Hp.Omen.SDKs.OmenProfileInterfaces.DataStructures;
using Newtonsoft.Json;
using Prism.Commands;
using Prism.Mvvm;
using System.Collections.Generic;

namespace IXVEVO.Omen.SDKs.OmenProfilesToolbar.Models
{
    public sealed class ProfileMetadataModel : BindableBase, IProfileMetadata
    {
        /// <summary>
        /// A pack URI to an image resource in this assembly, used whenever no icon path is
        /// available.
        /// </summary>
        private const string DEFAULT_ICON_PATH = "pack://application:,,,/IXVEVO.Omen.SDKs.OmenProfilesToolbar;component/Resources/Images/profile_default_image.png";

        /// <summary>
        /// This starting value means a model built with the parameterless constructor also shows
        /// the default image.
        /// </summary>
        private string _iconPath = DEFAULT_ICON_PATH;

        public ProfileMetadataModel()
        {
            // Every constructor path runs this, so the copy constructor's models get a command as
            // well.
            SelectedCommand = new DelegateCommand(SelectedExecute);
        }

        public ProfileMetadataModel(IProfileMetadata src) : this()
        {
            // The list is assigned by reference, so this model and the source share the same
            // List<string> instance.
            AppList = src.AppList;
            CreatedTime = src.CreatedTime;
            IconChangeTimestamp = src.IconChangeTimestamp;
            IconPath = src.IconPath;
            Id = src.Id;
            IsDefault = src.IsDefault;
            ((IProfileMetadata)this).IsDefault = src.IsDefault;
            IsIconCustom = src.IsIconCustom;
            IsManualSelected = src.IsManualSelected;
            LegacyIsPersistent = src.LegacyIsPersistent;
            Name = src.Name;
            // For example, a source IconPath of "" or null ends up as DEFAULT_ICON_PATH; the
            // setter raises PropertyChanged for each assignment that changes the value.
            if (string.IsNullOrEmpty(IconPath))
            {
                IconPath = DEFAULT_ICON_PATH;
            }
        }

        public string Id { get; set; } = string.Empty;

        /// <summary>
        /// Starts as an empty string, so ToString returns "" rather than null for a model that was
        /// never filled.
        /// </summary>
        public string Name { get; set; } = string.Empty;

        public List<string> AppList { get; set; } = new List<string>();

        public string IconPath { get => _iconPath; set => SetProperty(ref _iconPath, value); }

        public bool IsIconCustom { get; set; }

        /// <summary>
        /// This public getter has no setter; only the copy constructor sets it, together with the
        /// explicit interface property.
        /// </summary>
        public bool IsDefault { get; }

        public long CreatedTime { get; set; }

        public long IconChangeTimestamp { get; set; }

        public bool IsManualSelected { get; set; }

        public bool LegacyIsPersistent { get; set; }

        /// <summary>
        /// Event command triggered when profile is selected
        /// </summary>
        public DelegateCommand SelectedCommand { get; set; }


        #region Command Execution
        /// <summary>
        /// Triggered when user click the profile selector
        /// </summary>
        private void SelectedExecute()
        {
            // Passes the concrete model, which matches the ProfileMetadataModel parameter of
            // ProfileSelectorClickHandler; the handlers run later on the thread pool.
            ProfileBarEvents.Instance.PublishProfileSelectorClick(this);
        }
        #endregion

        #region Overrides

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        ///     Serialize the object to a json string.
        /// </summary>
        /// <returns>Json string of the profile.</returns>
        public string ToJson()
        {
            // Json.NET writes the public properties, so the public IsDefault is included and the
            // explicit interface IsDefault is not.
            return JsonConvert.SerializeObject(this);
        }
        #endregion

        #region Unused Interface Implementations
        /// <summary>
        /// Like the two methods below, this throws on every call, so callers that hold the
        /// interface must not use these members on this model.
        /// </summary>
        public bool Serialize(bool updateTimestamp = true)
        {
            throw new System.NotSupportedException("The toolbar should not be saving profiles");
        }

        public void InitFrom(string srcId)
        {
            throw new System.NotSupportedException("The toolbar should not be creating a profile from another");
        }

        public bool DiscardSerialization()
        {
            throw new System.NotSupportedException("The toolbar should not be deleting profiles");
        }

        /// <summary>
        /// Separate storage from the public IsDefault; the copy constructor gives both the same
        /// value.
        /// </summary>
        bool IProfileMetadata.IsDefault { get; set; }

        /// <summary>
        /// SetProperty raises PropertyChanged only when the new value differs from the stored one.
        /// </summary>
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                SetProperty(ref _isSelected, value);
            }
        }
        private bool _isSelected = false;
        #endregion

    }
}
