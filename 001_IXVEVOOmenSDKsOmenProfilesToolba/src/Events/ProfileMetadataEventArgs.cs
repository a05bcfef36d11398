/*
 * EventArgs that carry one settable IProfileMetadata, which stays null until it is assigned.
 */
using Hp.Omen.SDKs.OmenProfileInterfaces.DataStructures;
using System;

namespace IXVEVO.Omen.SDKs.OmenProfilesToolbar.Events
{
    public class ProfileMetadataEventArgs : EventArgs
    {
        public ProfileMetadataEventArgs() { }
        public IProfileMetadata ProfileMetadata { get; set; }
    }
}
