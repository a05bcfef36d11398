// Stand-in for Light Studio: tells whether a device is handed over to it.
namespace IXVEVO.Omen.Core.Common.LightStudio
{
    public class LightStudioHelper
    {
    }
}
