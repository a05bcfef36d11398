// Stand-in for the marketplace module's navigation helper: a marketplace's menu data is "MarketPlaceView?<name>".
namespace IXVEVO.Omen.Features.Services.MarketPlace.Module
{
    /// <summary>
    /// Tells which marketplace a menu data string names.
    /// </summary>
    public class MarketPlaceNavigationHelper
    {
        public string GetCurrentMarketPlace(string data)
        {
            var index = data?.IndexOf('?') ?? -1;
            return index < 0 ? string.Empty : data.Substring(index + 1);
        }

        public bool IsCurrentMarketPlace(string moduleName, string itemMenuData, string menuData)
        {
            var current = GetCurrentMarketPlace(menuData);
            return moduleName == "MarketPlaceView" && !string.IsNullOrEmpty(current) && current == GetCurrentMarketPlace(itemMenuData);
        }

        /// <summary>The data to navigate with, or null when it names no marketplace.</summary>
        public string GetExecuteCommand(string data, string currentMarketPlace, string marketPlaceUrl)
        {
            return string.IsNullOrEmpty(currentMarketPlace) ? null : data;
        }
    }
}
