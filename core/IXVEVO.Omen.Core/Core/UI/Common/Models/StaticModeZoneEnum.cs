namespace IXVEVO.Omen.Core.UI.Common.Models
{
    /// <summary>The two zones of the static mode's zone templates, as the keys' MenuTag holds them.</summary>
    public enum StaticModeZoneEnum
    {
        Zone1 = 0,
        Zone2,
    }
}
