// Stand-in for McuSDK2 keyboard language.
namespace Hp.Bridge.Client.SDKs.McuSDK2.General.Enums
{
    public enum KeyboardLanguage
    {
        English = 0,
        Japanese,
        English2,
    }
}
