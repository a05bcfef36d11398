/*
 * Groups animation effect data: the selected effect number, a default effect list and effects
 * keyed by integer.
 */
using System.Collections.Generic;
using IXVEVO.Omen.Core.UI.Common.Models;

namespace IXVEVO.Omen.DraxLightingModule.Models
{
    public struct KBAnimationModeData
    {
        public int Effect;
        public List<KBLightingAniEffectInfo> DefaultEffectList;
        public Dictionary<int, KBLightingAniEffectInfo> EffectList;
    }
}
