using System;
using System.Globalization;
using System.Windows.Data;
using IXVEVO.Omen.Core.UI.Common.Consts.AccessoryGA;

namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Converters
{
    /// <summary>
    /// A menu click hands the top-level command the item's data and where the click came from:
    /// { MenuData, "FromMenu" }.
    /// </summary>
    public class FromMenuParameterConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return new[] { value as string, GaConstants.SourceFromMenu };
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
