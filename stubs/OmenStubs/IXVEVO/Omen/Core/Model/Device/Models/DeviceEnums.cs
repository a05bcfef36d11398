// Stand-in for the device catalogue: the device types the hub tells apart.
namespace IXVEVO.Omen.Core.Model.Device.Models
{
    public class DeviceEnums
    {
        public enum DeviceType
        {
            Unknown = 0,
            Starmade,
            OmenSeries,
            Victus,
            OmenTransceiver,
            OmenTransceiverCe,
            Enterprise,
            Cardboard,
            PucE,
            PucEv3,
            SonicDojo,
            SonicDojoCe,
            CybugPerKeyRGB,
            RalphPerKeyRGB,
            HendricksPerKeyRGB,
            Brunobear,
            QuakerLightingControl,
            EllisFreyjaOssModel,
            HpSeleneApolloX,
            Saint,
            BetaMonster,
            AlphaMonster,
            VocoLightingControl,
        }
    }
}
