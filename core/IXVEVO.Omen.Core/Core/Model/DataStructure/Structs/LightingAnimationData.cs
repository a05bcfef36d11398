using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using IXVEVO.Omen.Core.Model.DataStructure.Enums;

namespace IXVEVO.Omen.Core.Model.DataStructure.Structs
{
    /// <summary>One animation effect of a lighting zone with its colours and settings.</summary>
    public class LightingAnimationData : ICloneable
    {
        public int Effect { get; set; }

        public CommonAnimationTheme Theme { get; set; }

        public CommonAnimationTheme? SchemeTheme { get; set; }

        public LedDirections Direction { get; set; }

        public LedRunSpeed Speed { get; set; }

        public AudioPulse AudioPulseMode { get; set; }

        public int Brightness { get; set; } = 100;

        public List<SolidColorBrush> CustomColors { get; set; } = new List<SolidColorBrush>();

        /// <summary>A copy whose colour list is its own.</summary>
        public object Clone()
        {
            var clone = (LightingAnimationData)MemberwiseClone();
            clone.CustomColors = CustomColors?.ToList();
            return clone;
        }
    }
}
