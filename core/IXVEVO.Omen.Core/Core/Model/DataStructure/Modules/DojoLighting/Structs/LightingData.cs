namespace IXVEVO.Omen.Core.Model.DataStructure.Modules.DojoLighting.Structs
{
    public class LightingData
    {
    }
}
