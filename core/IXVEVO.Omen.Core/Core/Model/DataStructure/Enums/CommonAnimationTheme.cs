namespace IXVEVO.Omen.Core.Model.DataStructure.Enums
{
    public enum CommonAnimationTheme
    {
        Custom,
        Custom4,
        CustomColors,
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
        Faction,
        Fusion,
        Unicorn,
    }
}
