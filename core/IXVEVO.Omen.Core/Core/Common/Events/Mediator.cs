using CommonServiceLocator;
using Prism.Events;

namespace IXVEVO.Omen.Core.Common.Events
{
    /// <summary>
    /// The hub's one event aggregator, reachable from code that is not built by the container: the
    /// container's IEventAggregator once a service locator is set, otherwise one of its own.
    /// </summary>
    public static class Mediator
    {
        private static IEventAggregator _eventAggregator;

        public static IEventAggregator EventAggregator
        {
            get
            {
                if (_eventAggregator == null)
                {
                    _eventAggregator = ServiceLocator.IsLocationProviderSet
                        ? ServiceLocator.Current.GetInstance<IEventAggregator>()
                        : new Prism.Events.EventAggregator();
                }
                return _eventAggregator;
            }
        }
    }
}
