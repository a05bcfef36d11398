// Stand-in for the crash/telemetry logger: records events, sends nothing.
namespace IXVEVO.Omen.Core.Analytics
{
    public class VSAppCenterLogger
    {
    }
}
