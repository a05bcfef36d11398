// Stand-in for McuSDK v1 device information (keyboard language code 0: global layout).
namespace Hp.Bridge.Client.SDKs.McuSDK
{
    public class DeviceInfo
    {
        public byte _languageCode;
    }
}
