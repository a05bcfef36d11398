using System.IO;

namespace IXVEVO.Omen.Core.Model.DataStructure
{
    /// <summary>Reads the JSON files the core carries (default settings, colour tables).</summary>
    public static class CommonDataStructureHelper
    {
        /// <summary>The embedded JSON named <paramref name="resourceName"/>, or null when there is none.</summary>
        public static Stream GetAJsonStreamFromCommonDataStructure(string resourceName)
        {
            return typeof(CommonDataStructureHelper).Assembly.GetManifestResourceStream(resourceName);
        }
    }
}
