/*
 * Holds static lighting data for one mode and keyboard language, with default colour data next to
 * the current colour data list.
 */
using System.Collections.Generic;
using IXVEVO.Omen.DraxLightingModule.Enums;

namespace IXVEVO.Omen.DraxLightingModule.Models
{
    public struct KBStaticModeData
    {
        public int Mode;
        public KeyboardLang Language;
        public List<KBStaticModeDefaultColorData> DefaultModeDataList;
        public List<KBStaticModeColorData> ModeDataList;
    }
}
