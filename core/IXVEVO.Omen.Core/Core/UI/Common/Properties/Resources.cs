namespace IXVEVO.Omen.Core.UI.Common.Properties
{
    /// <summary>
    /// The shared UI's strings that the modules use.
    /// </summary>
    public static class Resources
    {
        public static string Text_ButtonAssignments => "Button Assignments";
        public static string Text_Graphics_Switcher => "Graphics Switcher";
        public static string Text_Headset_Pharah => "Headset";
        public static string Text_INFO => "INFO";
        public static string Text_KeyAssignments => "Key Assignments";
        public static string Text_Keyboard_Winston => "Keyboard";
        public static string Text_Mouse_Jolteon => "Mouse";
        public static string Text_Settings => "Settings";
        public static string Text_Animation1 => "Animation";
        public static string Text_BassCapital => "BASS";
        public static string Text_CPU_Temperature => "CPU Temperature";
        public static string Text_CPU_Utilization => "CPU Utilization";
        public static string Text_GPU_Temperature => "GPU Temperature";
        public static string Text_GPU_Utilization => "GPU Utilization";
        public static string Text_Intensity => "Intensity";
        public static string Text_KEYBOARD => "KEYBOARD";
        public static string Text_Mode => "Mode";
        public static string Text_Off2 => "Off";
        public static string Text_Static1 => "Static";
        public static string Text_TrebleCapital => "TREBLE";
    }
}
