using System;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Represents the UIElement for a ToolbarListMenuItem
    /// </summary>
    public class ToolbarListMenuItemUIElement : PopupMenuItemUIElement
    {
        internal ToolbarListMenuItemUIElement(UIElement parent, ToolbarListMenuItem menuItem) : base (parent, menuItem)
        {
            // The menu item is the primary context, so Toolbar and GetContext can reach its
            // toolbar.
            this.PrimaryContext = menuItem;
        }

        /// <summary>
        /// The context.
        /// </summary>
        public UltraToolbar Toolbar
        {
            get 
            {
                // Null when the primary context is anything other than a ToolbarListMenuItem.
                return this.PrimaryContext is ToolbarListMenuItem ? ((ToolbarListMenuItem)this.PrimaryContext).Toolbar : null;
            }
        }

        // Overrode the GetContext to return the UltraToolbar if it's queried for.
        //
        /// <summary>
        /// Returns the specified type .
        /// </summary>
        /// <param name="type">The type of the context object to return.</param>
        /// <param name="checkParentElementContexts">If true, then the parent elements will be checked
        /// if they provide the specified context.</param>
        /// <returns></returns>
        public override object GetContext(System.Type type, bool checkParentElementContexts)
        {
            if ( null != type)
            {
                // Requests for UltraToolbar or a derived type are answered here with this
                // element's toolbar, even when it is null. Neither the base class nor parent
                // elements are consulted.
                if ( typeof( UltraToolbar ) == type || type.IsSubclassOf( typeof( UltraToolbar ) ) )
                    return this.Toolbar;
            }

            return base.GetContext(type, checkParentElementContexts);
        }

    }
}
