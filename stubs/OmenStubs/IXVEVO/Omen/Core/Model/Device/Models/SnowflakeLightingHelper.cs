// Stand-in for the device library's lighting helpers: plain answers (no lighting parts), settable by callers.
namespace IXVEVO.Omen.Core.Model.Device.Models
{
    public static class SnowflakeLightingHelper
    {
        public static bool IsBlack { get; set; }
    }
}
