/*
 * Defines the profile bar event hub, which lets components raise and hear toolbar events without
 * holding references to each other. Each of the nine kinds of event has a Subscribe, an
 * Unsubscribe and a Publish method, and a publisher's argument reaches the handlers registered
 * through the matching Subscribe. Six of the events are also exposed directly as interface events,
 * while SelectedProfileChanged, RequestActiveProfile and ProfileSelectorClick are reachable only
 * through their methods.
 */
using Hp.Omen.SDKs.OmenProfileInterfaces.DataStructures;

namespace IXVEVO.Omen.SDKs.OmenProfilesToolbar.Events
{
    public interface IProfileBarEvents
    {
        event ProfileSelectedFromLogicHandler ProfileSelectedFromLogicEvent;

        event ProfileListModifiedHandler ProfileListModifiedEvent;

        event UserIdChangeHandler UserIdChangedEvent;

        event ProfileSelectedFromUiHandler ProfileSelectedFromUiEvent;

        event CreateNewButtonClickHandler CreateNewProfileButtonClickEvent;

        event ProfileManagerButtonClickHandler ProfileManagerButtonClickEvent;

        void SubscribeProfileListModified(ProfileListModifiedHandler handler);

        void SubscribeProfileSelectedFromLogic(ProfileSelectedFromLogicHandler handler);

        void SubscribeSelectedProfileChanged(SelectedProfileChangeHandler handler);

        void SubscribeUserIdChanged(UserIdChangeHandler handler);

        /// <summary>
        /// Handlers take no argument, and the matching publish call carries none.
        /// </summary>
        void SubscribeRequestActiveProfileAfterUserChange(RequestActiveProfileHandler handler);

        void SubscribeProfileSelectorClick(ProfileSelectorClickHandler handler);

        void SubscribeProfileSelectedFromUi(ProfileSelectedFromUiHandler handler);

        void SubscribeCreateNewProfileClick(CreateNewButtonClickHandler handler);

        void SubscribeProfileManagerClick(ProfileManagerButtonClickHandler handler);

        void UnsubscribeProfileListModified(ProfileListModifiedHandler handler);

        void UnsubscribeProfileSelectedFromLogic(ProfileSelectedFromLogicHandler handler);

        void UnsubscribeSelectedProfileChanged(SelectedProfileChangeHandler handler);

        void UnsubscribeUserIdChanged(UserIdChangeHandler handler);

        void UnsubscribeRequestActiveProfileAfterUserChange(RequestActiveProfileHandler handler);

        void UnsubscribeProfileSelectorClick(ProfileSelectorClickHandler handler);

        void UnsubscribeProfileSelectedFromUi(ProfileSelectedFromUiHandler handler);

        void UnsubscribeCreateNewProfileClick(CreateNewButtonClickHandler handler);

        void UnsubscribeProfileManagerClick(ProfileManagerButtonClickHandler handler);


        /// <summary>
        /// In ProfileBarEvents the publish methods return before any handler has run, because each
        /// handler is queued on the thread pool.
        /// </summary>
        void PublishProfileListModified(string profileId);

        void PublishProfileSelectedFromLogic(string profileId);

        void PublishUserIdChanged(string userId);

        void PublishRequestActiveProfileAfterUserChange();

        void PublishSelectedProfileChanged(string selectedProfileId);

        /// <summary>
        /// Takes IProfileMetadata, but ProfileSelectorClick handlers are typed for
        /// ProfileMetadataModel, so the object passed has to be that model for the handlers to
        /// bind.
        /// </summary>
        void PublishProfileSelectorClick(IProfileMetadata profile);

        void PublishProfileSelectedFromUi(IProfileMetadata profile);

        void PublishCreateNewProfileClick();

        void PublishProfileManagerClick();
    }
}
