/*
 * Enumerates three themes: the default one and high-contrast dark and light variants.
 */
using System.Windows;

namespace IXVEVO.Omen.SDKs.OmenProfilesToolbar.Theming
{
    public enum ThemesEnum
    {
        DefaultTheme,
        HighContrastDarkTheme,
        HighContrastLightTheme,
    }
}
