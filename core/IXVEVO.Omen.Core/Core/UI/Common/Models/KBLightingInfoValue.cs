namespace IXVEVO.Omen.Core.UI.Common.Models
{
    /// <summary>
    /// A key of the keyboard picture, or a colour button, as the views bind it.
    /// </summary>
    public class KBLightingInfoValue
    {
        public AllKeysKeyMenuItem curKeyItem { get; set; }

        public SelectedZoneMenuItem curcolor { get; set; }
    }
}
