// Stand-in for the cloud's marketplace registration: the marketplace configuration lists the marketplaces named in the environment variable IXVEVO_MARKETPLACES (comma-separated "Title=Url" entries, for every country and SKU); unset, it is empty and no marketplace is added.
using System;
using System.Linq;
using IXVEVO.Omen.Core.Utilities.RegistryProvider;
using Newtonsoft.Json.Linq;

namespace IXVEVO.Omen.Core.Utilities
{
    /// <summary>
    /// Reads the marketplace configuration, picks the entries for this country and SKU, and keeps
    /// the fields of the entry set up last.
    /// </summary>
    public class MarketPlaceRegistrationHelper
    {
        private const string MarketPlaceRegistryPath = @"SOFTWARE\IXVEVO\MarketPlaces";

        private readonly IRegistryService _registryService;

        private const string MarketPlacesVariable = "IXVEVO_MARKETPLACES";

        public static JObject MarketPlaceConfig
        {
            get
            {
                var entries = (Environment.GetEnvironmentVariable(MarketPlacesVariable) ?? string.Empty).Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
                    .Select(entry => entry.Split('=', 2)).Select(entry => new JObject { ["TITLE"] = entry[0], ["URL"] = entry.ElementAtOrDefault(1) }).ToList();
                return entries.Count == 0 ? new JObject() : new JObject { ["MARKETPLACES"] = new JArray(entries) };
            }
        }

        public MarketPlaceRegistrationHelper(IRegistryService registryService)
        {
            _registryService = registryService;
            MarketPlaceConfigLazy = new Lazy<JObject>(() => MarketPlaceConfig);
        }

        public Lazy<JObject> MarketPlaceConfigLazy { get; }

        public string Title { get; private set; }
        public string MenuImage { get; private set; }
        public string MenuData { get; private set; }
        public string MarketPlaceUrl { get; private set; }

        /// <summary>An entry with no COUNTRIES/SKUS list is for every country/SKU.</summary>
        public bool IsMarketPlaceItemEligibleForAdding(JObject item, string countryCode, string sku)
        {
            var countries = item["COUNTRIES"] as JArray;
            var skus = item["SKUS"] as JArray;
            return (countries == null || countries.Any(c => string.Equals((string)c, countryCode, StringComparison.OrdinalIgnoreCase)))
                && (skus == null || skus.Any(s => string.Equals((string)s, sku, StringComparison.OrdinalIgnoreCase)));
        }

        public void SetUpFields(JObject item, string iconUrl)
        {
            Title = item.Value<string>("TITLE");
            MenuImage = item.Value<string>("ICON_URL") ?? iconUrl;
            MarketPlaceUrl = item.Value<string>("URL");
            MenuData = "MarketPlaceView?" + Title;
        }

        public void WriteMarketPlacesToRegistry()
        {
            var titles = (MarketPlaceConfigLazy.Value["MARKETPLACES"] as JArray)?.Select(m => m.Value<string>("TITLE")) ?? Enumerable.Empty<string>();
            _registryService?.SetValue(MarketPlaceRegistryPath, "MarketPlaces", string.Join(",", titles));
        }
    }
}
