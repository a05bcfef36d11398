namespace IXVEVO.Omen.Core.Model.DataStructure.Enums
{
    /// <summary>
    /// Animation effects by the effect numbers the light bar's colour picker gives them
    /// (<c>LightBarAnimationEffect</c>): Starlight is its starlight, Sound its audio pulse and
    /// WavingFlag its two-colour swipe.
    /// </summary>
    public enum LightingAniMode
    {
        Static = 0,
        ColorCycle = 4,
        Starlight = 5,
        Breathing = 6,
        Wave = 7,
        Sound = 9,
        WavingFlag = 12,
        SytemVitals,
    }
}
