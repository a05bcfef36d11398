// Stand-in for the performance monitor helpers.
namespace IXVEVO.Omen.Core.Common.Utilities
{
    public static class PerformanceMonitorHelper
    {
        public static void Copy_PerformanceMonitorData_Simple(ref PerformanceMonitorData_Simple destination, PerformanceMonitorData_Simple source)
        {
            if (source == null)
            {
                return;
            }
            if (destination == null)
            {
                destination = new PerformanceMonitorData_Simple();
            }
            destination.TemperatureInt = source.TemperatureInt;
            destination.UsageInt = source.UsageInt;
        }
    }
}
