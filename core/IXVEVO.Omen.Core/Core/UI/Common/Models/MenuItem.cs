namespace IXVEVO.Omen.Core.UI.Common.Models
{
    public class MenuItem : IMenuItem
    {
    }
}
