namespace IXVEVO.Omen.Core.UI.Common.Enums
{
    /// <summary>The keyboard animation effects by their 1-based effect number.</summary>
    public enum KeyboardAdvEffectIndex
    {
        AnimationColorCycle = 1,
        AnimationStarlight,
        AnimationBreathing,
        Ghosting,
        AnimationRipple,
        AnimationWave,
        AnimationDirectRainbow,
        AnimationRaindrop,
        AnimationAudioMode,
    }
}
