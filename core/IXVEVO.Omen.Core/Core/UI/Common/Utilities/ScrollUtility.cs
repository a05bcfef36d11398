using System.Windows;
using System.Windows.Controls;

namespace IXVEVO.Omen.Core.UI.Common.Utilities
{
    public static class ScrollUtility
    {
        /// <summary>
        /// True when the element is cut by the scroll viewer's right edge; gives the width still
        /// visible and the element's full width.
        /// </summary>
        public static bool IsElementClipped(UIElement element, ScrollViewer scrollViewer, out double clippedWidth, out double originalWidth)
        {
            clippedWidth = 0;
            originalWidth = 0;
            if (element == null || scrollViewer == null || !element.IsVisible)
            {
                return false;
            }
            originalWidth = element.RenderSize.Width;
            var left = element.TransformToAncestor(scrollViewer).Transform(new Point(0, 0)).X;
            var right = left + originalWidth;
            if (left < scrollViewer.ViewportWidth && right > scrollViewer.ViewportWidth)
            {
                clippedWidth = scrollViewer.ViewportWidth - left;
                return true;
            }
            return false;
        }
    }
}
