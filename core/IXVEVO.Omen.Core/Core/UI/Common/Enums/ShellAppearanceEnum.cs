namespace IXVEVO.Omen.Core.UI.Common.Enums
{
    public enum ShellAppearanceEnum
    {
        Normal = 0,
        Main = Normal,
        Desktop = Normal,
        Mini,
        ShellMini = Mini,
        Minimized = Mini,
        Panel,
        Drx = Normal,
    }
}
