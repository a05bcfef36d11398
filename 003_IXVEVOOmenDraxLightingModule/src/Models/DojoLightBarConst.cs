/*
 * Holds one string constant naming the main content region.
 */
namespace IXVEVO.Omen.DraxLightingModule.Models
{
    public class DojoLightBarConst
    {
        public const string MainContentRegion = "MainContentRegion";
        
    }
}
