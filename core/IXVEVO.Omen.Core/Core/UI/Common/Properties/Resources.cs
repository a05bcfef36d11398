namespace IXVEVO.Omen.Core.UI.Common.Properties
{
    /// <summary>
    /// The shared UI strings, read from Resources.resx.
    /// </summary>
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("IXVEVO.Omen.Core.UI.Common.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture { get; set; }

        public static string Text_Animation1 => ResourceManager.GetString("Text_Animation1", Culture);
        public static string Text_BassCapital => ResourceManager.GetString("Text_BassCapital", Culture);
        public static string Text_CPU_Temperature => ResourceManager.GetString("Text_CPU_Temperature", Culture);
        public static string Text_CPU_Utilization => ResourceManager.GetString("Text_CPU_Utilization", Culture);
        public static string Text_GPU_Temperature => ResourceManager.GetString("Text_GPU_Temperature", Culture);
        public static string Text_GPU_Utilization => ResourceManager.GetString("Text_GPU_Utilization", Culture);
        public static string Text_Intensity => ResourceManager.GetString("Text_Intensity", Culture);
        public static string Text_KEYBOARD => ResourceManager.GetString("Text_KEYBOARD", Culture);
        public static string Text_Mode => ResourceManager.GetString("Text_Mode", Culture);
        public static string Text_Off2 => ResourceManager.GetString("Text_Off2", Culture);
        public static string Text_Static1 => ResourceManager.GetString("Text_Static1", Culture);
        public static string Text_TrebleCapital => ResourceManager.GetString("Text_TrebleCapital", Culture);
    }
}
