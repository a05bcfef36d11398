// Stand-in for Light Studio: tells whether a device is handed over to it.
using System.Collections.Generic;

namespace IXVEVO.Omen.Core.Common.LightStudio
{
    public class LightStudioHelper
    {
        /// <summary>The devices handed over to Light Studio; none unless added.</summary>
        public static readonly HashSet<string> LightStudioItems = new HashSet<string>();

        private readonly string _deviceName;

        public LightStudioHelper(string deviceName)
        {
            _deviceName = deviceName;
        }

        public bool IsLightStudioItem => LightStudioItems.Contains(_deviceName);
    }
}
