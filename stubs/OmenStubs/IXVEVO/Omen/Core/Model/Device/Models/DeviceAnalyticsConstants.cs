// Stand-in for the device library's analytics names of the hub's devices.
namespace IXVEVO.Omen.Core.Model.Device.Models
{
    public static class DeviceAnalyticsConstants
    {
        public const string _omenDesktopHurricaineName = "OMEN Desktop Hurricaine";
        public const string _omenDesktopOrisaIaName = "OMEN Desktop OrisaIa";
        public const string _omenDesktopPerseusName = "OMEN Desktop Perseus";
        public const string _omenDesktopTracerName = "OMEN Desktop Tracer";
        public const string _omenDesktopTyphonName = "OMEN Desktop Typhon";
        public const string _omenLaptopDragonsName = "OMEN Laptop Dragons";
        public const string _omenLaptopDrxName = "OMEN Laptop Drx";
        public const string _omenLaptopGamoraName = "OMEN Laptop Gamora";
        public const string _omenLaptopMarlinsName = "OMEN Laptop Marlins";
        public const string _omenLaptopMilosName = "OMEN Laptop Milos";
        public const string _omenLaptopPiratesName = "OMEN Laptop Pirates";
        public const string _omenLaptopSantoriniName = "OMEN Laptop Santorini";
        public const string _omenLaptopStarmadeName = "OMEN Laptop Starmade";
        public const string _omenLaptopValkyrieName = "OMEN Laptop Valkyrie";
        public const string _pavilionDesktopHolmesName = "PAVILION Desktop Holmes";
        public const string _pavilionLaptopCyprusName = "PAVILION Laptop Cyprus";
        public const string _pavilionLaptopDuskersName = "PAVILION Laptop Duskers";
        public const string _pavilionLaptopMallorcaName = "PAVILION Laptop Mallorca";
        public const string _pavilionLaptopNimbatusName = "PAVILION Laptop Nimbatus";
    }
}
