// Stand-in for the profile SDK's stored profile: saving, copying and deleting work on its user's in-memory list.
using System.Collections.Generic;
using System.Linq;

namespace Hp.Omen.SDKs.OmenProfileInterfaces.DataStructures
{
    public class ProfileMetadata : IProfileMetadata
    {
        private readonly UserProfiles _owner;

        public ProfileMetadata(UserProfiles owner)
        {
            _owner = owner;
        }

        public string Id { get; set; } = string.Empty;

        public string Name { get; set; } = string.Empty;

        public List<string> AppList { get; set; } = new List<string>();

        public string IconPath { get; set; }

        public bool IsIconCustom { get; set; }

        public bool IsDefault { get; set; }

        public long CreatedTime { get; set; }

        public long IconChangeTimestamp { get; set; }

        public bool IsManualSelected { get; set; }

        public bool LegacyIsPersistent { get; set; }

        /// <summary>Stores this profile in its user's list in place of one with the same id.</summary>
        public bool Serialize(bool updateTimestamp = true)
        {
            _owner.Profiles.RemoveAll(x => x.Id == Id);
            _owner.Profiles.Add(this);
            return true;
        }

        /// <summary>Takes the apps and icon of the user's profile with the given id.</summary>
        public void InitFrom(string srcId)
        {
            var src = _owner.Profiles.FirstOrDefault(x => x.Id == srcId);
            if (src != null)
            {
                AppList = new List<string>(src.AppList);
                IconPath = src.IconPath;
                IsIconCustom = src.IsIconCustom;
            }
        }

        public bool DiscardSerialization()
        {
            return _owner.Profiles.Remove(this);
        }
    }
}
