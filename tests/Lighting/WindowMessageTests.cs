using System;
using System.Collections.Generic;
using IXVEVO.Omen.Core.Common;
using Xunit;

namespace IXVEVO.Tests.Lighting
{
    /// <summary>
    /// The keyboard pages apply their lighting again after resume and unlock: the window's power and
    /// session messages reach the handlers registered for them, other messages reach none.
    /// </summary>
    public class WindowMessageTests
    {
        private const int PBT_APMRESUMEAUTOMATIC = 7;
        private const int WM_CLOSE = 0x0010;

        [Fact]
        public void ResumeLockAndUnlock_ReachTheirHandlers_OtherMessagesReachNone()
        {
            var hook = new OmenHwndSourceHook();
            var power = new List<WindowMessage>();
            var sessions = new List<uint>();
            hook.RegisterPowerEvent(e => power.Add(e.Payload));
            hook.RegisterUserSessionChangeEvent(e => sessions.Add(e.Payload.Flags));
            bool handled = false;

            hook.WndProc(IntPtr.Zero, OmenMonitorConsts.WM_POWERBROADCAST, new IntPtr(PBT_APMRESUMEAUTOMATIC), IntPtr.Zero, ref handled);
            hook.WndProc(IntPtr.Zero, OmenMonitorConsts.WM_WTSSESSION_CHANGE, new IntPtr((int)SessionChange.SESSION_LOCK), IntPtr.Zero, ref handled);
            hook.WndProc(IntPtr.Zero, OmenMonitorConsts.WM_WTSSESSION_CHANGE, new IntPtr((int)SessionChange.SESSION_UNLOCK), IntPtr.Zero, ref handled);
            hook.WndProc(IntPtr.Zero, WM_CLOSE, IntPtr.Zero, IntPtr.Zero, ref handled);

            // The keyboard page treats message 536 with flag 7 as resume.
            var resume = Assert.Single(power);
            Assert.Equal(536, resume.Msg);
            Assert.Equal(7u, resume.Flags);
            Assert.Equal(new uint[] { 7, 8 }, sessions);
            Assert.False(handled);
        }
    }
}
