/*
 * Wraps the object under a drag, which may be a ToolBase or another object implementing
 * IProvideToolCustomizeInfo, behind one set of ownership queries. Each property asks the ToolBase
 * when there is one and otherwise asks the customize-info object, so callers need not tell the two
 * apart.
 */
using Infragistics.Shared;
using Infragistics.Win;


namespace Infragistics.Win.UltraWinToolbars
{
    internal class DragTarget
    {
        private ToolBase tool = null;
        private IProvideToolCustomizeInfo customizeInfo = null;
        private bool isTool = false;

        /// <summary>
        /// A ToolBase sets isTool and takes precedence in every getter, even if obj also implements
        /// the interface. Members other than IsTool and Tool require obj to be one of the two
        /// types.
        /// </summary>
        internal DragTarget( object obj )
        {
            this.tool = obj as ToolBase;
            this.customizeInfo = obj as IProvideToolCustomizeInfo;
            this.isTool = ! ( null == this.tool );
        }

        internal bool DrawInsertionPointVertically
        {
            get
            {
                // True for any non-tool target and for a tool on a toolbar that is not vertical.
                // False for a tool on a menu or on a vertical toolbar.
                return ! this.isTool || ( this.OwnerIsToolbar && ! this.OwningToolbar.IsVertical );
            }
        }

        internal bool IsTool
        {
            get{ return this.isTool; }
        }

        internal bool OwnerIsMenu
        {
            get 
            { 
                if ( this.isTool )
                    return this.tool.OwnerIsMenu;

                return this.customizeInfo.OwnerIsMenu;

            }
        }

        internal bool OwnerIsToolbar
        {
            get 
            { 
                if ( this.isTool )
                    return this.tool.OwnerIsToolbar;

                return this.customizeInfo.OwnerIsToolbar; 
            }
        }

        internal PopupMenuTool OwningMenu
        {
            get 
            { 
                if ( this.isTool )
                    return this.tool.OwningMenu;
				
                return this.customizeInfo.OwningMenu;
            }
        }

        internal UltraToolbar OwningToolbar
        {
            get 
            { 
                if ( this.isTool )
                    return this.tool.OwningToolbar;

                return this.customizeInfo.OwningToolbar;
            }
        }

        internal ToolsCollectionBase ParentCollection
        {
            get 
            { 
                if ( this.isTool )
                    return this.tool.ParentCollection;

              
                // For a non-tool target, returns the owning menu's Tools when the owner is a menu,
                // and otherwise the owning toolbar's Tools.
                if (this.customizeInfo.OwnerIsMenu)
                    return this.customizeInfo.OwningMenu.Tools; 

                return this.customizeInfo.OwningToolbar.Tools;
            }
        }

        internal ToolBase Tool
        {
            get{ return this.tool; }
        }

        internal UIElement UIElement
        {
            get
            {
                if ( this.isTool )
                    return this.tool.UIElement;

                return this.customizeInfo.UIElement; 
            }
        }
    }
}
