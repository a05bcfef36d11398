using IXVEVO.Omen.Core.Common.Device.SDK.Interface;
using IXVEVO.Omen.Core.Common.Logger;
using IXVEVO.Omen.Core.Common.Storage;
using IXVEVO.Omen.Core.Model.Device.Models;
using IXVEVO.Omen.Core.Model.DataStructure.Enums;
using IXVEVO.Omen.Core.Model.DataStructure.Modules.MonitorLighting.Enums;
using IXVEVO.Omen.Core.Model.DataStructure.Modules.MonitorLighting.Structs;
using IXVEVO.Omen.Core.Model.DataStructure.Structs;
using IXVEVO.Omen.DraxLightingModule.Extension;
using Newtonsoft.Json;

namespace IXVEVO.Omen.DraxLightingModule.Models
{
    /// <summary>
    /// Has no state or members of its own; it only provides IDraxLightingControlModel.
    /// </summary>
    public class DraxLightingControlModel : IDraxLightingControlModel
    {
        public DraxLightingControlModel()
        {
         
        }
    }
}
