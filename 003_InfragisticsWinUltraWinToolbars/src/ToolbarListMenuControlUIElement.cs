/*
 * UI element of the toolbar list popup, whose child array is sized from the manager's toolbar
 * count.
 */
using System.Windows.Forms;
using Infragistics.Win;
using System.Windows.Forms.Design;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Represents the UIElement for the popup menu control
    /// </summary>
    public class ToolbarListMenuControlUIElement : PopupMenuControlUIElement
    {
        internal ToolbarListMenuControlUIElement( ToolbarListPopupControl popupControl ) : base( popupControl )
        {
        }

        protected override int ChildElementArrayCapacity
        {
            get
            {
                // One slot per toolbar plus two. With 3 toolbars, the array starts with room for 5
                // children.
                return this.ToolbarsManager.Toolbars.Count + 2;
            }
        }
    }
}
