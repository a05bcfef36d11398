// Stand-in for the system vitals service (CPU/GPU load and temperature).
namespace IXVEVO.Omen.Core.Common.Utilities
{
    public class SystemVitalsInfoUtility
    {
    }
}
