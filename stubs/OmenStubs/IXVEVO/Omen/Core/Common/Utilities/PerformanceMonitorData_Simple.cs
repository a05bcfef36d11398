// Stand-in for the performance monitor data.
namespace IXVEVO.Omen.Core.Common.Utilities
{
    public class PerformanceMonitorData_Simple
    {
    }
}
