// Stand-in for the telemetry logger: records events, sends nothing.
using System.Collections.Generic;

namespace IXVEVO.Omen.Core.Common
{
    public class VSAppCenterLogger
    {
        public static VSAppCenterLogger Instance { get; } = new VSAppCenterLogger();

        public List<KeyValuePair<string, string>> Events { get; } = new List<KeyValuePair<string, string>>();

        public void SendEvent(string name, string message)
        {
            lock (Events)
            {
                Events.Add(new KeyValuePair<string, string>(name, message));
            }
        }
    }
}
