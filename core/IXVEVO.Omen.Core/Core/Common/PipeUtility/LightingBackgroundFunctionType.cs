namespace IXVEVO.Omen.Core.Common.PipeUtility
{
    /// <summary>The commands of the keyboard lighting background process.</summary>
    public enum LightingBackgroundFunctionType
    {
        Beat = 1,
        StopAudioPulse,
        StopHostApp,
    }
}
