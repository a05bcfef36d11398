using System;
using System.Linq;
using IXVEVO.Omen.Core.Model.DataStructure.Enums;
using IXVEVO.Omen.Core.Model.DataStructure.Modules.DojoLighting.Enums;
using Xunit;

namespace IXVEVO.Tests.Lighting
{
    /// <summary>
    /// The light bar's colour picker publishes each effect number as the mode of the same name; the light
    /// bar stores, previews and sends only its own modes, and the animation picker shows an effect's
    /// controls by its number; the picker's default themes are the custom colours the light bar previews.
    /// </summary>
    public class LightBarModesTests
    {
        [Fact]
        public void PickerEffects_AreTheLightBarsOwnModes()
        {
            // The animation modes the light bar's ReceivedLightingData, mode table and preview handle.
            var lightBarModes = new[]
            {
                LightBarLightingMode.Static, LightBarLightingMode.StarLight, LightBarLightingMode.Breathing,
                LightBarLightingMode.Wave, LightBarLightingMode.Raindrop, LightBarLightingMode.Confetti,
                LightBarLightingMode.Battlefield, LightBarLightingMode.HPAnimation, LightBarLightingMode.Windmill,
            };
            var published = Enum.GetValues<LightBarAnimationEffect>().Select(e => Enum.Parse<LightBarLightingMode>(e.ToString())).ToList();

            Assert.All(published, mode => Assert.Contains(mode, lightBarModes));
            Assert.Equal(lightBarModes.Length, published.Distinct().Count());
            Assert.Equal((int)LightBarAnimationEffect.EffectStarlight, (int)LightingAniMode.Starlight);
            Assert.Equal((int)LightBarAnimationEffect.EffectAudioPulse, (int)LightingAniMode.Sound);
            Assert.Equal((int)LightBarAnimationEffect.EffectSwipe, (int)LightingAniMode.WavingFlag);
        }

        [Fact]
        public void PickerDefaultThemes_AreTheLightBarsCustomColors() =>
            Assert.All(new[] { CommonAnimationTheme.Custom, CommonAnimationTheme.Fusion, CommonAnimationTheme.Faction }, theme => Assert.Equal(CommonAnimationTheme.CustomColors, theme));
    }
}
