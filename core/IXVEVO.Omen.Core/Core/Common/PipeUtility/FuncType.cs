namespace IXVEVO.Omen.Core.Common.PipeUtility
{
    /// <summary>The performance monitor's answers.</summary>
    public enum FuncType
    {
        GET_CPU_PERF_DATA = 1,
        GET_GPU_PERF_DATA,
    }
}
