using System.Collections.Generic;
using IXVEVO.Valvara.DraxLightingModule.Enums;

namespace IXVEVO.Valvara.DraxLightingModule.Models
{
    /// <summary>
    /// Value type; copies share the DefaultModeDataList and ModeDataList instances.
    /// </summary>
    public struct KBStaticModeData
    {
        public int Mode;
        public KeyboardLang Language;
        public List<KBStaticModeDefaultColorData> DefaultModeDataList;
        public List<KBStaticModeColorData> ModeDataList;
    }
}
