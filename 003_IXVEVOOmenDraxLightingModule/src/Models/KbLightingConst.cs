using IXVEVO.Omen.Core.Model.DataStructure.Enums;
using System;
using System.Windows;
using System.Windows.Media;

namespace IXVEVO.Omen.DraxLightingModule.Models
{
    /// <summary>
    /// Defines the <see cref="KbLightingConst" />.
    /// </summary>
    public class KbLightingConst
    {
        /// <summary>
        /// Black stands for "no color" in keyboard hardware values.
        /// </summary>
        public static readonly SolidColorBrush NoColorHWBrush = Brushes.Black;

        /// <summary>
        /// Defines the _resourceDictionary.
        /// </summary>
        private static ResourceDictionary _resourceDictionary = null;

        /// <summary>
        /// Gets the ResourceDictionary.
        /// </summary>
        public static ResourceDictionary ResourceDictionary
        {
            // Loaded lazily on first access and then cached for the life of the process. There is
            // no locking, so this is meant to be reached from the UI thread.
            get
            {
                if (_resourceDictionary == null)
                {
                    _resourceDictionary = new ResourceDictionary();
                    // This is a pack-style relative URI into this module's assembly; renaming the
                    // assembly or moving the XAML file breaks it at runtime.
                    _resourceDictionary.Source = new Uri(@"/IXVEVO.Omen.DraxLightingModule;component/Styles/KbLightingStyles.xaml", UriKind.Relative);
                }
                return _resourceDictionary;
            }
        }

        /// <summary>
        /// Defines the DraxKbLightingRegion.
        /// </summary>
        public const string DraxKbLightingRegion = "DraxKbLightingRegion";

        /// <summary>
        /// Defines the KBAnimationModeControl.
        /// </summary>
        public const string KBAnimationModeControl = "KBAnimationModeControl";

        /// <summary>
        /// Defines the KBStaticModeControl.
        /// </summary>
        public const string KBStaticModeControl = "KBStaticModeControl";

        /// <summary>
        /// Defines the KBOffModeControl.
        /// </summary>
        public const string KBOffModeControl = "KBOffModeControl";

        /// <summary>
        /// Defines the KbBackgroundImageName.
        /// </summary>
        public const string KbBackgroundImageName = "/IXVEVO.Omen.DraxLightingModule;component/Assets/Kb/KbBg.png";

        /// <summary>
        /// Defines the RefreshToCurrentEdit Parameter.
        /// </summary>
        public const string RefreshToCurrentEditParameter = "RefreshToCurrentEdit";
    }
}
