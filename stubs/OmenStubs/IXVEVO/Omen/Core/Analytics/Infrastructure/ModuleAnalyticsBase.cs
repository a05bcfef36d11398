// Stand-in for the analytics library: events are recorded in AnalyticsLocator.AnalyticsService, nothing is sent.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using IXVEVO.Omen.Core.Analytics;

namespace IXVEVO.Omen.Core.Analytics.Infrastructure
{
    /// <summary>
    /// The base of each module's analytics: events, custom dimensions, screen views and exceptions.
    /// </summary>
    public abstract class ModuleAnalyticsBase
    {
        protected const string OptionalAppLaunchModuleAction = "OptionalAppLaunch";

        protected static string SucessOrFailureString(bool result) => result ? "Success" : "Failure";

        public static AnalyticsEventBuilder GetOrCreateBuilder(string category, string action, string label, long value = 0)
        {
            return new AnalyticsEventBuilder(new AnalyticsEvent { TrackId = Guid.NewGuid().ToString(), Category = category, Action = action, Label = label, Value = value });
        }

        public static void TrackEvent(string category, string action, string label)
        {
            TrackEvent(Guid.NewGuid().ToString(), category, action, label, 0);
        }

        public static void TrackEvent(string category, string action, string label, long value)
        {
            TrackEvent(Guid.NewGuid().ToString(), category, action, label, value);
        }

        public static void TrackEvent(string trackId, string category, string action, string label)
        {
            TrackEvent(trackId, category, action, label, 0);
        }

        public static void TrackEvent(string trackId, string category, string action, string label, long value)
        {
            AnalyticsLocator.AnalyticsService.Send(new AnalyticsEvent { TrackId = trackId, Category = category, Action = action, Label = label, Value = value });
        }

        public static void SetCustomDimension(string trackId, int index, string value, bool send = true)
        {
            AnalyticsLocator.AnalyticsService.SetCustomDimension(trackId, index, value);
        }

        public static void TrackException(string message, bool fatal = false)
        {
            AnalyticsLocator.AnalyticsService.Exceptions.Add(message);
        }

        public static Task GetAnalyticsViewTask(string module, string currentView)
        {
            AnalyticsLocator.AnalyticsService.CurrentView = currentView;
            AnalyticsLocator.AnalyticsService.ScreenViews.Add(new KeyValuePair<string, string>(module, currentView));
            return Task.CompletedTask;
        }
    }
}
