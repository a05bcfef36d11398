namespace IXVEVO.Omen.Core.UI.Common.Enums
{
    public enum KeyboardAdvEffectIndex
    {
    }
}
