namespace IXVEVO.Omen.Core.UI.Common.Models
{
    /// <summary>
    /// The entry that stands for all keys of the keyboard picture.
    /// </summary>
    public class AllKeysKeyMenuItem : KBLightingMenuItem
    {
    }
}
