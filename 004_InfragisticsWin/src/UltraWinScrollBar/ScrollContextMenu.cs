/*
 * Provides the right-click menu of an UltraScrollBar with Scroll Here, both ends, a page each way
 * and a line each way. OnPopup records the cursor position, enables Scroll Here only inside the
 * bar, and sets item texts for the bar's current orientation. Each click handler maps its item to
 * a ScrollButton for that orientation and calls one ScrollBarInfo method followed by EndScroll.
 * Scroll Here uses the point saved at popup, so OnPopup must run before it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// Context menu used by UltraScrollBar.
	/// </summary>
    [ToolboxItem(false)]
    public class ScrollContextMenu : ContextMenu
    {
        private UltraScrollBar scrollBar;
        /// <summary>
        /// Cursor position in the scroll bar's client coordinates, captured at popup and used by
        /// Scroll Here.
        /// </summary>
        Point lastHitPoint;
        MenuItem clickMenuItem;
        MenuItem topMenuItem;
        MenuItem bottomMenuItem;
        MenuItem pageUpMenuItem;
        MenuItem pageDownMenuItem;
        MenuItem scrollUpMenuItem;
        MenuItem scrollDownMenuItem;
        /// <summary>
        /// Set by Dispose(bool) and read through IsDisposed.
        /// </summary>
        bool isDisposed = false;

        /// <summary>
        /// Creates the menu of the scroll bar: Scroll Here, the two ends, a page and a line each
        /// way. The texts that follow the orientation are set when the menu pops up.
        /// </summary>
        public ScrollContextMenu(UltraScrollBar scrollBar)
        {
            this.scrollBar = scrollBar;

            this.clickMenuItem = new MenuItem(SR.GetString("ScrollContextMenuScrollHere"), new EventHandler(this.OnClick));
            this.topMenuItem = new MenuItem(string.Empty, new EventHandler(this.OnTopOrLeft));
            this.bottomMenuItem = new MenuItem(string.Empty, new EventHandler(this.OnBottomOrRight));
            this.pageUpMenuItem = new MenuItem(string.Empty, new EventHandler(this.OnPageUp));
            this.pageDownMenuItem = new MenuItem(string.Empty, new EventHandler(this.OnPageDown));
            this.scrollUpMenuItem = new MenuItem(string.Empty, new EventHandler(this.OnScrollUp));
            this.scrollDownMenuItem = new MenuItem(string.Empty, new EventHandler(this.OnScrollDown));

            // A MenuItem whose text is "-" shows as a separator, splitting the items into four
            // groups.
            this.MenuItems.AddRange(new MenuItem[] {
                this.clickMenuItem, new MenuItem("-"),
                this.topMenuItem, this.bottomMenuItem, new MenuItem("-"),
                this.pageUpMenuItem, this.pageDownMenuItem, new MenuItem("-"),
                this.scrollUpMenuItem, this.scrollDownMenuItem });
        }

        /// <summary>
        /// Overridden.
        /// </summary>
        public override RightToLeft RightToLeft
        {
            get
            {
                // Always follows the scroll bar; a value written through the setter reaches the
                // base but is not read back here.
                return this.scrollBar.RightToLeft;
            }
            set
            {
                base.RightToLeft = value;
            }
        }

        /// <summary>
        /// Overridden. Called when context menu is popped up.
        /// </summary>
        protected override void OnPopup(EventArgs e)
        {
            // Read at popup rather than at click, because by click time the cursor is over the
            // menu item.
            this.lastHitPoint = this.scrollBar.PointToClient(Control.MousePosition);

            // If the cursor is outside the bar's client rectangle when the menu opens, Scroll Here
            // is disabled.
            this.clickMenuItem.Enabled = this.scrollBar.ClientRectangle.Contains(this.lastHitPoint);

            bool vertical = this.scrollBar.Orientation == Orientation.Vertical;

            // Texts are chosen on every popup, so an orientation change after construction shows
            // up in the menu.
            this.topMenuItem.Text = SR.GetString(vertical ? "ScrollContextMenuTop" : "ScrollContextMenuLeftEdge");
            this.bottomMenuItem.Text = SR.GetString(vertical ? "ScrollContextMenuBottom" : "ScrollContextMenuRightEdge");

            this.pageUpMenuItem.Text = SR.GetString(vertical ? "ScrollContextMenuPageUp" : "ScrollContextMenuPageLeft");
            this.pageDownMenuItem.Text = SR.GetString(vertical ? "ScrollContextMenuPageDown" : "ScrollContextMenuPageRight");

            this.scrollUpMenuItem.Text = SR.GetString(vertical ? "ScrollContextMenuScrollUp" : "ScrollContextMenuScrollLeft");
            this.scrollDownMenuItem.Text = SR.GetString(vertical ? "ScrollContextMenuScrollDown" : "ScrollContextMenuScrollRight");

            base.OnPopup(e);
        }

        protected override void Dispose(bool disposing)
        {
            isDisposed = true;
            base.Dispose(disposing);
        }

        public bool IsDisposed
        {
            get
            {
                return isDisposed;
            }
        }

        public UltraScrollBar UltraScrollBar
        {
            get
            {
                return this.scrollBar;
            }
        }

        private void OnClick(object sender, EventArgs ea)
        {
            if (this.scrollBar == null)
                return;
            this.scrollBar.ScrollTo(this.lastHitPoint);
        }
        private void OnTopOrLeft(object sender, EventArgs ea)
        {
            if (this.scrollBar == null)
                return;
            // Vertical bars use Min/Max and horizontal bars Left/Right; the top, page-up and
            // scroll-up handlers pick the decrement side, the others the increment side.
            ScrollButton scrollButton = (this.scrollBar.Orientation == Orientation.Vertical) ? ScrollButton.Min : ScrollButton.Left;

            ScrollBarInfo bi = this.scrollBar.ScrollBarInfo;
            bi.ScrollToEnd(scrollButton);
            // Every item finishes with EndScroll after its single scroll step.
            bi.EndScroll();
        }
        private void OnBottomOrRight(object sender, EventArgs ea)
        {
            if (this.scrollBar == null)
                return;
            ScrollButton scrollButton = (this.scrollBar.Orientation == Orientation.Vertical) ? ScrollButton.Max : ScrollButton.Right;

            ScrollBarInfo bi = this.scrollBar.ScrollBarInfo;
            bi.ScrollToEnd(scrollButton);
            bi.EndScroll();
        }

        private void OnPageUp(object sender, EventArgs ea)
        {
            if (this.scrollBar == null)
                return;
            ScrollButton scrollButton = (this.scrollBar.Orientation == Orientation.Vertical) ? ScrollButton.Min : ScrollButton.Left;

            ScrollBarInfo bi = this.scrollBar.ScrollBarInfo;
            bi.LargeScroll(scrollButton);
            bi.EndScroll();
        }

        private void OnPageDown(object sender, EventArgs ea)
        {
            if (this.scrollBar == null)
                return;
            ScrollButton scrollButton = (this.scrollBar.Orientation == Orientation.Vertical) ? ScrollButton.Max : ScrollButton.Right;

            ScrollBarInfo bi = this.scrollBar.ScrollBarInfo;
            bi.LargeScroll(scrollButton);
            bi.EndScroll();
        }

        private void OnScrollUp(object sender, EventArgs ea)
        {
            if (this.scrollBar == null)
                return;
            ScrollButton scrollButton = (this.scrollBar.Orientation == Orientation.Vertical) ? ScrollButton.Min : ScrollButton.Left;

            ScrollBarInfo bi = this.scrollBar.ScrollBarInfo;
            bi.SmallScroll(scrollButton);
            bi.EndScroll();
        }

        private void OnScrollDown(object sender, EventArgs ea)
        {
            if (this.scrollBar == null)
                return;
            ScrollButton scrollButton = (this.scrollBar.Orientation == Orientation.Vertical) ? ScrollButton.Max : ScrollButton.Right;

            ScrollBarInfo bi = this.scrollBar.ScrollBarInfo;
            bi.SmallScroll(scrollButton);
            bi.EndScroll();
        }
    }
}
