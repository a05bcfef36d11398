// Stand-in for the client of the hub's hardware service: automatic overclocking unsupported unless a caller sets it.
namespace IXVEVO.Omen.Core.Model.Device.Models
{
    public static class OmenHsaClient
    {
        public static bool AutoOCSupported { get; set; }

        public static bool IsAutoOCSupported() => AutoOCSupported;
    }
}
