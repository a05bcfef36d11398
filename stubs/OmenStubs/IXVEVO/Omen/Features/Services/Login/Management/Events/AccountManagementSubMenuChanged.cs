// Stand-in for the sign-in module's events.
using Prism.Events;

namespace IXVEVO.Omen.Features.Services.Login.Management.Events
{
    /// <summary>
    /// The account page has no sub-page selected.
    /// </summary>
    public class AccountManagementSubMenuChanged : PubSubEvent { }
}
