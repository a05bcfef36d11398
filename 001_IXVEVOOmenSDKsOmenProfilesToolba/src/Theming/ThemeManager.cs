/*
 * Switches the application's WPF theme resources between a default theme and two high-contrast
 * themes, based on the Windows accessibility settings. Each entry in _themeUris is a format string
 * whose {0} is filled with the name of the CurrentTheme enum value, so which dictionaries get
 * built depends on CurrentTheme at that moment. ApplyTheme therefore removes the old theme's
 * dictionaries before SetTheme changes CurrentTheme, and adds the new theme's dictionaries
 * afterwards. Paths registered through AddTheme take part in every later removal and addition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Windows.UI.ViewManagement;

namespace IXVEVO.Omen.SDKs.OmenProfilesToolbar.Theming
{
    public class ThemeManager
    {
        /// <summary>
        /// Starts with the toolbar's own theme path and the shared UI theme path, and AddTheme
        /// appends more format strings to it.
        /// </summary>
        private readonly List<string> _themeUris = new()
            {
                THEME_URI,
                SHARED_URI
            };
        private const string THEME_URI = "/IXVEVO.Omen.SDKs.OmenProfilesToolbar;component/Themes/{0}.xaml";
        private const string SHARED_URI = "pack://application:,,,/IXVEVO.Omen.Shared.UI;component/Themes/{0}.xaml";

        /// <summary>
        /// Localized names of the white high-contrast scheme. SetTheme matches the system scheme
        /// name against the values only, so the keys play no part in the lookup.
        /// </summary>
        private static readonly Dictionary<string, string> _highContrastWhiteColorSchemes = new Dictionary<string, string>
        {
            { "(en-US)", "High Contrast White" },
            { "(ar-SA)", "أبيض عالي التباين" },
            { "(zh-cn)", "高对比白色" },
            { "(zh-tw)", "白底黑字" },
            { "(hr-HR)", "Bijelo s visokim kontrastom" },
            { "(cs-CZ)", "Vysoký kontrast - bílá" },
            { "(da-DK)", "Hvid med stor kontrast" },
            { "(nl-NL)", "Wit - hoog contrast" },
            { "(fi-FI)", "Suurikontrastinen valkoinen" },
            { "(fr-FR)", "Contraste blanc élevé" },
            { "(de-DE)", "Kontrast Weiß" },
            { "(el-GR)", "Λευκό\u00A0με\u00A0αντιθέσεις" },
            { "(it-IT)", "Bianco a contrasto elevato" },
            { "(ja-JP)", "Högkontrast vit" },
            { "(ko-KR)", "고대비 흰색" },
            { "(lv-LV)", "Liels Kontrasts, balts" },
            { "(lt-LT)", "Didelio kontrasto balta " },
            { "(nb-NO)", "Høykontrast-hvitt" },
            { "(pl-PL)", "Biel o dużym kontraście " },
            { "(pt-pt)", "Branco de alto\u00A0contraste" },
            { "(ru-RU)", "Контрастная\u00A0белая" },
            { "(sr-RS)", "Visoki Kontrast belo" },
            { "(sk-SK)", "Vysoký kontrast - biela" },
            { "(sl-SI)", "Visokokontrastna\u00A0bela" },
            { "(es-ES)", "Blanco en alto contraste" },
            { "(sv-SE)", "Högkontrast vit" },
        };

        /// <summary>
        /// Accepts any non-empty path and returns true, while null or empty returns false. The path
        /// is formatted with the theme name just like the built-in paths, so it may contain {0}.
        /// </summary>
        public bool AddTheme(string themePath)
        {
            if (!string.IsNullOrEmpty(themePath))
            {
                _themeUris.Add(themePath);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Current theme in use by the system
        /// </summary>
        public ThemesEnum CurrentTheme { get; private set; }

        /// <summary>
        /// Applies the desired theme to the toolbar.
        /// </summary>
        public void ApplyTheme()
        {
            // If removal or theme detection throws, the theme falls back to DefaultTheme. The
            // finally block still adds that theme's dictionaries, so theme resources are re-added
            // even after a failure.
            try
            {
                RemoveResourcesOfExistingTheme();

                SetTheme();
            }
            catch
            {
                CurrentTheme = ThemesEnum.DefaultTheme;
            }
            finally
            {
                AddResourcesForNewTheme();
            }
        }

        /// <summary>
        /// Rebuilds the dictionaries for the current value of CurrentTheme. For each one it removes
        /// the first application merged dictionary whose Source string matches. It must run before
        /// CurrentTheme changes, or the new theme's paths would be looked up instead of the old
        /// ones.
        /// </summary>
        internal void RemoveResourcesOfExistingTheme()
        {
            foreach (var resourceDict in BuildResourcesFromThemeUris())
            {
                if (resourceDict != null)
                {
                    var dict = Application.Current.Resources.MergedDictionaries;
                    if (dict != null)
                    {
                        var resourceToRemove = dict.FirstOrDefault(x => x.Source != null && x.Source.ToString() == resourceDict.Source.ToString());
                        dict.Remove(resourceToRemove);
                    }
                }
            }
        }
        /// <summary>
        /// Loads each formatted URI into one reused ResourceDictionary and collects that
        /// dictionary's child merged dictionaries, not the loaded dictionary itself. For example,
        /// with HighContrastDarkTheme the toolbar path ends in Themes/HighContrastDarkTheme.xaml,
        /// and the result holds the dictionaries that this file merges.
        /// </summary>
        private List<ResourceDictionary> BuildResourcesFromThemeUris()
        {
            var resource = new ResourceDictionary();
            var resourcesCollection = new List<ResourceDictionary>();

            foreach (var uri in _themeUris)
            {
                var path = string.Format(uri, CurrentTheme);
                resource.Source = new Uri(path, UriKind.RelativeOrAbsolute);
                foreach (var res in resource.MergedDictionaries)
                {
                    resourcesCollection.Add(res);
                }
            }

            return resourcesCollection;
        }

        /// <summary>
        /// Adds each built dictionary to the application's merged dictionaries unless one with the
        /// same Source is already there, so repeated calls do not duplicate resources.
        /// </summary>
        internal void AddResourcesForNewTheme()
        {
            foreach (var resourceDict in BuildResourcesFromThemeUris())
            {
                var resourceDictCollection = Application.Current.Resources.MergedDictionaries;
                if (!resourceDictCollection.Any(x => x.Source != null && x.Source == resourceDict.Source))
                {
                    resourceDictCollection.Add(resourceDict);
                }
            }
        }

        /// <summary>
        /// With high contrast off the result is DefaultTheme. With it on the result is
        /// HighContrastDarkTheme, unless the scheme name equals one of the localized white-scheme
        /// names, which gives HighContrastLightTheme.
        /// </summary>
        private void SetTheme()
        {
            var accessibilitySettings = new AccessibilitySettings();
            if (accessibilitySettings.HighContrast)
            {
                CurrentTheme = ThemesEnum.HighContrastDarkTheme;
                if (_highContrastWhiteColorSchemes.ContainsValue(accessibilitySettings.HighContrastScheme))
                {
                    CurrentTheme = ThemesEnum.HighContrastLightTheme;
                }
            }
            else
            {
                CurrentTheme = ThemesEnum.DefaultTheme;
            }
        }
    }
}
