/*
 * Holds the basic colour picker's nine swatch colours as ARGB strings and builds one swatch menu
 * item per colour, all sharing the caller's group name and command.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;
using Prism.Commands;

namespace IXVEVO.Omen.Core.UI.Common.Models
{
    public class ColorPickerConsts
    {
        /// <summary>The basic picker's swatches, as colour strings a BrushConverter reads.</summary>
        public static readonly List<string> ColorList2019 = new List<string>
        {
            "#FFFF0000",
            "#FFFF8000",
            "#FFFFFF00",
            "#FF00FF00",
            "#FF00FFFF",
            "#FF0000FF",
            "#FF8000FF",
            "#FFFF00FF",
            "#FFFFFFFF",
        };

        /// <summary>One swatch button per colour of <see cref="ColorList2019"/>; the command gets the colour.</summary>
        public static ObservableCollection<IMenuItem> CreateColorButtons(string groupName, DelegateCommand<string> command)
        {
            // Each swatch keeps its colour string as MenuData, so the command receives the same
            // string the list holds; the list order sets the swatch order.
            return new ObservableCollection<IMenuItem>(ColorList2019.Select(color => (IMenuItem)new ColorPickerMenuItem
            {
                // Each string is parsed here, so every entry must be a colour string a
                // BrushConverter reads.
                MenuColor = (SolidColorBrush)new BrushConverter().ConvertFromString(color),
                MenuData = color,
                MenuGroupName = groupName,
                MenuCommand = command
            }));
        }
    }
}
