namespace IXVEVO.Omen.Core.Model.DataStructure.Modules.DojoLighting.Enums
{
    /// <summary>The light bar's animation effects by their effect number.</summary>
    public enum LightBarAnimationEffect
    {
        EffectColorCycle = 4,
        EffectStarlight,
        EffectBreathing,
        EffectWave,
        EffectRaindrop,
        EffectAudioPulse,
        EffectConfetti,
        EffectSun,
        EffectSwipe,
    }
}
