// Stand-in for the profile SDK's provider interface that the host hands to the profiles toolbar.
using System.Collections.Generic;
using System.Threading.Tasks;
using Hp.Omen.SDKs.OmenProfileInterfaces.DataStructures;

namespace Hp.Omen.SDKs
{
    public interface IProfileProvider
    {
        string GetActiveProfile();

        UserProfiles GetAllProfiles(string userId, string defaultProfileName);

        Task<IEnumerable<IProfileMetadata>> GetAllProfilesMetadataAsync(string userId, string defaultProfileName);
    }
}
