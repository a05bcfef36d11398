// Stand-in for the Starmade keyboard detection (a per-key RGB keyboard unless set).
namespace IXVEVO.Omen.Core.Model.Device.Models
{
    public static class StarmadeKeyboardHelper
    {
        public enum LightingType
        {
            None,
            FourZone,
            PerKey,
        }

        public static LightingType KeyboardLightingType { get; set; } = LightingType.PerKey;
    }
}
