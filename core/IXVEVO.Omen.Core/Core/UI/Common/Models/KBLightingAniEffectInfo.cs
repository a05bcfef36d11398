using System.Collections.Generic;
using System.Windows.Media;

namespace IXVEVO.Omen.Core.UI.Common.Models
{
    /// <summary>
    /// One keyboard animation effect with its colours and settings, as kept in the default JSON and
    /// in storage.
    /// </summary>
    public class KBLightingAniEffectInfo
    {
        public int Effect { get; set; }

        public KeyboardLightingConsts.KbColorScheme Scheme { get; set; }

        public KeyboardLightingConsts.KbThemes Themes { get; set; }

        public List<SolidColorBrush> ColorArray { get; set; } = new List<SolidColorBrush>();

        public KeyboardLightingConsts.LedRunSpeed Speed { get; set; }

        public int Size { get; set; }

        public KeyboardLightingConsts.Directions Direction { get; set; }

        /// <summary>Copies every setting into <paramref name="dest"/>; the colour list is copied, not shared.</summary>
        public void CopyTo(KBLightingAniEffectInfo dest)
        {
            dest.Effect = Effect;
            dest.Scheme = Scheme;
            dest.Themes = Themes;
            dest.ColorArray = new List<SolidColorBrush>(ColorArray);
            dest.Speed = Speed;
            dest.Size = Size;
            dest.Direction = Direction;
        }
    }
}
