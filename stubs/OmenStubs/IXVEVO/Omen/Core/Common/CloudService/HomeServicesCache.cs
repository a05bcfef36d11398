// Stand-in for the cloud's on-disk cache of the optional services: it keeps the services given to Save in memory (nothing is cached on disk).
using System.Collections.Generic;
using System.IO.Abstractions;

namespace IXVEVO.Omen.Core.Common.CloudService
{
    public class HomeServicesCache
    {
        private static List<OptionalService> _cached;
        private readonly IFileSystem _fileSystem;

        public HomeServicesCache(IFileSystem fileSystem)
        {
            _fileSystem = fileSystem;
        }

        public void Save(List<OptionalService> services)
        {
            _cached = services == null ? null : new List<OptionalService>(services);
        }

        /// <summary>The services saved last, or null when none were saved.</summary>
        public List<OptionalService> LoadCachedResponseIfAvailable() => _cached == null ? null : new List<OptionalService>(_cached);
    }
}
