namespace IXVEVO.Omen.Core.UI.Common
{
    /// <summary>
    /// Names of the shell's regions and of the views shown in them.
    /// </summary>
    public static class CommonRegionConsts
    {
        public const string FeatureRegion = "FeatureRegion";
        public const string HomeControl = "HomeControl";
        public const string KeyboardRemapControl = "KeyboardRemapControl";
        public const string MarketPlaceView = "MarketPlaceView";
        public const string MenuRegion = "MenuRegion";
        public const string SubMenuRegion = "SubMenuRegion";
        public const string ThirdMenuRegion = "ThirdMenuRegion";
        public const string MiniFeatureRegion = "MiniFeatureRegion";
    }
}
