// Stand-in for the analytics service: records what it is given and sends nothing.
namespace IXVEVO.Omen.Core.Analytics
{
    public interface IAnalyticsService
    {
    }
}
