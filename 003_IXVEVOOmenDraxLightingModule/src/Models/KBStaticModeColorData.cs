/*
 * One static lighting mode's saved colors: mode number, key indices, two zone brushes and
 * multizone groups.
 */
using System.Collections.Generic;
using System.Windows.Media;

namespace IXVEVO.Omen.DraxLightingModule.Models
{
    public class KBStaticModeColorData
    {
        public int Mode;
        public Dictionary<int, SolidColorBrush> keyCollection;
        public SolidColorBrush BrushZone0;
        public SolidColorBrush BrushZone1;
        public List<MultiZoneData> MultiZones;
    }
}
