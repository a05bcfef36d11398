namespace IXVEVO.Omen.Core.Model.DataStructure.Modules.DojoLighting.Enums
{
    public enum LightingZone
    {
        LightBar = 0,
    }
}
