// Stand-in for the hub's event-trace source: keeps the lines written.
using System.Collections.Generic;

namespace IXVEVO.Omen.Core.Common
{
    public class OMENEventSource
    {
        public static OMENEventSource Log { get; } = new OMENEventSource();

        public List<string> Lines { get; } = new List<string>();

        public void Info(string message) => Write("Info", message);

        public void Error(string message) => Write("Error", message);

        private void Write(string level, string message)
        {
            lock (Lines)
            {
                Lines.Add(level + ": " + message);
            }
        }
    }
}
