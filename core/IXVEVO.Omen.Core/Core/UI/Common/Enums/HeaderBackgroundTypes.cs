namespace IXVEVO.Omen.Core.UI.Common.Enums
{
    /// <summary>
    /// The kind of message a dialog header shows, which picks its background.
    /// </summary>
    public enum HeaderBackgroundTypes
    {
        Info,
        Warning,
        Error
    }
}
