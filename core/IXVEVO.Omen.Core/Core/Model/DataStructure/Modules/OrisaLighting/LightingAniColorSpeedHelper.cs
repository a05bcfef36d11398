using System.Collections.Generic;
using System.Windows.Media;
using IXVEVO.Omen.Core.Model.DataStructure.Enums;

namespace IXVEVO.Omen.Core.Model.DataStructure.Modules.OrisaLighting
{
    /// <summary>The colours of the animation themes and the durations of the animation speeds.</summary>
    public static class LightingAniColorSpeedHelper
    {
        public static readonly Dictionary<CommonAnimationTheme, List<Color>> ThemeColorTable = new Dictionary<CommonAnimationTheme, List<Color>>
        {
            { CommonAnimationTheme.Theme1, new List<Color> { Colors.Red, Colors.Orange, Colors.Yellow, Colors.Lime, Colors.Cyan, Colors.Blue, Colors.Magenta } },
            { CommonAnimationTheme.Theme2, new List<Color> { Colors.DarkBlue, Colors.Blue, Colors.Cyan, Colors.Purple } },
            { CommonAnimationTheme.Theme3, new List<Color> { Colors.Red, Colors.OrangeRed, Colors.Orange, Colors.Yellow } },
            { CommonAnimationTheme.Theme4, new List<Color> { Colors.DarkGreen, Colors.Green, Colors.Lime, Colors.YellowGreen } },
        };

        /// <summary>Seconds each colour of a colour cycle is shown.</summary>
        public static double GetColorCycleSpeed(LedRunSpeed speed)
        {
            switch (speed)
            {
                case LedRunSpeed.Fast:
                    return 1;
                case LedRunSpeed.Medium:
                    return 2;
                default:
                    return 4;
            }
        }

        /// <summary>Seconds of one breath.</summary>
        public static double GetBreatingSpeed(LedRunSpeed speed)
        {
            switch (speed)
            {
                case LedRunSpeed.Fast:
                    return 2;
                case LedRunSpeed.Medium:
                    return 4;
                default:
                    return 6;
            }
        }
    }
}
