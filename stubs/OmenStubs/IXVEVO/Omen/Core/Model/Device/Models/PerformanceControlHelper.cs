// Stand-in for the device library's choice of performance page: the plain page unless a caller sets another.
namespace IXVEVO.Omen.Core.Model.Device.Models
{
    public static class PerformanceControlHelper
    {
        public static string PerformanceControlTargetView { get; set; } = "PerformanceControl";
    }
}
