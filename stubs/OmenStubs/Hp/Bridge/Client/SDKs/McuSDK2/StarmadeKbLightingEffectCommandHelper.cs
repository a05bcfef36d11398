// Stand-in for McuSDK2 Starmade keyboard effect commands: keeps the last effect written.
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Media;

namespace Hp.Bridge.Client.SDKs.McuSDK2
{
    public static class StarmadeKbLightingEffectCommandHelper
    {
        public static int[] LastEffect { get; private set; }

        public static List<Color> LastColors { get; private set; }

        /// <summary>Keeps effect, theme, speed, direction and size, and the colours.</summary>
        public static Task<bool> SetLightingEffect(int handleIndex, int effect, int theme, int speed, int direction, int size, List<Color> colors)
        {
            LastEffect = new[] { effect, theme, speed, direction, size };
            LastColors = colors;
            return Task.FromResult(true);
        }
    }
}
