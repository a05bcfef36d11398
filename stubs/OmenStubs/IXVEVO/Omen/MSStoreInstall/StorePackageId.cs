// Stand-in for the Microsoft Store install library: an in-memory set of installed packages; nothing is installed unless a call installs it.
namespace IXVEVO.Omen.MSStoreInstall
{
    public class StorePackageId
    {
        public string FullName { get; set; }
    }
}
