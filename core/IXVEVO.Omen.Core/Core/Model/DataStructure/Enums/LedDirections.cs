/*
 * Left and Right alias RightToLeft (5) and LeftToRight (4); the values 2 and 3 have no name.
 */
namespace IXVEVO.Omen.Core.Model.DataStructure.Enums
{
    public enum LedDirections
    {
        Unknown = 0,
        None,
        Left = RightToLeft,
        Right = LeftToRight,
        LeftToRight = 4,
        RightToLeft,
    }
}
