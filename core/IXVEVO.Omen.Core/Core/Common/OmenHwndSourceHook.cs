using System;
using System.Collections.Generic;
using System.Linq;

namespace IXVEVO.Omen.Core.Common
{
    /// <summary>
    /// Passes the power and session messages of the hub's window to the handlers registered for them;
    /// the host adds <see cref="WndProc"/> as a hook of its window.
    /// </summary>
    public class OmenHwndSourceHook
    {
        private readonly List<Action<PowerEventObject>> _powerHandlers = new List<Action<PowerEventObject>>();
        private readonly List<Action<UserSessionChangeEventObject>> _sessionHandlers = new List<Action<UserSessionChangeEventObject>>();

        public static OmenHwndSourceHook Instance { get; } = new OmenHwndSourceHook();

        public void RegisterPowerEvent(Action<PowerEventObject> handler) => _powerHandlers.Add(handler);

        public void RegisterUserSessionChangeEvent(Action<UserSessionChangeEventObject> handler) => _sessionHandlers.Add(handler);

        public IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            var message = new WindowMessage { Msg = msg, Flags = (uint)wParam.ToInt64() };
            if (msg == OmenMonitorConsts.WM_POWERBROADCAST)
            {
                _powerHandlers.ToList().ForEach(handler => handler(new PowerEventObject { Payload = message }));
            }
            else if (msg == OmenMonitorConsts.WM_WTSSESSION_CHANGE)
            {
                _sessionHandlers.ToList().ForEach(handler => handler(new UserSessionChangeEventObject { Payload = message }));
            }
            return IntPtr.Zero;
        }
    }
}
