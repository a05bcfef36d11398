/*
 * Reads the shared UI's localized strings through one ResourceManager that looks in this assembly.
 * Each property looks up its key again on every access. The text therefore follows
 * CultureInfo.CurrentUICulture at that moment and falls back to the neutral resources when that
 * culture lacks the key.
 */
using System.Resources;

namespace IXVEVO.Omen.Core.UI.Common.Properties
{
    /// <summary>
    /// The shared UI's strings that the modules use, from Resources.resx.
    /// </summary>
    public static class Resources
    {
        /// <summary>
        /// The base name must match the embedded resources' name exactly. If it does not, GetString
        /// throws MissingManifestResourceException on its first use.
        /// </summary>
        private static readonly ResourceManager ResourceManager = new ResourceManager("IXVEVO.Omen.Core.UI.Common.Properties.Resources", typeof(Resources).Assembly);

        /// <summary>
        /// A key missing from every culture yields null rather than an exception, so a misspelled
        /// key shows up as blank text.
        /// </summary>
        public static string Text_ButtonAssignments => ResourceManager.GetString("Text_ButtonAssignments");
        public static string Text_Graphics_Switcher => ResourceManager.GetString("Text_Graphics_Switcher");
        public static string Text_Headset_Pharah => ResourceManager.GetString("Text_Headset_Pharah");
        public static string Text_INFO => ResourceManager.GetString("Text_INFO");
        public static string Text_KeyAssignments => ResourceManager.GetString("Text_KeyAssignments");
        public static string Text_Keyboard_Winston => ResourceManager.GetString("Text_Keyboard_Winston");
        public static string Text_Mouse_Jolteon => ResourceManager.GetString("Text_Mouse_Jolteon");
        public static string Text_Settings => ResourceManager.GetString("Text_Settings");
        public static string Text_Animation1 => ResourceManager.GetString("Text_Animation1");
        public static string Text_BassCapital => ResourceManager.GetString("Text_BassCapital");
        public static string Text_CPU_Temperature => ResourceManager.GetString("Text_CPU_Temperature");
        public static string Text_CPU_Utilization => ResourceManager.GetString("Text_CPU_Utilization");
        public static string Text_GPU_Temperature => ResourceManager.GetString("Text_GPU_Temperature");
        public static string Text_GPU_Utilization => ResourceManager.GetString("Text_GPU_Utilization");
        public static string Text_Intensity => ResourceManager.GetString("Text_Intensity");
        public static string Text_KEYBOARD => ResourceManager.GetString("Text_KEYBOARD");
        public static string Text_Mode => ResourceManager.GetString("Text_Mode");
        public static string Text_Off2 => ResourceManager.GetString("Text_Off2");
        public static string Text_Static1 => ResourceManager.GetString("Text_Static1");
        public static string Text_TrebleCapital => ResourceManager.GetString("Text_TrebleCapital");
    }
}
