/*
 * Low, Normal and High alias Slow, Medium and Fast: 0, 1 and 2.
 */
namespace IXVEVO.Omen.Core.Model.DataStructure.Enums
{
    public enum LedRunSpeed
    {
        Slow = 0,
        Medium,
        Fast,
        Low = Slow,
        Normal = Medium,
        High = Fast,
    }
}
