// Stand-in for the sign-in library: signed out unless a caller signs in.
namespace IXVEVO.UnifiedLogin.Storage
{
    public class LoginStatusPublisherStorage
    {
        public static LoginStatusPublisherStorage Instance { get; } = new LoginStatusPublisherStorage();

        public bool IsLoggedIn { get; set; }

        public bool GetLoginStatus() => IsLoggedIn;
    }
}
