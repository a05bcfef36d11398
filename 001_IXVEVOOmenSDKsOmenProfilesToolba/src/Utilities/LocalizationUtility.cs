/*
 * Merges a language-specific resource dictionary into the application resources, chosen from the
 * current UI culture, and falls back to a common fonts dictionary.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;

namespace IXVEVO.Omen.SDKs.OmenProfilesToolbar.Utilities
{
    public class LocalizationUtility
    {
        private static readonly Dictionary<string, string> RESOURCE_MAP = new()
        {
            { "zh-tw", "/IXVEVO.Omen.SDKs.OmenProfilesToolbar;component/Resources/Languages/ResourceDictionary_zh-tw.xaml" },
            { "zh-cn", "/IXVEVO.Omen.SDKs.OmenProfilesToolbar;component/Resources/Languages/ResourceDictionary_zh-cn.xaml" }
        };
        private static readonly string DEFAULT_RESOURCE_PATH = "/IXVEVO.Omen.SDKs.OmenProfilesToolbar;component/Resources/Languages/CommonFonts.xaml";

        public static void LoadLocalizedResourceDictionary()
        {
            // Lowercased so that a culture name such as "zh-TW" matches the "zh-tw" key.
            var currentCultureName = Thread.CurrentThread.CurrentUICulture.Name.ToLower();

            // Every culture other than the two mapped Chinese ones gets DEFAULT_RESOURCE_PATH.
            if (!RESOURCE_MAP.TryGetValue(currentCultureName, out var resourcePath))
            {
                resourcePath = DEFAULT_RESOURCE_PATH;
            }
            Uri uri = new(string.Format(resourcePath, currentCultureName), UriKind.Relative);
            // An IOException while loading, for example when the resource is missing, is swallowed
            // and leaves the merged dictionaries unchanged.
            try
            {
                ResourceDictionary resourceDictionary = Application.LoadComponent(uri) as ResourceDictionary;
                Application.Current.Resources.MergedDictionaries.Add(resourceDictionary);
            }
            catch (System.IO.IOException)
            {

            }
        }
    }
}
