namespace IXVEVO.Omen.Core.UI.Common.Enums
{
    /// <summary>
    /// How a menu entry is shown: plain, as an install/installing/installed app, or as an offer.
    /// </summary>
    public enum MenuType
    {
        Default,
        GridItem,
        LearnMore,
        Promotional,
        Recommendation,
        Install,
        NeedToInstall,
        AppReadyToInstall,
        FeatureInstalling,
        FeatureUpInstalling,
        FeatureInstalled,
        Working
    }
}
