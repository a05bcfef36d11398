namespace IXVEVO.Omen.Core.UI.Common.Events
{
    public enum AppRatingConditionType
    {
        LightingChanged,
        LightingOff,
        LightingSettingApplied,
        DraxStaticModeApplyClicked,
    }
}
