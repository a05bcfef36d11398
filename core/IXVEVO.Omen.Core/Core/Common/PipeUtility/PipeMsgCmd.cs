/*
 * Performance monitor pipe commands numbered from one: CPU 1, GPU 2.
 */
namespace IXVEVO.Omen.Core.Common.PipeUtility
{
    public enum PipeMsgCmd
    {
        PerformanceMonitor_CPU = 1,
        PerformanceMonitor_GPU,
    }
}
