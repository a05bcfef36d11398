// Stand-in for the support module (its event and the pages of its support dialog; plain objects here, the real pages are views).
namespace IXVEVO.Omen.Features.Services.Supports.Module.Events
{
    public class SupportEventArgs
    {
        public bool IsNeedToShowSupport { get; set; }
    }
}
