namespace IXVEVO.Omen.Core.Model.DataStructure.Modules.DojoLighting.Enums
{
    public enum LightBarLightingMode
    {
        Off = 0,
        Static,
        Animation,
        Dynamic,
        Breathing,
        Wave,
        Raindrop,
        StarLight,
        Confetti,
        Windmill,
        Battlefield,
        HPAnimation,
        EffectBreathing,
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
