using System.Collections.Generic;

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
    }
}
