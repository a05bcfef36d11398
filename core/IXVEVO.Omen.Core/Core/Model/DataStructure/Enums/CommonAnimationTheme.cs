namespace IXVEVO.Omen.Core.Model.DataStructure.Enums
{
    public enum CommonAnimationTheme
    {
        Custom,
        Custom4,
        Scheme,
        Theme1,
        Theme2,
        Theme3,
        Theme4,
        Galaxy,
        Jungle,
        Neon,
        Ocean,
        Origin,
        Unicorn,
        // The effect's own custom colours: the light bar reads CustomColors, the Dojo picker's
        // defaults name Custom, Fusion (wave) and Faction (audio pulse, swipe) and carry the colours.
        CustomColors = Custom,
        Fusion = Custom,
        Faction = Custom,
    }
}
