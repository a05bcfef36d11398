namespace IXVEVO.Omen.Core.Model.DataStructure.Modules.OrisaLighting
{
    public static class LightingAniColorSpeedHelper
    {
    }
}
