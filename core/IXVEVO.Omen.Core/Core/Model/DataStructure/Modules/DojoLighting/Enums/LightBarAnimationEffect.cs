namespace IXVEVO.Omen.Core.Model.DataStructure.Modules.DojoLighting.Enums
{
    public enum LightBarAnimationEffect
    {
        EffectBreathing = 0,
        EffectColorCycle,
        EffectWave,
        EffectRaindrop,
        EffectStarlight,
        EffectConfetti,
        EffectSun,
        EffectSwipe,
        EffectAudioPulse,
    }
}
