/*
 * A default static lighting preset read from embedded JSON: its mode, zone-0 key names and two
 * zone brushes.
 */
using System.Collections.Generic;
using System.Windows.Media;
using IXVEVO.Omen.DraxLightingModule.Enums;

namespace IXVEVO.Omen.DraxLightingModule.Models
{
    public class KBStaticModeDefaultColorData
    {
        public KbStaticMode Mode;
        public List<string> Zone0KeyCollection;
        public SolidColorBrush BrushZone0;
        public SolidColorBrush BrushZone1;
    }
}
