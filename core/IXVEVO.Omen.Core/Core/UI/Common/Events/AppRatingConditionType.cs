namespace IXVEVO.Omen.Core.UI.Common.Events
{
    public enum AppRatingConditionType
    {
    }
}
