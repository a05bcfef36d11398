// Stand-in for the cloud's description of an optional service (an app or an offer shown in the menu).
using System;

namespace IXVEVO.Omen.Core.Common.CloudService
{
    /// <summary>
    /// One optional service as the cloud describes it; ServiceActions names the actions it offers.
    /// </summary>
    public class OptionalService
    {
        public enum ActionKey
        {
            GetApp,
            Install
        }

        public string CodeName { get; set; }
        public string Title { get; set; }
        public string Body { get; set; }
        public string TileType { get; set; }
        public string IconUrl { get; set; }
        public string ImageUrl { get; set; }
        public string HoverImageUrl { get; set; }
        public string ButtonUrl { get; set; }
        public string PackageId { get; set; }
        public int ExpireTime { get; set; }
        public string[] ServiceActions { get; set; } = Array.Empty<string>();

        public bool HasAction(ActionKey action) => Array.IndexOf(ServiceActions ?? Array.Empty<string>(), action.ToString()) >= 0;
    }
}
