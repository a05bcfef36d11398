using IXVEVO.Omen.Core.Common.Events;

namespace IXVEVO.Omen.Core.UI.Common.Events
{
    public class AppRatingConditionMetEvent : OmenPubSubEventBase<AppRatingConditionMetEvent, AppRatingConditionType>
    {
    }
}
