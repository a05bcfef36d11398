namespace IXVEVO.Omen.Core.UI.Common.Events
{
    public class CommonColorPickerEvents<T>
    {
    }
}
