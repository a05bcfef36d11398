/*
 * The audio band to use; Bass is zero and so is the default.
 */
namespace IXVEVO.Omen.Core.Model.DataStructure.Enums
{
    public enum AudioTrebleBass
    {
        Bass = 0,
        Treble,
    }
}
