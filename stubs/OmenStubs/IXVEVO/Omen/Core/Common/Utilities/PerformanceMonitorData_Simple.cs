// Stand-in for one CPU or GPU reading of the performance monitor.
namespace IXVEVO.Omen.Core.Common.Utilities
{
    public class PerformanceMonitorData_Simple
    {
        public int TemperatureInt { get; set; }

        public int UsageInt { get; set; }
    }
}
