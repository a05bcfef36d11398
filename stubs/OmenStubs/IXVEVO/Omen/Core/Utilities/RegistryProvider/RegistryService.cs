// Stand-in for the Windows registry access of the hub: values are kept in memory.
using System.Collections.Generic;

namespace IXVEVO.Omen.Core.Utilities.RegistryProvider
{
    public class RegistryService : IRegistryService
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public object GetValue(string keyPath, string valueName) => _values.TryGetValue(keyPath + "\\" + valueName, out var value) ? value : null;

        public void SetValue(string keyPath, string valueName, object value) => _values[keyPath + "\\" + valueName] = value;
    }
}
