// Stand-in for the crash/usage reporting service: events are kept in memory, nothing is sent.
using System.Collections.Generic;

namespace IXVEVO.Omen.Core.Common.Utilities
{
    public class VSAppCenterLogger
    {
        public static VSAppCenterLogger Instance { get; } = new VSAppCenterLogger();

        public List<KeyValuePair<string, string>> Events { get; } = new List<KeyValuePair<string, string>>();

        public void SendEvent(string name, string properties) => Events.Add(new KeyValuePair<string, string>(name, properties));
    }
}
