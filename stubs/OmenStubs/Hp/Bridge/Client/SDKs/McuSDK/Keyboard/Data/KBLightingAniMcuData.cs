// Stand-in for McuSDK v1 keyboard animation record and its byte layout.
namespace Hp.Bridge.Client.SDKs.McuSDK.Keyboard.Data
{
    public struct KBLightingAniMcuData
    {
    }
}
