// Stand-in for the sign-in module's events.
using Prism.Events;

namespace IXVEVO.Omen.Features.Services.Login.Management.Events
{
    /// <summary>
    /// The account page was asked for.
    /// </summary>
    public class NavigateToManageAccount : PubSubEvent { }
}
