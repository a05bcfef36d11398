namespace IXVEVO.Omen.Core.Model.DataStructure.Modules.DojoLighting.Enums
{
    public enum LightBarLightingMode
    {
    }
}
