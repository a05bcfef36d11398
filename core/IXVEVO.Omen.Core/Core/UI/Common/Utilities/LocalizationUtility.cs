using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;

namespace IXVEVO.Omen.Core.UI.Common.Utilities
{
    /// <summary>
    /// Puts the shared UI's strings for the user's language into the application's resources.
    /// </summary>
    public static class LocalizationUtility
    {
        private const string LocalizationUri = "pack://application:,,,/IXVEVO.Omen.Shared.UI;component/Localization/{0}.xaml";

        /// <summary>
        /// Loads the dictionary of the current UI culture once; a culture with no dictionary (or no
        /// application) leaves the resources as they are.
        /// </summary>
        public static void LoadLocalizedResourceDictionary()
        {
            var application = Application.Current;
            if (application == null)
            {
                return;
            }
            var source = new Uri(string.Format(LocalizationUri, CultureInfo.CurrentUICulture.Name));
            if (application.Resources.MergedDictionaries.Any(d => d.Source == source))
            {
                return;
            }
            try
            {
                application.Resources.MergedDictionaries.Add(new ResourceDictionary { Source = source });
            }
            catch (IOException)
            {
            }
        }
    }
}
