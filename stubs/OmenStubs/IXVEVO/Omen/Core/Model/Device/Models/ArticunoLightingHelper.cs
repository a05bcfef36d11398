// Stand-in for the device library's lighting helpers: plain answers (no lighting parts), settable by callers.
using IXVEVO.Omen.Core.Model.Device.Enums;

namespace IXVEVO.Omen.Core.Model.Device.Models
{
    public static class ArticunoLightingHelper
    {
        public static DesktopChassisStyle Style { get; set; }
        public static bool IsArti { get; set; }
    }
}
