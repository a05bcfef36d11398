/*
 * Enums for the keyboard lighting module: the lighting target, the animation effect codes starting
 * at 1, and the static templates. Json.NET writes KbStaticMode as its name, and the keyboard model
 * also uses these names as storage subkey names.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace IXVEVO.Omen.DraxLightingModule.Enums
{
    public enum LightingType : int
    {
        Keyboard,
        Exterior
    }
    public enum KbLightingEffect : byte
    {
        LIGHTING_EFFECT_STATIC_SHUFFLE = 0x01,
        LIGHTING_EFFECT_SPARKLE,
        LIGHTING_EFFECT_BREATHING,
        LIGHTING_EFFECT_GHOSTING,
        LIGHTING_EFFECT_RIPPLE,
        LIGHTING_EFFECT_WAVE,
        LIGHTING_EFFECT_X_SHAPE,
        LIGHTING_EFFECT_RAINDROP,
        LIGHTING_EFFECT_HP_ANIMATION,
        LIGHTING_EFFECT_CONFETTI,
        LIGHTING_EFFECT_SUN,
        LIGHTING_EFFECT_SWIPE,
    }
    [JsonConverter(typeof(StringEnumConverter))]
    public enum KbStaticMode
    {
        Multizone,
        WASD,
        FPS,
        MOBA,
        MMO
    }

}
