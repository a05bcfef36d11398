namespace IXVEVO.Omen.Core.UI.Common.Enums
{
    public enum GifPlayStatus
    {
        Play = 0,
        Pause,
    }
}
