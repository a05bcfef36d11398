/*
 * Adds logging methods to any object. Each writes one line to OMENEventSource at its level,
 * prefixed with the caller's runtime type name and, through CallerMemberName, the calling member.
 */
using System;
using System.Runtime.CompilerServices;
using IXVEVO.Omen.Core.Common.Utilities;

namespace IXVEVO.Omen.Core.Common.Extensions
{
    /// <summary>
    /// Writes to the hub's log, prefixed with the writer's type and the place it writes from.
    /// </summary>
    public static class LoggerExtensions
    {
        public static void LogInfo(this object source, string message, [CallerMemberName] string where = "")
        {
            // A null source still logs, with an empty type part, for example ".Load: message".
            OMENEventSource.Log.Info($"{source?.GetType().Name}.{where}: {message}");
        }

        public static void LogWarn(this object source, string message, [CallerMemberName] string where = "")
        {
            OMENEventSource.Log.Warn($"{source?.GetType().Name}.{where}: {message}");
        }

        public static void LogError(this object source, string message, [CallerMemberName] string where = "")
        {
            OMENEventSource.Log.Error($"{source?.GetType().Name}.{where}: {message}");
        }

        public static void LogException(this object source, Exception exception, string message = "", [CallerMemberName] string where = "")
        {
            // The exception is written through its ToString, so its type, message and stack trace
            // follow the message text, at Error level.
            OMENEventSource.Log.Error($"{source?.GetType().Name}.{where}: {message} {exception}");
        }
    }
}
