namespace IXVEVO.Omen.Core.Common.Storage
{
    /// <summary>
    /// A tree of named values: values sit at the root or under one level of sub keys.
    /// </summary>
    public interface IStorage
    {
        object GetValue(string name);

        object GetValue(string subKey, string name);

        void SetValue(string name, object value);

        void SetValue(string subKey, string name, object value);

        /// <summary>An empty name asks whether the sub key itself exists.</summary>
        bool IsExist(string subKey, string name);

        bool CreateSubKey(string subKey);

        void DeleteSubKey(string subKey);

        void DeleteValue(string name);

        string[] GetSubKeyNames();

        string[] GetSubKeyNames(string subKey);

        string[] GetValueNames(string subKey);
    }
}
