// Stand-in for Windows dynamic lighting: tells whether Windows controls a device.
using System;
using System.Collections.Generic;

namespace IXVEVO.Omen.Core.Common.WindowsLighting
{
    public class WindowsLightingHelper
    {
        /// <summary>The devices Windows dynamic lighting controls; none unless added.</summary>
        public static readonly HashSet<string> ControlledDevices = new HashSet<string>();

        private readonly string _deviceName;

        public WindowsLightingHelper(string deviceName, Action sharedConfigsChanged)
        {
            _deviceName = deviceName;
        }

        public bool IsWindowsLightingControlEnabled => ControlledDevices.Contains(_deviceName);
    }
}
