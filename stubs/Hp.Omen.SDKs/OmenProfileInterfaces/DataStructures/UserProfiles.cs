// Stand-in for what the profile SDK's provider returns for one user: the profiles and the user-level properties.
using System.Collections.Generic;

namespace Hp.Omen.SDKs.OmenProfileInterfaces.DataStructures
{
    public class UserProfiles
    {
        public List<IProfileMetadata> Profiles { get; } = new List<IProfileMetadata>();

        public Dictionary<string, object> UserLevelProfileProperties { get; } = new Dictionary<string, object>();
    }
}
