// Stand-in for the hub's event-trace source: keeps the lines written.
namespace IXVEVO.Omen.Core.Common
{
    public class OMENEventSource
    {
    }
}
