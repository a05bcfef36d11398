using System;
using System.Globalization;
using System.Windows.Data;

namespace IXVEVO.Omen.Core.UI.Common.Converter
{
    /// <summary>
    /// Puts an enum value on a slider: the slider's number is the value's number (Slow 0, Medium 1, Fast 2).
    /// </summary>
    public class EnumToDoubleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Convert.ToDouble(value, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Enum.ToObject(targetType, System.Convert.ToInt32(value, culture));
        }
    }
}
