using System;
using System.Diagnostics;

namespace IXVEVO.Omen.Core.Common.Extensions
{
    /// <summary>
    /// Log lines of the hub, written to the trace listeners with the writer's type name.
    /// </summary>
    public static class LoggerExtensions
    {
        public static void LogInfo(this object source, string message, string methodName = null) => Write(source, "Info", message, methodName);

        public static void LogWarn(this object source, string message, string methodName = null) => Write(source, "Warn", message, methodName);

        public static void LogError(this object source, string message, string methodName = null) => Write(source, "Error", message, methodName);

        private static void Write(object source, string level, string message, string methodName)
        {
            Trace.WriteLine($"{DateTime.Now:O} [{level}] {source?.GetType().Name}{(methodName == null ? "" : "." + methodName)}: {message}");
        }
    }
}
