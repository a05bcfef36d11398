/*
 * Abstracts reading a registry value by root key, path and value name.
 */
using Microsoft.Win32;

namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Utils
{
    public interface IRegistry
    {
        object GetRegistryIntegerValue(RegistryKey root, string path, string key);
    }
}
