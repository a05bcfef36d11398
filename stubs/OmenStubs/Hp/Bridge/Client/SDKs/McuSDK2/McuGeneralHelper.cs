// Stand-in for McuSDK2, the keyboard controller of the newer devices: accepts calls and keeps the last values written.
using System;
using System.Threading;
using System.Threading.Tasks;
using Hp.Bridge.Client.SDKs.McuSDK2.General.Enums;
using Hp.Bridge.Client.SDKs.McuSDK2.General.Enums.Lighting;

namespace Hp.Bridge.Client.SDKs.McuSDK2
{
    public static class McuGeneralHelper
    {
        private static int _nextHandle;

        public static KeyboardLanguage KeyboardLanguage { get; set; }

        public static bool? LightingOn { get; private set; }

        public static byte[] LastColorR { get; private set; }

        public static byte[] LastColorG { get; private set; }

        public static byte[] LastColorB { get; private set; }

        public static LightingEffectTarget? LastStoredToFlash { get; private set; }

        public static Task<int> OpenDevice(int pid, int vid, string interfaceName, string serialNumber = null)
        {
            return Task.FromResult(Interlocked.Increment(ref _nextHandle));
        }

        public static Task<Tuple<bool, KeyboardLanguage>> GetKeyboardLanguage(int handleIndex)
        {
            return Task.FromResult(Tuple.Create(true, KeyboardLanguage));
        }

        public static Task<bool> SetKeyboardLightingOn(int handleIndex)
        {
            LightingOn = true;
            return Task.FromResult(true);
        }

        public static Task<bool> SetKeyboardLightingOff(int handleIndex)
        {
            LightingOn = false;
            return Task.FromResult(true);
        }

        public static Task<bool> SetKeyboardStaticLighting(int handleIndex, byte[] colorR, byte[] colorG, byte[] colorB)
        {
            LastColorR = colorR;
            LastColorG = colorG;
            LastColorB = colorB;
            return Task.FromResult(true);
        }

        public static Task<bool> StoreLightingToFlash(int handleIndex, LightingEffectTarget target)
        {
            LastStoredToFlash = target;
            return Task.FromResult(true);
        }
    }
}
