// Stand-in for the gallery module's new-wallpaper badge: no new wallpaper is published unless a caller sets the store's values.
using System;

namespace IXVEVO.Omen.Core.Utilities
{
    public static class NewWallpaperUtil
    {
        public class ImageGalleryStore
        {
            public int NewlyOmenPublishedImageCount { get; set; }
            public DateTime NewlyOmenPublishedCheckDate { get; set; }
            public DateTime NewlyOmenPublishedDate { get; set; }
        }

        public static class ImageGalleryRegHelper
        {
            public static ImageGalleryStore ImageGalleryStoreAccess { get; } = new ImageGalleryStore();
        }

        /// <summary>The tag shows while the latest publication is newer than the user's last look.</summary>
        public static bool GetShowNewWallpaperTag(DateTime checkDate, DateTime publishedDate) => publishedDate > checkDate;
    }
}
