// Stand-in for the Starmade keyboard detection.
namespace IXVEVO.Omen.Core.Model.Device.Models
{
    public static class StarmadeKeyboardHelper
    {
    }
}
