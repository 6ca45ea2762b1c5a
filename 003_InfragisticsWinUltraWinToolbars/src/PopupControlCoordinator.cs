using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Coordinates the popup menus tracked in the manager's PopupControls list, where index 0 is
	/// the first menu opened and the last entry is the most recently opened one.
	/// </summary>
	internal class PopupControlCoordinator
	{
		private UltraToolbarsManager toolbarsManager = null;

		/// <summary>
		/// Set just before a tool click that opens a popup, so the closing of the other popups keeps the
		/// toolbar's capture once.
		/// </summary>
		private bool keepToolbarCapture = false;
		
		internal PopupControlCoordinator( UltraToolbarsManager toolbarsManager )
		{
			this.toolbarsManager = toolbarsManager;
		}

		/// <summary>
		/// Closes every open popup, the most recently opened first.
		/// </summary>
		internal void CloseUpAll()
		{
			ClosePopupsAbove( this.toolbarsManager.PopupControls, 0, false );

			this.keepToolbarCapture = false;
		}

		/// <summary>
		/// Closes the popups of the list past its first <paramref name="keepCount"/> ones, the most recently opened first.
		/// </summary>
		internal static void ClosePopupsAbove( System.Collections.ArrayList popups, int keepCount, bool showAnimations )
		{
			while ( popups.Count > keepCount )
			{
				int count = popups.Count;
				PopupControlBase popup = popups[ count - 1 ] as PopupControlBase;

				if ( null != popup && null != popup.MenuAgent )
					popup.MenuAgent.ClosePopup( showAnimations );

				// A popup that did not unregister itself is dropped, so the loop always ends.
				if ( popups.Count == count )
					popups.RemoveAt( count - 1 );
			}
		}

		internal void Close()
		{
			this.CloseUpAll();
		}

		internal void CloseAnyVisiblePopup()
		{
			this.CloseUpAll();
		}

		internal void DismissAllPopups()
		{
			this.CloseUpAll();
		}

		internal void DismissAllRecentlyUsedMenus()
		{
			this.CloseUpAll();
		}

		internal void HideAllPopups()
		{
			this.CloseUpAll();
		}

		/// <summary>
		/// Forgets the popups of a previous layout once a layout is loaded.
		/// </summary>
		internal void Initialize()
		{
			this.CloseUpAll();
		}

		internal void DontReleaseMouseCaptureInPopupClosing()
		{
			this.keepToolbarCapture = true;
		}

		internal void OnBeforeControlContainerPopupToolDropdown( MenuAgentBase controlAgent, PopupToolBase popupTool )
		{
			this.OpenPopup( controlAgent, popupTool );
		}

		internal void OnControlContainerPopupToolCloseup( MenuAgentBase controlAgent, PopupToolBase popupTool )
		{
			this.ClosePopup( controlAgent, popupTool );
		}
		/// <summary>
		/// Edit modes are exited first so an active editor is not left open over a menu that is
		/// about to close.
		/// </summary>
		internal void CloseAllPopups() 
		{
			toolbarsManager.ExitActiveEditModes();
 
			if( toolbarsManager.PopupControls.Count > 0 )
			{
				PopupControlBase firstMenu = toolbarsManager.PopupControls[0] as PopupControlBase;

				if ( null != firstMenu && null != firstMenu.MenuAgent )
				{
					// Only the first popup's agent is told to leave its visible phase; the other
					// open popups are not touched here.
					firstMenu.MenuAgent.VisiblePhase = false;
				}
			}
		
		}
		/// <summary>
		/// Registers the popup as the newest entry in PopupControls, so ClosePopup can treat the
		/// last entry as the parent menu.
		/// </summary>
		internal void OpenPopup( MenuAgentBase controlAgent, PopupToolBase menuPopDownOwner )
		{
			
			//if the parent menu item popup is on a toolbar then we 
			//need to set the ToolbarWithCapture property so that we 
			//don't set captures back and forth between the 
			//toolbarsmanager and the menu window
			//
			if ( null != menuPopDownOwner && menuPopDownOwner.OwnerIsToolbar )
			{
				toolbarsManager.ToolbarWithCapture = menuPopDownOwner.OwningToolbar;
				menuPopDownOwner.OwningToolbar.AutoDropDownMode = true;
			}

			// Added after capture is handed to the owning toolbar, so the toolbar already holds
			// capture when the popup is tracked.
			toolbarsManager.PopupControls.Add( controlAgent.PopupControl );

			this.keepToolbarCapture = false;

			if(menuPopDownOwner != null)
				menuPopDownOwner.DirtyUIElement();
		}

		/// <summary>
		/// Removes the popup from tracking, releases toolbar capture only when the owner's toolbar
		/// still holds it, and then lets the parent menu continue.
		/// </summary>
		internal void ClosePopup( MenuAgentBase controlAgent, PopupToolBase menuPopDownOwner  )
		{
            toolbarsManager.ExitActiveEditModes();

			// The Contains check makes a repeated close of the same popup do nothing to the list.
			if ( this.toolbarsManager.PopupControls.Contains( controlAgent.PopupControl ) )
				toolbarsManager.PopupControls.Remove( controlAgent.PopupControl );
			
			if ( null != menuPopDownOwner )
			{
				if ( menuPopDownOwner.OwnerIsToolbar && !this.keepToolbarCapture )
				{
					if ( null != menuPopDownOwner.AttachedParentTool )
					{
						// Capture is cleared only when it still belongs to this owner's toolbar,
						// so a capture taken by another toolbar in the meantime is kept.
						if ( null != menuPopDownOwner.AttachedParentTool.ToolbarsManager.ToolbarWithCapture 
							&&
							menuPopDownOwner.AttachedParentTool.ToolbarsManager.ToolbarWithCapture.Equals( menuPopDownOwner.AttachedParentTool.OwningToolbar ) )
						{
							menuPopDownOwner.AttachedParentTool.ToolbarsManager.ToolbarWithCapture = null;
						}
					}
					else
					{
						if ( null != menuPopDownOwner.ToolbarsManager.ToolbarWithCapture && 
							menuPopDownOwner.ToolbarsManager.ToolbarWithCapture.Equals( menuPopDownOwner.OwningToolbar ) )
						{
							menuPopDownOwner.ToolbarsManager.ToolbarWithCapture = null;
						}

					}
				}
                 				
				menuPopDownOwner.DirtyUIElement();
			}	
						
			// After the removal the last entry is the parent of the closed popup, which gets to
			// start its own pop-down phase.
			if ( toolbarsManager.PopupControls.Count > 0 )
			{
				PopupControlBase parentMenu = 
					this.toolbarsManager.PopupControls[ toolbarsManager.PopupControls.Count - 1] as PopupControlBase;
				
				if ( null != parentMenu )
				parentMenu.MenuAgent.StartPopDownPhase();
			}
	
			// If the form is not active and customizing is off, every remaining popup is closed
			// instead of leaving menus open over an inactive form.
			if ( toolbarsManager.PopupControls.Count > 0 && ! toolbarsManager.IsFormActive && ! toolbarsManager.Customizing ) 
			{
				this.CloseAllPopups();
			}

		}
	}
}
