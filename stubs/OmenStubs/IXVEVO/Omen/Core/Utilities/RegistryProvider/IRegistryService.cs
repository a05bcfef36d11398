// Stand-in for the Windows registry access of the hub: values are kept in memory.
namespace IXVEVO.Omen.Core.Utilities.RegistryProvider
{
    public interface IRegistryService
    {
        object GetValue(string keyPath, string valueName);
        void SetValue(string keyPath, string valueName, object value);
    }
}
