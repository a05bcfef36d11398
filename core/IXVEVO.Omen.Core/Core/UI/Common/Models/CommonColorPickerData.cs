using System.Collections.ObjectModel;
using System.Windows.Media;

namespace IXVEVO.Omen.Core.UI.Common.Models
{
    /// <summary>
    /// What a page tells the shared basic/advanced colour picker: the colour to show
    /// (<c>Message</c> "ColorTransfer") or the whole setup ("initColorPickerData").
    /// </summary>
    public class CommonColorPickerData
    {
        public string Message { get; set; }

        public SolidColorBrush Color { get; set; }

        public ObservableCollection<IMenuItem> ColorButtonCollection { get; set; }

        public string ColorPickerBasicColorLabel { get; set; }

        public string HueSliderImage { get; set; }

        public string BrightSliderImage { get; set; }

        public double BorderWidth { get; set; }

        public double BorderHeight { get; set; }

        public string LabelHue { get; set; }

        public string LabelBright { get; set; }

        public string LabelBasic { get; set; }

        public string LabelAdvanced { get; set; }
    }
}
