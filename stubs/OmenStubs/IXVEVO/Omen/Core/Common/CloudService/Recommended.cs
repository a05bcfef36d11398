// Stand-in for the cloud's list of recommended peripherals.
using System.Collections.Generic;

namespace IXVEVO.Omen.Core.Common.CloudService
{
    public class Recommended
    {
        public List<PeripheralRecomendation> PeripheralRecomendations { get; set; } = new List<PeripheralRecomendation>();
    }
}
