// Stand-in for the hub's configuration access: values are kept in memory.
using System.Collections.Generic;

namespace IXVEVO.Omen.Core.Utilities
{
    public class ConfigAccess : IConfigAccess
    {
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        public string GetValue(string key) => _values.TryGetValue(key, out var value) ? value : null;

        public void SetValue(string key, string value) => _values[key] = value;
    }
}
