/*
 * Shows the sub-menu as a horizontal strip that scrolls with arrow buttons, and narrows the first
 * partly hidden item to its visible width. FindClipped shrinks that item through the view model's
 * MenuWidth and records its old width in OriginalWidths by index. RestoreClipped writes those
 * widths back and empties the record. Scrolling, resizing and item clicks restore first; the
 * scroll-change or click handler then trims again. Item indexes in MenuCollection.Items are
 * assumed to line up with SubMenuCollection in the view model.
 */
using static IXVEVO.Omen.Core.Common.Events.Mediator;
using IXVEVO.Omen.Core.UI.Common.Utilities;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Events;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Models;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.ViewModels;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;


namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Views
{

    public partial class SubMenuControl : UserControl
    {
        /// <summary>
        /// An item showing this many units or fewer is left whole instead of being narrowed.
        /// </summary>
        const int WIDTH_OF_DOT_DOT_DOT = 30;
        private HorizontalElementScroller _heScroller;
        /// <summary>
        /// Read from DataContext only once, here, so the view model must already be the DataContext
        /// after InitializeComponent.
        /// </summary>
        private SubMenuControlViewModel _vm;
        /// <summary>
        /// Maps an item's position to its width before trimming; an entry exists only while that
        /// item stays narrowed.
        /// </summary>
        private Dictionary<int, double> OriginalWidths = new Dictionary<int, double>();

        public SubMenuControl()
        {
            InitializeComponent();
            _vm = DataContext as SubMenuControlViewModel;
            this.MenuCollection.ItemContainerGenerator.StatusChanged += ItemContainerGenerator_StatusChanged;
            EventAggregator.GetEvent<SubMenuChanged>().Subscribe(HandleSubMenuChanged);

        }

        private void HandleSubMenuChanged(MultilevelMenuItem obj)
        {
            // After a sub-menu change the stored indexes point into the old collection, so they
            // are dropped without being written back.
            OriginalWidths.Clear();
        }

        private void ItemContainerGenerator_StatusChanged(object sender, System.EventArgs e)
        {
            // Trim only once containers exist; before that, ContainerFromItem has nothing to
            // measure.
            if (this.MenuCollection.ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated)
            {
                this.FindClipped();
            }
        }

        private HorizontalElementScroller GetScroller()
        {
            // Created on the first arrow click and reused after that.
            if (_heScroller is null)
            {
                _heScroller = new HorizontalElementScroller(MenuScroller, MenuCollection);
            }

            return _heScroller;
        }

        private void LeftArrow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Widths are restored before scrolling so the scroller works with full item sizes; the
            // scroll-change handler trims again afterwards.
            RestoreClipped();
            GetScroller().ScrollLeft();
        }

        private void RightArrow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            RestoreClipped();
            GetScroller().ScrollRight();
        }

        private void RestoreClipped()
        {
            if (OriginalWidths.Count > 0)
            {
                foreach (var mi in OriginalWidths)
                {
                    _vm.SubMenuCollection[mi.Key].MenuWidth = mi.Value;
                }
                OriginalWidths.Clear();
            }
        }

        private void FindClipped()
        {
            int index = 0;
            double clippedWidth;
            double origWidth;
            foreach (var item in MenuCollection.Items)
            {
                if (ScrollUtility.IsElementClipped(MenuCollection.ItemContainerGenerator.ContainerFromItem(item) as UIElement, MenuScroller, out clippedWidth, out origWidth))
                {
                    // Example: an item reported as clipped to 25 is left whole and the walk stops
                    // there, while one clipped to 50 carries on below.
                    if (clippedWidth <= WIDTH_OF_DOT_DOT_DOT)
                    {
                        return;
                    }
                    // if menu item is the last one in the collection do not clip,
                    if (index == MenuCollection.Items.Count - 1)
                    {
                        return;
                    }

                    // Store the width so it can be easily restored
                    if (!OriginalWidths.ContainsKey(index))
                    {
                        // Only the first sighting is kept, so repeated calls cannot replace the
                        // true width with an already trimmed one.
                        OriginalWidths.Add(index, origWidth);
                    }

                    // sometimes the code is called multiple times in a row.
                    // Make sure we don't use a width that is too big
                    if (clippedWidth < OriginalWidths[index])
                    {
                        // With 120 stored, a reported width of 50 sets MenuWidth to 50, while a
                        // report of 120 or more changes nothing.
                        _vm.SubMenuCollection[index].MenuWidth = clippedWidth;
                    }

                    return; // all menu items after the know the first item clipped will be clipped
                }

                index++;
            }
        }

        // show or hide the scroller arrows
        private void MenuScroller_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // With ScrollableWidth 200, offset 0 shows only the right arrow, offset 200 only the
            // left, and offset 80 both; a ScrollableWidth of 0 hides both.
            ScrollViewer viewer = (ScrollViewer)sender;
            if (viewer.CanContentScroll)
            {
                if (viewer.HorizontalOffset == 0 && viewer.ScrollableWidth > 0)
                {
                    LeftMenuArrow.Visibility = Visibility.Hidden;
                    RightMenuArrow.Visibility = Visibility.Visible;
                }
                else if (viewer.HorizontalOffset > 0 && viewer.HorizontalOffset == viewer.ScrollableWidth)
                {
                    LeftMenuArrow.Visibility = Visibility.Visible;
                    RightMenuArrow.Visibility = Visibility.Hidden;
                }
                else if (viewer.ScrollableWidth == 0)
                {
                    LeftMenuArrow.Visibility = Visibility.Hidden;
                    RightMenuArrow.Visibility = Visibility.Hidden;
                }
                else
                {
                    LeftMenuArrow.Visibility = Visibility.Visible;
                    RightMenuArrow.Visibility = Visibility.Visible;

                }
                // Trims again after every scroll change without restoring first, relying on the
                // guards in FindClipped.
                FindClipped();
            }
            else
            {
                // Without content scrolling, both arrows are hidden and no trimming happens.
                LeftMenuArrow.Visibility = Visibility.Hidden;
                RightMenuArrow.Visibility = Visibility.Hidden;
            }
        }

        private void MenuScroller_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Only restores here; trimming resumes on the next scroll change or container
            // regeneration.
            RestoreClipped();
        }


        private void ItemsControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var element = e.OriginalSource as FrameworkElement;
            // Only clicks on elements whose DataContext is a menu item start the restore and
            // re-trim.
            if (element?.DataContext is Core.UI.Common.Models.MenuItem)
            {
                RestoreClipped();
                element.BringIntoView();
                // Forces layout now, so that FindClipped measures positions after BringIntoView
                // has taken effect.
                MenuCollection.UpdateLayout();
                FindClipped();
            }
        }

    }
}
