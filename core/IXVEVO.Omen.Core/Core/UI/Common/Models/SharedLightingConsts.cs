/*
 * Lists the HSL components: Hue 0, Saturation 1, Brightness 2.
 */
namespace IXVEVO.Omen.Core.UI.Common.Models
{
    public class SharedLightingConsts
    {
        public enum HSL
        {
            Hue,
            Saturation,
            Brightness,
        }
    }
}
