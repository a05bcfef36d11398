/*
 * Brightness percentages in steps of 25; High is another name for L100.
 */
namespace IXVEVO.Omen.Core.Model.DataStructure.Enums
{
    public enum LEDBrightnessLevel
    {
        L0 = 0,
        L25 = 25,
        L50 = 50,
        L75 = 75,
        L100 = 100,
        High = L100,
    }
}
