// Stand-in for the games module's analytics names.
namespace IXVEVO.Omen.Features.Services.Games.Common.Utils
{
    public static class GameLauncherStatics
    {
        public const string SelectViewLauncherTab = "SelectViewLauncherTab";
        public const string SelectViewGameTimeTab = "SelectViewGameTimeTab";
    }
}
