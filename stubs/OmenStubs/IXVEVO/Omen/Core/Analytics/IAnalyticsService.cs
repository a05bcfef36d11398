// Stand-in for the analytics library: the analytics service as the container hands it to the modules.
namespace IXVEVO.Omen.Core.Analytics
{
    public interface IAnalyticsService
    {
    }
}
