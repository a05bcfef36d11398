using System.Collections.Generic;

namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Models
{
    /// <summary>
    /// Utility class to identify or retrieve apps based on package id or product id.
    ///
    /// Note: this mapping of package ids to readable "product ids" is needed because not all app launch commands use port protocol.
    /// </summary>
    public static class PackageIdentity
    {
        /// <summary>
        /// Dictionary the contains the relation between the app IDs and package IDs.
        /// In order to add a new package, provide the AppId from the original package, and the new product name from the Configuration Service.
        /// </summary>
        /// <remarks>
        /// NOTE::::
        /// Current usage for OPK
        /// OMENLightStudio - 9P4LVV1TPWLL 
        /// HPPrinterControl - 9WZDNCRFHWLH 
        /// OMENSpectate - 9NRG3P44P39W
        /// HPDesignjetExperience - 9WZDNCRDRBL5
        /// HPQuickDrop - 9PCZPR0BVQQL
        /// New added apps
        /// HPScanandCapture - 9WZDNCRFHWL0
        /// HPCloudRecoveryTool - 9MTKS9PR7R3N
        ///
        /// </remarks>
        private static readonly IDictionary<string, string> _apps = new Dictionary<string, string>
        {
            {"9P4LVV1TPWLL", "OMENLightStudio"},
            {"9WZDNCRFHWLH", "HPPrinterControl"},
            {"9PCZPR0BVQQL", "HPQuickDrop"},
            {"9NRG3P44P39W", "OMENSpectate"},
            {"9WZDNCRDRBL5", "HPDesignjetExperience"},
            {"9WZDNCRFHWL0", "HPScanandCapture"},
            {"9MTKS9PR7R3N", "HPCloudRecoveryTool"}
        };

        /// <summary>
        /// Lookup is case-insensitive for the caller because the id is upper-cased first; unknown
        /// ids return an empty string rather than null. A null productId throws.
        /// </summary>
        public static string GetAppName(string productId)
        {
            _apps.TryGetValue(productId.ToUpper(), out string appName);
            return appName ?? string.Empty;
        }

        /// <summary>
        /// Accepts two forms: text containing a dot returns everything after the last dot as is,
        /// without using the table; otherwise the part after the last "=" is looked up.
        /// </summary>
        public static string ParseAppName(string productIdWithPrefix)
        {
            if (productIdWithPrefix.Contains("."))
            {
                int protocolLastPos = productIdWithPrefix.LastIndexOf(".");
                return productIdWithPrefix.Substring(protocolLastPos + 1);
            }
            // With no "=" LastIndexOf returns -1, so the whole string is looked up.
            int avLastPos = productIdWithPrefix.LastIndexOf("=");
            _apps.TryGetValue(productIdWithPrefix.Substring(avLastPos + 1).ToUpper(), out string appName);
            return appName ?? string.Empty;
        }

    }
}
