namespace IXVEVO.Omen.Core.UI.Common.Views
{
    public class BasicAdvColorPickerControl
    {
    }
}
