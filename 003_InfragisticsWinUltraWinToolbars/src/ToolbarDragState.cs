/*
 * Menu agent for a popup that lists the manager's toolbars. CreatePopupControl builds a
 * ToolbarListPopupControl sized by CalculatePopupSize, and the remaining overrides fix the menu's
 * look and behaviour: a check column, no images, no resizing and no hiding of items that were not
 * recently used. Appearance comes from the manager's popup appearance with no tool given. The
 * popup drops down only when at least one menu item is visible.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Represents the agent that handles the popup menu listing the toolbars of the <see cref="UltraToolbarsManager"/>,
    /// which lets the user show or hide each toolbar.
    /// </summary>
    internal class ToolbarDragState : MenuAgentBase
    {
        #region Constructor

        public ToolbarDragState( UltraToolbarsManager toolbarsManager ) : base ( toolbarsManager )
        {
        }
        #endregion //Constructor

        #region Base Class Overrides

        #region CanResize

        protected internal override bool CanResize { get { return false; } }

        #endregion // CanResize

        #region CreatePopupControl
        protected internal override PopupControlBase CreatePopupControl()
        {
            ToolbarListPopupControl popup = new ToolbarListPopupControl(this);
            // The size is assigned before the popup is handed back to the base agent.
            popup.Size = this.CalculatePopupSize();

            return popup;
        }
        #endregion //CreatePopupControl

        #region HideNonRecentlyUsedItems

        protected internal override bool HideNonRecentlyUsedItems { get { return false; } }

        #endregion //HideNonRecentlyUsedItems

        #region ImageList

        protected internal override System.Windows.Forms.ImageList ImageList
        {
            get { return this.ToolbarsManager.ImageListMenuResolved; }
        }

        #endregion //ImageList

        #region IsMenuAnimationActive

        protected internal override bool IsMenuAnimationActive
        {
            get 
            { 
                // The Office2000 style animates menus whatever MenuAnimationStyle says. Other
                // styles animate unless MenuAnimationStyle is None.
                if ( ToolbarStyle.Office2000 == this.ToolbarsManager.Style )
                    return true;

                return ( MenuAnimationStyle.None != this.ToolbarsManager.MenuAnimationStyle );
            }
        }

        #endregion // IsMenuAnimationActive

        #region OkToDropDown
		
		protected internal override bool OkToDropDown
		{
			get 
			{ 
				// With zero visible items there is nothing to show, so the drop-down is refused.
				return 0 == this.VisibleMenuItemCount ? false : true; 
			}
		}

		#endregion // OkToDropDown

        #region PrepareDropDown
        /// <summary>
        /// Nothing is prepared before this list drops down.
        /// </summary>
        protected internal override void PrepareDropDown( ) 
        { 
        }
        #endregion//PrepareDropDown

        #region OnPopupOpened

        protected internal override void OnPopupOpened( object sender, EventArgs e )
        {
            base.OnPopupOpened( sender, e );
        }

        #endregion //OnPopupOpened

        #region ResolveAppearance
        
        protected internal override void ResolveAppearance(  ref AppearanceData appearance, ref AppearancePropFlags flags )
        {
            this.ToolbarsManager.ResolvePopupAppearance( null, ref appearance, ref flags );
        }

        #endregion //ResolveAppearance

        #region ShowAddRemoveCheckColumn

        /// <summary>
        /// Adds the add/remove check column to the rows of this menu.
        /// </summary>
        protected internal override bool ShowAddRemoveCheckColumn { get { return true; } }

        #endregion //ShowAddRemoveCheckColumn

        #region ShowImages

        protected internal override bool ShowImages { get { return false; } }

        #endregion // ShowImages

        #region ShowSupplementalDropShadows
        protected override bool ShowSupplementalDropShadows { get { return false; } }
        #endregion //ShowSupplementalDropShadows

        #endregion // Base Class Overrides
    }
}
