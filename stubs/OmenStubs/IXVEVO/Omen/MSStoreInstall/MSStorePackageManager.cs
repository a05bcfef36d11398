// Stand-in for the Microsoft Store install library: an in-memory set of installed packages; nothing is installed unless a call installs it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace IXVEVO.Omen.MSStoreInstall
{
    /// <summary>
    /// An install of a package of the product map is installing for InstallTime, then installed; any
    /// other package name fails.
    /// </summary>
    public class MSStorePackageManager
    {
        private static readonly TimeSpan InstallTime = TimeSpan.FromSeconds(2);

        // Package family name -> installed (false while installing).
        private static readonly ConcurrentDictionary<string, bool> _packages = new ConcurrentDictionary<string, bool>();
        private readonly CancellationToken _cancellationToken;
        private readonly Action<string> _log;

        public MSStorePackageManager(CancellationToken cancellationToken, Action<string> log)
        {
            _cancellationToken = cancellationToken;
            _log = log;
        }

        public bool IsPackageInstalled(string packageFamilyName) => packageFamilyName != null && _packages.TryGetValue(packageFamilyName, out var installed) && installed;

        public bool IsPackageInstalling(string packageFamilyName) => packageFamilyName != null && _packages.TryGetValue(packageFamilyName, out var installed) && !installed;

        public Task<InstallStatus> InstallPackageFromAppStoreAsync(string packageFamilyName)
        {
            if (!Constants.ProductIDToPackageFamilyName.ContainsValue(packageFamilyName ?? string.Empty) || _cancellationToken.IsCancellationRequested)
            {
                _log?.Invoke($"install of '{packageFamilyName}' failed");
                return Task.FromResult(InstallStatus.FailedInstall);
            }
            _packages.TryAdd(packageFamilyName, false);
            _log?.Invoke($"{packageFamilyName} installing");
            Task.Delay(InstallTime).ContinueWith(_ =>
            {
                _packages[packageFamilyName] = true;
                _log?.Invoke($"{packageFamilyName} installed");
            });
            return Task.FromResult(InstallStatus.ProcessingInstall);
        }

        /// <summary>Stops an install that is still running.</summary>
        public void CancelInstallation(string productId)
        {
            _packages.TryRemove(new KeyValuePair<string, bool>(productId ?? string.Empty, false));
        }

        /// <summary>The installed package whose family name starts with the app name, or null.</summary>
        public StorePackage GetPackage(string appName)
        {
            var name = _packages.Where(p => p.Value).Select(p => p.Key).FirstOrDefault(p => appName != null && p.StartsWith(appName, StringComparison.OrdinalIgnoreCase));
            return name == null ? null : new StorePackage { Id = new StorePackageId { FullName = name } };
        }

        public void UninstallPackageFromAppStore(string packageFullName)
        {
            _packages.TryRemove(packageFullName ?? string.Empty, out _);
        }
    }
}
