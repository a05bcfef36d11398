/*
 * Moves a ScrollViewer one step left or right. When the viewer scrolls by item it uses its own
 * line scrolling; otherwise it shifts the offset by the average width of an item in the paired
 * ItemsControl.
 */
using System.Windows.Controls;

namespace IXVEVO.Omen.Core.UI.Common.Utilities
{
    /// <summary>
    /// Scrolls a horizontal list one item at a time.
    /// </summary>
    public class HorizontalElementScroller
    {
        private readonly ScrollViewer _scrollViewer;
        private readonly ItemsControl _itemsControl;

        public HorizontalElementScroller(ScrollViewer scrollViewer, ItemsControl itemsControl)
        {
            _scrollViewer = scrollViewer;
            _itemsControl = itemsControl;
        }

        public void ScrollLeft()
        {
            if (_scrollViewer.CanContentScroll)
            {
                _scrollViewer.LineLeft();
            }
            else
            {
                _scrollViewer.ScrollToHorizontalOffset(_scrollViewer.HorizontalOffset - ItemWidth());
            }
        }

        public void ScrollRight()
        {
            if (_scrollViewer.CanContentScroll)
            {
                _scrollViewer.LineRight();
            }
            else
            {
                _scrollViewer.ScrollToHorizontalOffset(_scrollViewer.HorizontalOffset + ItemWidth());
            }
        }

        /// <summary>
        /// Takes the average of the item widths. Example: an ItemsControl 600 wide with 4 items
        /// gives 150; with no items it gives 0, so the offset does not move.
        /// </summary>
        private double ItemWidth()
        {
            var count = _itemsControl.Items.Count;
            return count == 0 ? 0 : _itemsControl.ActualWidth / count;
        }
    }
}
