// Stand-in for the Microsoft Store install library: an in-memory set of installed packages; nothing is installed unless a call installs it. The product-id map holds the store products the hub offers (the product ids the menu knows), each with the package family name the menu checks.
using System.Collections.Generic;

namespace IXVEVO.Omen.MSStoreInstall
{
    public static class Constants
    {
        public static Dictionary<string, string> ProductIDToPackageFamilyName { get; } = new Dictionary<string, string>
        {
            { "9P4LVV1TPWLL", "IXVEVO.OMENLightStudio_v10z8vjag6ke6" },
            { "9WZDNCRFHWLH", "IXVEVO.HPPrinterControl_v10z8vjag6ke6" },
            { "9PCZPR0BVQQL", "IXVEVO.HPQuickDrop_v10z8vjag6ke6" },
            { "9NRG3P44P39W", "IXVEVO.OMENSpectate_v10z8vjag6ke6" },
            { "9WZDNCRDRBL5", "IXVEVO.HPDesignjetExperience_v10z8vjag6ke6" },
            { "9WZDNCRFHWL0", "IXVEVO.HPScanandCapture_v10z8vjag6ke6" },
            { "9MTKS9PR7R3N", "IXVEVO.HPCloudRecoveryTool_v10z8vjag6ke6" }
        };
    }
}
