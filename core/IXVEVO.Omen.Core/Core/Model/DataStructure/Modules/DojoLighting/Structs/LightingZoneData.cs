using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using IXVEVO.Omen.Core.Model.DataStructure.Enums;
using IXVEVO.Omen.Core.Model.DataStructure.Structs;
using IXVEVO.Omen.Core.Model.DataStructure.Modules.DojoLighting.Enums;

namespace IXVEVO.Omen.Core.Model.DataStructure.Modules.DojoLighting.Structs
{
    /// <summary>One lighting zone: its mode, colour, brightness and animation effects.</summary>
    public class LightingZoneData
    {
        public LightingZone Zone { get; set; }

        public LightingMode Mode { get; set; }

        public LEDBrightnessLevel Brightness { get; set; }

        public bool LightingSync { get; set; }

        public SolidColorBrush Color { get; set; }

        public SolidColorBrush DefaultColor { get; set; }

        public int Effect { get; set; }

        public Dictionary<int, LightingAnimationData> EffectList { get; set; }

        public List<LightingAnimationData> DefaultEffectList { get; set; }
    }
}
