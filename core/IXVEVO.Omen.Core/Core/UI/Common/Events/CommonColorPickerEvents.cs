using IXVEVO.Omen.Core.Common.Events;

namespace IXVEVO.Omen.Core.UI.Common.Events
{
    public class CommonColorPickerEvents<T> : OmenPubSubEventBase<CommonColorPickerEvents<T>, T>
    {
    }
}
