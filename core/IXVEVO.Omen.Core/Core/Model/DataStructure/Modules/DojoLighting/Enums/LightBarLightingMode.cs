namespace IXVEVO.Omen.Core.Model.DataStructure.Modules.DojoLighting.Enums
{
    /// <summary>
    /// The light bar's modes as it stores, previews and sends them: Dynamic is one static colour and
    /// Static a colour cycle. Each effect of the colour picker (Effect*) is the light bar's mode of
    /// that animation.
    /// </summary>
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
        EffectBreathing = Breathing,
        EffectColorCycle = Static,
        EffectWave = Wave,
        EffectRaindrop = Raindrop,
        EffectStarlight = StarLight,
        EffectConfetti = Confetti,
        EffectSun = Battlefield,
        EffectSwipe = Windmill,
        EffectAudioPulse = HPAnimation,
    }
}
