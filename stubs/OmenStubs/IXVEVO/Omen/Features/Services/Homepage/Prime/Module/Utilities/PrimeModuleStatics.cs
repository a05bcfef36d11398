// Stand-in for the home page module's tutorial labels.
namespace IXVEVO.Omen.Features.Services.Homepage.Prime.Module.Utilities
{
    public static class PrimeModuleStatics
    {
        public const string MyPCMenuLabel = "MyPCMenu";
        public const string TutorialButtonLabel = "TutorialButton";
    }
}
