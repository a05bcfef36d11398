/*
 * Passes log messages to whoever subscribes to the static error and info events. Each event starts
 * with an empty handler, so raising it needs no null check, and the sender is always a new object.
 */
using System;

namespace IXVEVO.Omen.SDKs.OmenProfilesToolbar.Utilities
{
    public static class LoggingUtility
    {
        public static event EventHandler<string> LogErrorEvent = delegate { };
        public static event EventHandler<string> LogInfoEvent = delegate { };

        internal static void LogError(string msg)
        {
            LogErrorEvent(new object(), msg);
        }

        internal static void LogInfo(string msg)
        {
            LogInfoEvent(new object(), msg);
        }
    }
}
