// Stand-in for the BIOS WMI client: keeps the last command written.
namespace IXVEVO.Omen.Core.Common
{
    public class OmenHsaClient
    {
    }
}
