// Stand-in for the Microsoft Store install library: an in-memory set of installed packages; nothing is installed unless a call installs it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace IXVEVO.Omen.MSStoreInstall
{
    /// <summary>
    /// Installs go straight to installed; a null or empty package name fails.
    /// </summary>
    public class MSStorePackageManager
    {
        private static readonly HashSet<string> _installed = new HashSet<string>();
        private static readonly HashSet<string> _installing = new HashSet<string>();
        private readonly CancellationToken _cancellationToken;
        private readonly Action<string> _log;

        public MSStorePackageManager(CancellationToken cancellationToken, Action<string> log)
        {
            _cancellationToken = cancellationToken;
            _log = log;
        }

        public bool IsPackageInstalled(string packageFamilyName) => packageFamilyName != null && _installed.Contains(packageFamilyName);

        public bool IsPackageInstalling(string packageFamilyName) => packageFamilyName != null && _installing.Contains(packageFamilyName);

        public Task<InstallStatus> InstallPackageFromAppStoreAsync(string packageFamilyName)
        {
            if (string.IsNullOrEmpty(packageFamilyName) || _cancellationToken.IsCancellationRequested)
            {
                _log?.Invoke($"install of '{packageFamilyName}' failed");
                return Task.FromResult(InstallStatus.FailedInstall);
            }
            _installed.Add(packageFamilyName);
            _log?.Invoke($"{packageFamilyName} installed");
            return Task.FromResult(InstallStatus.ProcessingInstall);
        }

        public void CancelInstallation(string productId)
        {
            _installing.Remove(productId ?? string.Empty);
        }

        /// <summary>The installed package whose family name starts with the app name, or null.</summary>
        public StorePackage GetPackage(string appName)
        {
            var name = _installed.FirstOrDefault(p => appName != null && p.StartsWith(appName, StringComparison.OrdinalIgnoreCase));
            return name == null ? null : new StorePackage { Id = new StorePackageId { FullName = name } };
        }

        public void UninstallPackageFromAppStore(string packageFullName)
        {
            _installed.Remove(packageFullName ?? string.Empty);
        }
    }
}
