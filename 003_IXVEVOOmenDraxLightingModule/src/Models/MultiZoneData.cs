/*
 * One zone in multizone static mode: its name, position, color and the key indices it covers.
 */
using System.Collections.Generic;
using System.Windows.Media;

namespace IXVEVO.Omen.DraxLightingModule.Models
{
    public class MultiZoneData
    {
        public string Name;
        public int Index;
        public SolidColorBrush Color;
        public List<int> KeyList;
    }
}
