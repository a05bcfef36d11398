// Stand-in for McuSDK v1 device information.
namespace Hp.Bridge.Client.SDKs.McuSDK
{
    public class DeviceInfo
    {
    }
}
