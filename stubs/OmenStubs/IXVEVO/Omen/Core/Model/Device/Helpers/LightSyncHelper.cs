// Stand-in for the device library's lighting helpers: plain answers (no lighting parts), settable by callers.
namespace IXVEVO.Omen.Core.Model.Device.Helpers
{
    public static class LightSyncHelper
    {
        public static bool IsSystemSupportLightSync { get; set; }
    }
}
