namespace IXVEVO.Omen.Core.UI.Common.Models
{
    public interface IMenuItem
    {
    }
}
