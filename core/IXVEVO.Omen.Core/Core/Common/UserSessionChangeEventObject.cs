/*
 * Carries a WM_WTSSESSION_CHANGE message to the session handlers registered with
 * OmenHwndSourceHook.
 */
namespace IXVEVO.Omen.Core.Common
{
    public class UserSessionChangeEventObject
    {
        public WindowMessage Payload { get; set; }
    }
}
