// Stand-in for the profile SDK's profile description: the members the profiles toolbar reads and implements.
using System.Collections.Generic;

namespace Hp.Omen.SDKs.OmenProfileInterfaces.DataStructures
{
    public interface IProfileMetadata
    {
        string Id { get; set; }

        string Name { get; set; }

        List<string> AppList { get; set; }

        string IconPath { get; set; }

        bool IsIconCustom { get; set; }

        bool IsDefault { get; set; }

        long CreatedTime { get; set; }

        long IconChangeTimestamp { get; set; }

        bool IsManualSelected { get; set; }

        bool LegacyIsPersistent { get; set; }

        bool Serialize(bool updateTimestamp = true);

        void InitFrom(string srcId);

        bool DiscardSerialization();
    }
}
