namespace IXVEVO.Omen.Core.Model.DataStructure.Enums
{
    public enum LightingMode
    {
        Static = 0,
        Animation,
        Off,
        Effect,
    }
}
