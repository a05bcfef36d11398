/*
 * Carries a WM_POWERBROADCAST message to the power handlers registered with OmenHwndSourceHook.
 */
namespace IXVEVO.Omen.Core.Common
{
    public class PowerEventObject
    {
        public WindowMessage Payload { get; set; }
    }
}
