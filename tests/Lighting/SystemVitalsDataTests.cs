using IXVEVO.Omen.DraxLightingModule.Enums;
using IXVEVO.Omen.DraxLightingModule.Models;
using Xunit;

namespace IXVEVO.Tests.Lighting
{
    /// <summary>
    /// The chassis vitals animation previews a setting only when it differs from the one shown:
    /// a copy compares equal to its source, and a change of preset or vital makes it differ.
    /// </summary>
    public class SystemVitalsDataTests
    {
        [Fact]
        public void Copy_EqualsItsSource_UntilPresetOrVitalChanges()
        {
            var shown = new SystemVitalsData { Preset = SystemVitalsPreset.Gradient2, Mode = SystemVitals.CpuTemperature };
            var copy = (SystemVitalsData)shown.Clone();
            Assert.True(copy.ContentEquals(shown));

            copy.Mode = SystemVitals.GpuTemperature;
            Assert.False(copy.ContentEquals(shown));
            copy.Mode = shown.Mode;
            copy.Preset = SystemVitalsPreset.Gradient1;
            Assert.False(copy.ContentEquals(shown));
        }
    }
}
