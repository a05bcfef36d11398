namespace IXVEVO.Omen.Core.Model.DataStructure.Modules.DojoLighting.Enums
{
    public enum LightingEffect
    {
        Static = 0,
        Breathing,
        Colorshift,
        Crossfire,
        Power,
        Waterfall,
        Wave,
        Duet,
        AudioPulse,
    }
}
