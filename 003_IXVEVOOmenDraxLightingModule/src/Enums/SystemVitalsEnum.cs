/*
 * Presets and measured values that a system vitals lighting setting can choose between.
 */
namespace IXVEVO.Omen.DraxLightingModule.Enums
{
    public enum SystemVitalsPreset
    {
        Gradient1,
        Gradient2,
    }
    public enum SystemVitals
    {
        GpuUtilization,
        GpuTemperature,
        CpuUtilization,
        CpuTemperature,
    }
}
