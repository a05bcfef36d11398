namespace IXVEVO.Omen.Core.UI.Common.Properties
{
    /// <summary>
    /// The shared UI's strings that the modules use.
    /// </summary>
    public static class Resources
    {
        public static string Text_ButtonAssignments => "Button Assignments";
        public static string Text_Graphics_Switcher => "Graphics Switcher";
        public static string Text_Headset_Pharah => "OMEN Frequency Wireless";
        public static string Text_INFO => "INFO";
        public static string Text_KeyAssignments => "Key Assignments";
        public static string Text_Keyboard_Winston => "OMEN Spacer";
        public static string Text_Mouse_Jolteon => "OMEN Vector Wireless";
        public static string Text_Settings => "Settings";
    }
}
