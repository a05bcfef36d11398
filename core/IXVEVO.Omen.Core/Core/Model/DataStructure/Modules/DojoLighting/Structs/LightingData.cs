using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using IXVEVO.Omen.Core.Model.DataStructure.Enums;
using IXVEVO.Omen.Core.Model.DataStructure.Modules.DojoLighting.Enums;

namespace IXVEVO.Omen.Core.Model.DataStructure.Modules.DojoLighting.Structs
{
    /// <summary>The light bar's lighting as stored and sent to its background process.</summary>
    public class LightingData : ICloneable
    {
        public LightBarLightingMode LightingMode { get; set; }

        public Color Color { get; set; }

        public List<Color> CustomColors { get; set; } = new List<Color>();

        public CommonAnimationTheme Theme { get; set; }

        public CommonAnimationTheme? SchemeTheme { get; set; }

        public LedDirections Direction { get; set; }

        public LedRunSpeed Speed { get; set; }

        public AudioPulse AudioPulse { get; set; }

        public int Brightness { get; set; } = 100;

        public bool LightingSync { get; set; }

        public Broadcaster Broadcaster { get; set; }

        public bool IsColorPickerData { get; set; }

        /// <summary>A copy whose colour list is its own.</summary>
        public object Clone()
        {
            var clone = (LightingData)MemberwiseClone();
            clone.CustomColors = CustomColors?.ToList();
            return clone;
        }
    }
}
