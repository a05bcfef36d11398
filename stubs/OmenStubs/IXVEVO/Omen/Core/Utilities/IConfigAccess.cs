// Stand-in for the hub's configuration access: values are kept in memory.
namespace IXVEVO.Omen.Core.Utilities
{
    public interface IConfigAccess
    {
        string GetValue(string key);
        void SetValue(string key, string value);
    }
}
