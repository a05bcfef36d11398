// Stand-in for McuSDK v1, the keyboard controller of Victus: accepts calls and keeps the last values written.
using System.Threading;
using System.Threading.Tasks;

namespace Hp.Bridge.Client.SDKs.McuSDK
{
    public static class McuKeyboardHelper
    {
        private static int _nextHandle;

        public static int LastHandle { get; private set; }

        public static bool? LightingOn { get; private set; }

        public static bool? UserModeEnabled { get; private set; }

        public static bool? AllKeyCanBeChange { get; private set; }

        public static byte[] LastColorR { get; private set; }

        public static byte[] LastColorG { get; private set; }

        public static byte[] LastColorB { get; private set; }

        public static byte[] LastLightingEffect { get; private set; }

        public static Task<int> OpenDevice(int pid, int vid, string interfaceName)
        {
            LastHandle = Interlocked.Increment(ref _nextHandle);
            return Task.FromResult(LastHandle);
        }

        public static Task<DeviceInfo> GetDeviceInfo(int handleIndex) => Task.FromResult(new DeviceInfo());

        public static Task<bool> SetKeyBoardLightingOn(int handleIndex)
        {
            LightingOn = true;
            return Task.FromResult(true);
        }

        public static Task<bool> SetKeyBoardLightingOff(int handleIndex)
        {
            LightingOn = false;
            return Task.FromResult(true);
        }

        public static Task<bool> SetUserModeEnable(int handleIndex, bool enable)
        {
            UserModeEnabled = enable;
            return Task.FromResult(true);
        }

        public static Task<bool> SetAllKeyCanBeChange(int handleIndex, bool enable)
        {
            AllKeyCanBeChange = enable;
            return Task.FromResult(true);
        }

        public static Task<bool> SetStaticLighting(int handleIndex, byte[] colorR, byte[] colorG, byte[] colorB)
        {
            LastColorR = colorR;
            LastColorG = colorG;
            LastColorB = colorB;
            return Task.FromResult(true);
        }

        public static Task<bool> SetLightingEffect(int handleIndex, byte[] data)
        {
            LastLightingEffect = data;
            return Task.FromResult(true);
        }
    }
}
