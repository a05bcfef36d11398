/*
 * Value holder for a system vitals setting: a preset and the measured value it shows.
 * ContentEquals compares both fields and needs a non-null target; Clone returns a new instance
 * with both copied.
 */
using IXVEVO.Omen.DraxLightingModule.Enums;
using System;

namespace IXVEVO.Omen.DraxLightingModule.Models
{
    public class SystemVitalsData : ICloneable
    {
        public SystemVitalsPreset Preset { get; set; }
        public Enums.SystemVitals Mode { get; set; }
        public bool ContentEquals(SystemVitalsData target)
        {
            return
                Preset == target.Preset
                && Mode == target.Mode;
        }

        public object Clone()
        {
            return new SystemVitalsData
            {
                Preset = Preset,
                Mode = Mode,
            };
        }
    }
}
