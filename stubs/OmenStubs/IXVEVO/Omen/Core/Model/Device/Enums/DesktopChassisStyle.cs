// Stand-in for the device library's desktop chassis styles.
namespace IXVEVO.Omen.Core.Model.Device.Enums
{
    public enum DesktopChassisStyle
    {
        Unknown,
        Black,
        BlackGlass,
        BlackMetal,
        White,
        WhiteGlass,
        WhiteMetal,
        Panda
    }
}
