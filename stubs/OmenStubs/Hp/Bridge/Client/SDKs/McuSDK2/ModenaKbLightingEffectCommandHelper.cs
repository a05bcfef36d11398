// Stand-in for McuSDK2 Modena keyboard effect commands.
namespace Hp.Bridge.Client.SDKs.McuSDK2
{
    public static class ModenaKbLightingEffectCommandHelper
    {
    }
}
