// Stand-in for McuSDK2 lighting target.
namespace Hp.Bridge.Client.SDKs.McuSDK2.General.Enums.Lighting
{
    public enum LightingEffectTarget
    {
        Normal = 0,
        keyboard,
    }
}
