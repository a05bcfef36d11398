/*
 * Declares the delegate signatures used by the profile bar event hub; most carry a profile or user
 * id string, two carry profile metadata, and three carry nothing.
 */
using Hp.Omen.SDKs.OmenProfileInterfaces.DataStructures;
using IXVEVO.Omen.SDKs.OmenProfilesToolbar.Models;

namespace IXVEVO.Omen.SDKs.OmenProfilesToolbar.Events
{
    public delegate void ProfileListModifiedHandler(string profileId);

    public delegate void ProfileSelectedFromUiHandler(IProfileMetadata profile);

    public delegate void ProfileSelectedFromLogicHandler(string profileId);

    public delegate void UserIdChangeHandler(string userId);

    public delegate void RequestActiveProfileHandler();

    public delegate void SelectedProfileChangeHandler(string selectedProfileId);

    /// <summary>
    /// Takes the concrete ProfileMetadataModel, not IProfileMetadata as
    /// ProfileSelectedFromUiHandler does.
    /// </summary>
    public delegate void ProfileSelectorClickHandler(ProfileMetadataModel profile);

    public delegate void CreateNewButtonClickHandler();

    public delegate void ProfileManagerButtonClickHandler();
}
