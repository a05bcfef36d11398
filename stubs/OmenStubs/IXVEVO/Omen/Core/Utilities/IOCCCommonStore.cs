// Stand-in for the sign-in library: signed out.
namespace IXVEVO.Omen.Core.Utilities
{
    public interface IOCCCommonStore
    {
        bool IsUnifiedLoggedIn { get; set; }
    }
}
