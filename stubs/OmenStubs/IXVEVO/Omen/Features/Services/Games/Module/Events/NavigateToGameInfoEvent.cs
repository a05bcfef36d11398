// Stand-in for the games module's events.
using Prism.Events;

namespace IXVEVO.Omen.Features.Services.Games.Module.Events
{
    /// <summary>
    /// A game's info page was opened.
    /// </summary>
    public class NavigateToGameInfoEvent : PubSubEvent { }
}
