// Stand-in for the analytics library: events are recorded in AnalyticsLocator.AnalyticsService, nothing is sent.
using System.Threading.Tasks;

namespace IXVEVO.Omen.Core.Analytics
{
    /// <summary>
    /// Collects one event's custom dimensions, then records it.
    /// </summary>
    public class AnalyticsEventBuilder
    {
        private readonly AnalyticsEvent _event;

        public AnalyticsEventBuilder(AnalyticsEvent analyticsEvent)
        {
            _event = analyticsEvent;
        }

        public AnalyticsEventBuilder SetCustomDimension(int index, string value)
        {
            _event.CustomDimensions[index] = value;
            return this;
        }

        public Task SendAsync()
        {
            AnalyticsLocator.AnalyticsService.Send(_event);
            return Task.CompletedTask;
        }

        public Task ForceSendAsync()
        {
            _event.Forced = true;
            return SendAsync();
        }
    }
}
