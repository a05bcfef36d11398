/*
 * Implements IDraxLightingControlModel with only an empty constructor, so it holds no state and
 * does no work.
 */
using IXVEVO.Omen.Core.Common.Storage;
using IXVEVO.Omen.Core.Model.Device.Models;
using IXVEVO.Omen.Core.Model.DataStructure.Enums;
using IXVEVO.Omen.Core.Model.DataStructure.Structs;
using Newtonsoft.Json;

namespace IXVEVO.Omen.DraxLightingModule.Models
{
    public class DraxLightingControlModel : IDraxLightingControlModel
    {
        public DraxLightingControlModel()
        {
         
        }
    }
}
