using System;
using System.Diagnostics;

namespace IXVEVO.Omen.Core.Common.Extensions
{
    /// <summary>
    /// Log lines of the hub, written to the trace listeners with the writer's type name.
    /// </summary>
    public static class LoggerExtensions
    {
        public static void LogInfo(this object source, string message) => Write(source, "Info", message);

        public static void LogWarn(this object source, string message) => Write(source, "Warn", message);

        public static void LogError(this object source, string message) => Write(source, "Error", message);

        private static void Write(object source, string level, string message)
        {
            Trace.WriteLine($"{DateTime.Now:O} [{level}] {source?.GetType().Name}: {message}");
        }
    }
}
