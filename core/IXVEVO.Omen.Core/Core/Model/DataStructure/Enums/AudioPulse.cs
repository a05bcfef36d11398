/*
 * Audio pulse lighting modes; AutoMatic is zero and so is the default.
 */
namespace IXVEVO.Omen.Core.Model.DataStructure.Enums
{
    public enum AudioPulse
    {
        AutoMatic = 0,
        AllZones,
    }
}
