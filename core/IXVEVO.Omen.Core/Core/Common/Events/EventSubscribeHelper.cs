namespace IXVEVO.Omen.Core.Common.Events
{
    public static class EventSubscribeHelper
    {
    }
}
