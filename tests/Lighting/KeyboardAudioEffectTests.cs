using IXVEVO.Omen.Core.UI.Common.Enums;
using IXVEVO.Omen.Core.UI.Common.Models;
using Xunit;

namespace IXVEVO.Tests.Lighting
{
    /// <summary>
    /// The Starmade and Modena models send the audio effect to the background process and the custom
    /// scheme's colours to the keyboard by comparing with these numbers, so they are the ones the UI
    /// gives: effect 9 for audio, the custom scheme button. (The send paths hold brushes, so they are
    /// not run here.)
    /// </summary>
    public class KeyboardAudioEffectTests
    {
        [Fact]
        public void ModelsCompareWith_TheUisAudioEffectAndCustomScheme()
        {
            Assert.Equal((int)KeyboardAdvEffectIndex.AnimationAudioMode, (int)KeyboardLightingConsts.KeyboardLightingAniEffect.AudioPulse);
            Assert.Equal((int)KeyboardAdvEffectIndex.AnimationAudioMode, (int)KeyboardLightingConsts.KbEffects.Beat);
            Assert.Equal(KeyboardLightingConsts.KbColorScheme.custom, KeyboardLightingConsts.KbColorScheme.Dynamic);
        }
    }
}
