// Stand-in for the sign-in module's events.
using Prism.Events;

namespace IXVEVO.Omen.Features.Services.Login.Management.Events
{
    /// <summary>
    /// Sign-in finished and goes back home.
    /// </summary>
    public class NavigateToHomeFromLogin : PubSubEvent<string> { }
}
