namespace IXVEVO.Omen.Core.Common
{
    /// <summary>The session change codes Windows sends with WM_WTSSESSION_CHANGE.</summary>
    public enum SessionChange
    {
        SESSION_LOCK = 7,
        SESSION_UNLOCK = 8,
    }
}
