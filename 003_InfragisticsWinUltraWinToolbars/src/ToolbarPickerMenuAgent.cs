/*
 * Menu agent for the quick customize drop-down of a QuickCustomizeTool2. It builds a
 * ToolbarPickerPopupControl and routes images, image size, appearance and animation to the tool or
 * to the tool's owner. The tool's submenus are closed when the drop-down is prepared and again
 * after the popup opens, and closing the agent is done by cancelling the popup. Animation settings
 * are read from and written to the owning toolbar or the owning menu, whichever owns the tool.
 */
using System;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// A menu agent for the quick customize tool.
    /// </summary>
    internal class ToolbarPickerMenuAgent : MenuAgentBase
    {
        #region Private vars

        private QuickCustomizeTool2 quickCustomizeTool = null;

        #endregion // Private vars

        #region Constructor*

        public ToolbarPickerMenuAgent( QuickCustomizeTool2 popupMenuTool ) : base ( popupMenuTool.ToolbarsManager )
        {
            // The base call already reads popupMenuTool.ToolbarsManager, so a null tool throws
            // before this line is reached.
            this.quickCustomizeTool = popupMenuTool;
        }

        #endregion // Constructor*

        #region Base class overrides

        #region RefreshPopupControl

		/// <summary>
		/// Refreshes the popup control of the quick customize tool's menu.
		/// </summary>
		protected internal override void RefreshPopupControl()
		{
            if ( null != this.QuickCustomizeTool )
            {
                if ( null != this.QuickCustomizeTool.MenuAgent )
                {
                    // Marks the child elements of the tool's popup dirty so they are rebuilt, and
                    // repaints that popup, before the base refresh runs.
                    this.QuickCustomizeTool.MenuAgent.PopupControl.ControlElement.DirtyChildElements();
                    this.QuickCustomizeTool.MenuAgent.PopupControl.Refresh();
                }
            }
			
			base.RefreshPopupControl( );
   
		}

		#endregion // RefreshPopupControl

        #region CreatePopupControl
        /// <summary>
		/// Creates instance of appropriate control to display.
		/// </summary>
		protected internal override PopupControlBase CreatePopupControl()
		{
            ToolbarPickerPopupControl popup = new ToolbarPickerPopupControl(this);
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
			get { return this.QuickCustomizeTool.ImageList; }
		}

		#endregion //ImageList

        #region ImageBaseSize
        protected internal override System.Drawing.Size ImageBaseSize { get { return this.ToolbarsManager.ImageSizeSmall; } }
        #endregion // ImageBaseSize

		#region IsMenuAnimationActive

		protected internal override bool IsMenuAnimationActive
		{
			get 
			{ 
				// Office2000 always animates. Otherwise the owning toolbar or menu decides, and
				// when there is neither owner, animation is on.
				if ( ToolbarStyle.Office2000 == this.ToolbarsManager.Style )
					return true;

				if ( this.QuickCustomizeTool.OwnerIsToolbar )
					return this.QuickCustomizeTool.OwningToolbar.IsMenuAnimationActive;
				else if ( this.QuickCustomizeTool.OwnerIsMenu )
					return this.QuickCustomizeTool.OwningMenu.IsSubMenuAnimationActive;
				else
					return true; 
			}
			set 
			{ 
				// The setter forwards to the same owner the getter reads. When there is neither
				// owner, the value is dropped.
				if ( this.QuickCustomizeTool.OwnerIsToolbar )
					this.QuickCustomizeTool.OwningToolbar.IsMenuAnimationActive = value;
				else if ( this.QuickCustomizeTool.OwnerIsMenu )
					this.QuickCustomizeTool.OwningMenu.IsSubMenuAnimationActive = value;
			}
		}

		#endregion // IsMenuAnimationActive

		#region OkToDropDown
		
		protected internal override bool OkToDropDown
		{
			get 
			{ 
				// Refuses to drop down when no item is visible.
				return 0 == this.VisibleMenuItemCount ? false : true; 
			}
		}

		#endregion // OkToDropDown

		#region PrepareDropDown

		protected internal override void PrepareDropDown()
		{
			// Closes any open submenus of the tool before the drop-down is shown.
			this.QuickCustomizeTool.CloseAllSubMenus();
		}

		#endregion // PrepareDropDown

		#region OnPopupOpened

		protected internal override void OnPopupOpened( object sender, EventArgs e )
		{
            // Submenu animation is switched on before the base handler runs, and submenus are
            // closed after it.
            QuickCustomizeTool.IsSubMenuAnimationActive = true;
			base.OnPopupOpened( sender, e );
            QuickCustomizeTool.CloseAllSubMenus();
		}

		#endregion //OnPopupOpened

        #region TryClose

        protected internal override bool TryClose()
        {
            // Closing is done by cancelling the popup, and the close is always reported as done.
            this.CancelPopup( false );
            return true;
        }

        #endregion // TryClose

        #region ResolveAppearance
        /// <summary>
		/// Call to resolve appearances during drawing.
		/// </summary>
		protected internal override void ResolveAppearance ( ref AppearanceData appearance,
			ref AppearancePropFlags flags )
        {
            // The quick customize tool is passed here, so the popup appearance is resolved for
            // that tool rather than with no tool.
            this.ToolbarsManager.ResolvePopupAppearance(this.QuickCustomizeTool, ref appearance, ref flags);
        }
        #endregion //ResolveAppearance

        #region ShowSupplementalDropShadows
        protected override bool ShowSupplementalDropShadows
        {
            get
            {
                return false;
            }
        }
        #endregion //ShowSupplementalDropShadows

        #endregion // Base class overrides


        #region Properties

        internal QuickCustomizeTool2 QuickCustomizeTool
        {
            get { return this.quickCustomizeTool; }
        }

        #endregion // Properties
    }

}
