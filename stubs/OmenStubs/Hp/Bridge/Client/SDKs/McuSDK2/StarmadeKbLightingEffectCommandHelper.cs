// Stand-in for McuSDK2 Starmade keyboard effect commands.
namespace Hp.Bridge.Client.SDKs.McuSDK2
{
    public static class StarmadeKbLightingEffectCommandHelper
    {
    }
}
