// Stand-in for Windows dynamic lighting: tells whether Windows controls the device.
namespace IXVEVO.Omen.Core.Common.WindowsLighting
{
    public class WindowsLightingHelper
    {
    }
}
