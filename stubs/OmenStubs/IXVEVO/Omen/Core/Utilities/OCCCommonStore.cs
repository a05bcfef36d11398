// Stand-in for the sign-in library: signed out.
namespace IXVEVO.Omen.Core.Utilities
{
    public class OCCCommonStore : IOCCCommonStore
    {
        public bool IsUnifiedLoggedIn { get; set; }
    }
}
