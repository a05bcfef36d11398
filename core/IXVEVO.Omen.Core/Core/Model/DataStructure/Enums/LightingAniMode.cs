namespace IXVEVO.Omen.Core.Model.DataStructure.Enums
{
    public enum LightingAniMode
    {
        Static = 0,
        Breathing,
        ColorCycle,
        Wave,
        WavingFlag,
        Starlight,
        Sound,
        SytemVitals,
    }
}
