// Stand-in for McuSDK v1 keyboard helper: accepts calls and keeps the last values written.
namespace Hp.Bridge.Client.SDKs.McuSDK
{
    public static class McuKeyboardHelper
    {
    }
}
