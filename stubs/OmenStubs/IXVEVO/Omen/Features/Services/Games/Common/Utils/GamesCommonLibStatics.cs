// Stand-in for the games module's analytics names.
namespace IXVEVO.Omen.Features.Services.Games.Common.Utils
{
    public static class GamesCommonLibStatics
    {
        public const string MyGames = "MyGames";
    }
}
