/*
 * Windows message numbers that OmenHwndSourceHook compares in WndProc.
 */
namespace IXVEVO.Omen.Core.Common
{
    public class OmenMonitorConsts
    {
        public const int WM_POWERBROADCAST = 0x0218;

        public const int WM_WTSSESSION_CHANGE = 0x02B1;
    }
}
