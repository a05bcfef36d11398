namespace IXVEVO.Omen.DraxLightingModule.Models
{
    /// <summary>
    /// Holds region names and audio-pulse state codes for this module.
    /// </summary>
    public class DraxLightingConst
    {
        public const string MainContentRegion = "MainContentRegion";
        public const string KBLightingControl = "KBLightingControl";
        public const string ChassisLightingControl = "ChassisLightingControl";

        /// <summary>
        /// Start Audio Pulse state
        /// </summary>
        public const int StartAudioPulse = 0;

        /// <summary>
        /// Stop Audio Pulse state
        /// </summary>
        public const int StopAudioPulse = 1;

        /// <summary>
        /// Reset Lighting Effect to current selected data.
        /// </summary>
        public const int ResetLightingEffect = 2;
    }
}
