namespace IXVEVO.Omen.Core.UI.Common.Models
{
    /// <summary>The names of the shell's regions that modules put their views in.</summary>
    public class CommonRegionConsts
    {
        public const string FeatureRegion = "FeatureRegion";

        public const string MiniFeatureRegion = "MiniFeatureRegion";
    }
}
