/*
 * Holds one static string key behind a read-only property.
 */
namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Constants
{
    class Constants
    {
        public static string NewGamesMenuValue { get { return "NewGamesMenuValue"; } }
    }
}
