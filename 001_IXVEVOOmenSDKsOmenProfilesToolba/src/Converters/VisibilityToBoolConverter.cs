/*
 * Converts between WPF Visibility and bool for bindings: Visible gives true, Hidden or Collapsed
 * give false, and converting back turns true into Visible and false into Collapsed.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace IXVEVO.Omen.SDKs.OmenProfilesToolbar.Converters
{
    public class VisibilityToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-Visibility value yields false instead of throwing.
            if(value == null || !(value is Visibility))
            {
                return false;
            }

            return ((Visibility)value).Equals(Visibility.Visible);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || !(value is bool))
            {
                return false;
            }

            return (bool)value ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
