// Stand-in for McuSDK2 general helper: accepts calls and keeps the last values written.
namespace Hp.Bridge.Client.SDKs.McuSDK2
{
    public static class McuGeneralHelper
    {
    }
}
