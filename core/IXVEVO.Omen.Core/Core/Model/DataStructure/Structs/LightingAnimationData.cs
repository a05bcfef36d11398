namespace IXVEVO.Omen.Core.Model.DataStructure.Structs
{
    public class LightingAnimationData
    {
    }
}
