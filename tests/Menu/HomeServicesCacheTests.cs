using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Abstractions.TestingHelpers;
using System.Linq;
using IXVEVO.Omen.Core.Common.CloudService;
using Xunit;

namespace IXVEVO.Tests.Menu
{
    /// <summary>
    /// The menu shows the apps of the cloud's last response, read back from the cache file.
    /// </summary>
    public class HomeServicesCacheTests
    {
        [Fact]
        public void CachedResponseGivesItsAppsAndOffers()
        {
            // The sample response under stubs/ stands in for what the cloud answered last.
            var response = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "optional-services.json"));
            var fileSystem = new MockFileSystem(new Dictionary<string, MockFileData> { [HomeServicesCache.CacheFile] = new MockFileData(response) });

            var services = new HomeServicesCache(fileSystem).LoadCachedResponseIfAvailable();

            Assert.Equal(new[] { ("optionalapp", true, true), ("optionalapp", true, false), ("promotion", false, false) },
                services.Select(s => (s.TileType, s.HasAction(OptionalService.ActionKey.GetApp), s.HasAction(OptionalService.ActionKey.Install))));
        }
    }
}
