namespace IXVEVO.Omen.Core.Model.DataStructure.Enums
{
    /// <summary>Who sent a lighting change: the hub itself or another program.</summary>
    public enum Broadcaster
    {
        Internal = 0,
        External,
    }
}
