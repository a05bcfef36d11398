using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Abstractions;
using Newtonsoft.Json;

namespace IXVEVO.Omen.Core.Common.CloudService
{
    /// <summary>
    /// The cloud's last response of optional services (apps and offers), kept as a JSON list of
    /// <see cref="OptionalService"/> in <see cref="CacheFile"/>, so the menu shows the apps before the
    /// cloud answers.
    /// </summary>
    public class HomeServicesCache
    {
        /// <summary>%LOCALAPPDATA%\IXVEVO\HomeServicesCache.json</summary>
        public static readonly string CacheFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "IXVEVO", "HomeServicesCache.json");

        private readonly IFileSystem _fileSystem;

        public HomeServicesCache(IFileSystem fileSystem)
        {
            _fileSystem = fileSystem;
        }

        /// <summary>The services of the cached response, or null when none is cached.</summary>
        public List<OptionalService> LoadCachedResponseIfAvailable() => _fileSystem.File.Exists(CacheFile) ? LoadResponse(CacheFile) : null;

        /// <summary>The services of a cloud response kept in the given file.</summary>
        public List<OptionalService> LoadResponse(string path) => JsonConvert.DeserializeObject<List<OptionalService>>(_fileSystem.File.ReadAllText(path));
    }
}
