/*
 * Sets and reads light bar lighting data; the getter's key name defaults to "DojoLighting".
 */
using IXVEVO.Omen.Core.Model.DataStructure.Modules.DojoLighting.Structs;

namespace IXVEVO.Omen.DraxLightingModule.Models
{
    public interface IDojoLightingControlModel
    {
        void SetLightBarLighting(LightingData lightingData);

        LightingData GetLightBarLightingData(string keyName = "DojoLighting");
    }
}
