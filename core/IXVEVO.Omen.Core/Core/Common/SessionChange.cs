namespace IXVEVO.Omen.Core.Common
{
    public enum SessionChange
    {
    }
}
