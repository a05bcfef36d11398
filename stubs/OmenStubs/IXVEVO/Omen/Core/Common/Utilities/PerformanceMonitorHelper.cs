// Stand-in for the performance monitor helpers.
namespace IXVEVO.Omen.Core.Common.Utilities
{
    public static class PerformanceMonitorHelper
    {
    }
}
