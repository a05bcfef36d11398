/*
 * Writes the hub's log lines as EventSource events under the name IXVEVO-Omen, with ids 1, 2 and 3
 * for Informational, Warning and Error.
 */
using System.Diagnostics.Tracing;

namespace IXVEVO.Omen.Core.Common.Utilities
{
    /// <summary>
    /// The hub's log, as an event source.
    /// </summary>
    [EventSource(Name = "IXVEVO-Omen")]
    public sealed class OMENEventSource : EventSource
    {
        /// <summary>
        /// LoggerExtensions writes through this single shared instance.
        /// </summary>
        public static OMENEventSource Log { get; } = new OMENEventSource();

        /// <summary>
        /// Each method's Event id must match the id it passes to WriteEvent.
        /// </summary>
        [Event(1, Level = EventLevel.Informational)]
        public void Info(string message) => WriteEvent(1, message);

        [Event(2, Level = EventLevel.Warning)]
        public void Warn(string message) => WriteEvent(2, message);

        [Event(3, Level = EventLevel.Error)]
        public void Error(string message) => WriteEvent(3, message);
    }
}
