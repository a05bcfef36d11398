// Stand-in for the analytics locator.
namespace IXVEVO.Omen.Core.Analytics
{
    public static class AnalyticsLocator
    {
    }
}
