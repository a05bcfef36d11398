/*
 * Groups the keyboard lighting enums and one format provider as nested members. Several enums give
 * a single value more than one name, so code should compare these values as numbers, not as
 * strings.
 */
using System;
using System.Globalization;

namespace IXVEVO.Omen.Core.UI.Common.Models
{
    /// <summary>
    /// The keyboard lighting constants of the UI, shared with the keyboard SDK data (KBLightingAniMcuData carries
    /// these enums). Effect numbers are the UI's (KeyboardAdvEffectIndex): the audio effect is 9.
    /// </summary>
    public class KeyboardLightingConsts
    {
        /// <summary>
        /// The invariant culture, so numbers formatted or parsed with it do not depend on the
        /// user's regional settings.
        /// </summary>
        public static readonly IFormatProvider Numberformat = CultureInfo.InvariantCulture;

        public enum AssigningColors { NoChange = 0, Assign = 1 }

        /// <summary>
        /// Single through Four take the values 0 to 3, and Themes stands apart at 0xFF.
        /// </summary>
        public enum ColorNumbers { Single = 0, Two, Three, Four, Themes = 0xFF }

        /// <summary>
        /// Aliases share values, so ToString on a value may return any of its names, and string
        /// comparisons can fail.
        /// </summary>
        public enum ColorPicker
        {
            Basic,
            Advanced,
            ColorPickerBasic = Basic,
            ColorPickerAdvanced = Advanced,
            picker1 = Basic,
            picker2 = Advanced,
        }

        public enum CommonButtonActions { Apply, Discard, Reset }

        public enum Directions
        {
            left = 0,
            right,
            up,
            down,
            inwards,
            outwards,
            /// <summary>
            /// INCREASING and DECREASING share the values of left and right.
            /// </summary>
            INCREASING = left,
            DECREASING = right,
        }

        public enum KbColorScheme
        {
            theme,
            custom,
            Colors,
            CustomColors,
            Chromatic,
            Dynamic = custom,
            THEME = theme,
            MULTI_COLOR = custom,
            Custom = custom,
        }

        /// <summary>
        /// Beat equals 9, the same value as AudioPulse in KeyboardLightingAniEffect.
        /// </summary>
        public enum KbEffects { Static = 0, Beat = 9 }

        public enum KbThemes { OFF = 0, galaxy, volcano, jungle, ocean, Rainbow, Channel, Custom, CustomStatic }

        /// <summary>
        /// AudioPulse jumps to 9, so values 4 to 8 have no name here.
        /// </summary>
        public enum KeyboardLightingAniEffect { Static = 0, Breathing, ColorCycle, Wave, AudioPulse = 9 }

        public enum LedRunSpeed
        {
            Slow = 0,
            Medium,
            Fast,
            SLOW = Slow,
            MEDIUM = Medium,
            FAST = Fast,
        }

        public enum StarmadeLightingFunction { AudioPulse = 1, StopProcess, Quit }
    }
}
