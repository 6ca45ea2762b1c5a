/*
 * Tracks where a dragged tool would land while toolbars are being customized, removes event
 * subscriptions and docking registration during teardown, and resolves appearance values for the
 * manager, popups, popup items, check marks and side strips. ComputeDragPoint takes a screen point
 * and hit-tests it against the customize dialog, the docked areas, floating toolbar windows and
 * open popups. It finds the tool under the point and the tool the insertion mark belongs to, then
 * passes everything to SetDragPointInfo. SetDragPointInfo stores it in ToolDragPointInfo and
 * invalidates only the parent elements whose insertion mark changed. The Resolve methods merge the
 * most specific appearance first and broader ones after it, then fill any property still requested
 * and unset with a style-based default. Each filled bit is cleared from requestedProps, so later
 * steps and the caller treat that property as resolved.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Resources;
using System.Security;
using System.Security.Permissions;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;

namespace Infragistics.Win.UltraWinToolbars
{
	#region UltraToolbarsManager

	public partial class UltraToolbarsManager
	{
        #region OnToolTipDisplayModeDelayTick

        /// <summary>
        /// Runs when the tooltip delay timer fires and decides whether immediate tooltip mode stays
        /// on. If the cursor is still over a tool that wants a tooltip, the tooltip is shown at
        /// once. In every other case the method falls through and clears
        /// immediateToolTipDisplayMode.
        /// </summary>
        private void OnToolTipDisplayModeDelayTick(object sender, System.EventArgs e)
		{
			// check to see the delay time elapsed and the tooltip has now been disabled
			if (!this.ToolTipDisplayModeDelayTimer.Enabled)
				return;

			// turn off delay timer
			this.ToolTipDisplayModeDelayTimer.Enabled = false;

			// check to see if the cursor is over the tool again and now display its tool tip
			UltraToolbarsDockArea dockArea = this.GetDockAreaAtPoint(Cursor.Position);

			// Cursor.Position is in screen coordinates, so it is converted to the dock area's
			// client coordinates before the element tree is hit-tested.
			if (dockArea != null)
			{
				UIElement tempElement = ((UIElement)dockArea.ControlElement).ElementFromPoint( dockArea.PointToClient( Cursor.Position ) );

				if (tempElement != null)
				{
					// Asking for a ToolBase context walks from the element under the cursor to
					// whatever element carries a tool, so pointing at an image or text part of a
					// tool still finds the tool.
					object tempContext = tempElement.GetContext(typeof(ToolBase));

					if (tempContext != null)
					{
						ToolBase tool = tempContext as ToolBase;

						if (tool.ShouldDisplayToolTip)
						{
							tool.ShowImmediateToolTip();
							// Returning here leaves immediateToolTipDisplayMode unchanged while the tool tip
							// shows.
							return;
						}
					}
				}
			}

			// Reached when there is no dock area, element or tool under the cursor, or when the
			// tool does not want a tooltip.
			this.immediateToolTipDisplayMode = false;
		}
		#endregion OnToolTipDisplayModeDelayTick

		#region UnhookDesignerEvents

		/// <summary>
		/// Removes the component-removing and rename handlers from the designer's
		/// IComponentChangeService. The designerEventsHooked flag is cleared only when the service
		/// is obtained, so a later call can try again if the service was missing.
		/// </summary>
		private void UnhookDesignerEvents()
		{
			if (!this.designerEventsHooked)
				return;

			IComponentChangeService componentChangeService = this.GetService(typeof(IComponentChangeService)) as IComponentChangeService;

			if (componentChangeService != null)
			{
				this.designerEventsHooked = false;
				componentChangeService.ComponentRemoving -= new ComponentEventHandler(this.OnComponentRemoving);
				componentChangeService.ComponentRename -= new ComponentRenameEventHandler(this.OnComponentRenamed);
			}
		}
		#endregion UnhookDesignerEvents

		#region UnhookEditorEvents

		/// <summary>
		/// Removes this manager's edit-mode, key, value and drop-down handlers from an embeddable
		/// editor. The four drop-down events are touched only when the editor reports
		/// SupportsDropDown. Removing a delegate that was never added to a .NET event does nothing,
		/// so calling this on an editor that was never hooked does not fail.
		/// </summary>
		private void UnhookEditorEvents(EmbeddableEditorBase editor)
		{
			editor.AfterEnterEditMode -= new EventHandler(this.OnEditorEnterEditMode);
			editor.AfterExitEditMode -= new EventHandler(this.OnEditorAfterExitEditMode);
			editor.BeforeEnterEditMode -= new CancelEventHandler(this.OnEditorEnteringEditMode);
			editor.KeyDown -= new KeyEventHandler(this.OnEditorEscapeKeyDown);
			editor.KeyUp -= new KeyEventHandler(this.OnEditorEnterKeyDown);
			editor.ValueChanged -= new EventHandler(this.OnEditorValueChanged);

			// unhook the events for dropdown editors
			if (editor.SupportsDropDown)
			{
				editor.BeforeDropDown -= new CancelEventHandler(this.OnEditorBeforeDropDown);
				editor.AfterDropDown -= new EventHandler(this.OnEditorAfterDropDown);
				editor.AfterCloseUp -= new EventHandler(this.OnEditorAfterCloseUp);
				editor.SelectionChanged -= new EventHandler(this.OnEditorSelectionChanged);
			}
		}
		#endregion UnhookEditorEvents

		#region UnhookParentFormEvents
		/// <summary>
		/// Detaches handlers from the cached parent form, then from the container control returned
		/// by GetContainerControl. Setting parentForm to null makes a repeated call skip the first
		/// block. The Form-only events are removed only when that container is itself a Form.
		/// </summary>
		private void UnhookParentFormEvents()
		{
			if (this.parentForm != null)
			{
				this.parentForm.ParentChanged -= new EventHandler(this.OnHostHandleCreated);
				this.parentForm.HandleCreated -= new EventHandler(this.OnHostHandleCreated);
				this.parentForm = null;
			}

			ContainerControl containerControl = this.GetContainerControl();

			if (containerControl != null)
			{
				containerControl.Layout -= new LayoutEventHandler(this.OnHostLayout);
				containerControl.Move -= new EventHandler(this.OnHostDockChanged);
				containerControl.Resize -= new EventHandler(this.OnHostLocationChanged);
				containerControl.Paint -= new PaintEventHandler(this.OnHostPaint);
			}

			Form form = containerControl as Form;

			if (form != null)
			{
				form.Activated -= new EventHandler(this.OnHostVisibleChanged);
				form.Closed -= new EventHandler(this.OnHostActivated);
				form.Deactivate -= new EventHandler(this.OnHostRefreshRequested);
				form.MdiChildActivate -= new EventHandler(this.OnMdiActiveChildChanged);
				form.MenuStart -= new EventHandler(this.OnHostSizeChanged);
			}
		}
		#endregion UnhookParentFormEvents

		#region UnregisterDockingParent
		/// <summary>
		/// Removes the host control's registration with DockingAreaManager. Any exception thrown by
		/// that call is caught and ignored, so teardown continues either way.
		/// </summary>
		private void UnregisterDockingParent()
		{
			if (this.hostControl != null)
			{
				try
				{
					DockingAreaManager.UnregisterDockingAreaParent(this.hostControl);
				}
				catch { }
			}
		}
		#endregion UnregisterDockingParent

		#region DragTracking

		#region ComputeDragPoint

		/// <summary>
		/// Converts a screen point into drop information for the tool being dragged. Every exit
		/// goes through SetDragPointInfo, whose last three flags mean insert at the far end, over
		/// the dragged tool, and over a no-drop zone. Exits that find no usable target pass null
		/// for both targets.
		/// </summary>
		private void ComputeDragPoint( Point dragPoint )
		{
			// The native window that is topmost at the point. Later code compares it with control
			// handles so that a window covered by another one is not chosen just because its
			// rectangle contains the point.
			IntPtr hwnd = this.HitTestHandle( dragPoint );
			bool isOverNoDropZone = false;

		    // During customization, a point over the customize dialog counts as a no-drop zone.
		    // Both the dialog's rectangle and the topmost handle must match.
		    if ( this.Customizing && this.customizeDialog != null )
			{
				Rectangle rectCustomizeDialog = new Rectangle(this.customizeDialog.Location, this.customizeDialog.Size);

				if ( rectCustomizeDialog.Contains( dragPoint ) && this.CustomizeDialog.Handle == hwnd )
				{
					SetDragPointInfo( dragPoint,
						null,
						null,
						false,
						false,
						true);
					return;
				}
			}

			ControlUIElementBase controlUIElement = null;
			Point controlClientPoint = Point.Empty;

			// The four dockAreas slots are checked in order, empty slots are skipped, and the
			// first dock area whose screen rectangle contains the point is used.
			for (int i = 0; i < 4; i++)
			{
				if (this.dockAreas[i] != null)
				{
					// Cache rect since it is used multiple times
					Rectangle r = this.dockAreas[i].RectangleToScreen( this.dockAreas[i].ControlElement.Rect );

					if (r.Contains(dragPoint))
					{
						// if one of our own popups is showing over the dock area, 
						// do not try to insert the tool into the dock area
						bool DragingOverOwnPopup = false;

						// If the topmost window is one of this manager's own popups, the loop
						// stops without choosing the dock area. The popup search below can then
						// choose the popup instead.
						foreach (object obj in this.PopupControls)
						{
							PopupControlBase popupControl = obj as PopupControlBase;
							if (popupControl != null)
							{
								{
									if (popupControl.Handle == hwnd)
									{
										DragingOverOwnPopup = true;
										break;
									}
								}
							}
						}

						if (DragingOverOwnPopup == true)
							break;

						// A tool that cannot appear on toolbars still targets the dock area, so an
						// insertion point is computed, but the result is flagged as a no-drop
						// zone.
						if (!this.draggedTool.IsVisibleOnToolbars)
							isOverNoDropZone = true;

						controlUIElement = this.dockAreas[i].ControlElement;
						controlClientPoint = this.dockAreas[i].PointToClient( dragPoint );

						break;
					}
				}
			}

			// Floating toolbar windows are checked only when no dock area matched. A window is
			// chosen only if its dock area's handle is the topmost window and its rectangle
			// contains the point.
			if ( controlUIElement == null &&
				 this.floatingWindows != null )
			{
				foreach (FloatingToolbarWindowBase window in this.floatingWindows)
                {
                    if ( window.DockArea.Handle == hwnd )
                    {
                        Rectangle r = window.DockArea.RectangleToScreen(window.DockArea.ControlElement.Rect);

						if ( r.Contains( dragPoint ) )
						{
							controlUIElement = window.DockArea.ControlElement;
							controlClientPoint = window.DockArea.PointToClient( dragPoint );

							break;
						}
                    }
                }
			}

			// Popups are searched only for tools that can appear on menus. A match here replaces
			// any dock area or floating window chosen above.
			if (this.draggedTool.IsVisibleOnMenus)
			{
				PopupControlBase popupControl;
				IntPtr popupHWND;
				foreach (object obj in this.PopupControls)
				{
					popupControl = obj as PopupControlBase;
					popupHWND = IntPtr.Zero;
					if (popupControl != null)
					{
						// A popup whose first child is an UltraToolbarsDockArea is hit-tested
						// through that dock area, because that child's handle is the one compared
						// with the topmost window.
						if (popupControl.Controls.Count > 0 &&
							popupControl.Controls[0].GetType() == typeof(UltraToolbarsDockArea))
						{
							popupHWND = ((UltraToolbarsDockArea)popupControl.Controls[0]).Handle;
						}
						else
						{
							popupHWND = popupControl.Handle;
						}
					}

					if (popupHWND == hwnd)
					{							
						if (popupControl.Controls.Count > 0 &&
							popupControl.Controls[0].GetType() == typeof(UltraToolbarsDockArea))
						{
							controlUIElement = ((UltraToolbarsDockArea)popupControl.Controls[0]).ControlElement;
							controlClientPoint = ((UltraToolbarsDockArea)popupControl.Controls[0]).PointToClient( dragPoint );
							break;
						}
						else
						{

							controlUIElement = popupControl.ControlElement;
							controlClientPoint = popupControl.PointToClient( dragPoint );
							break;
						}
					}
				}
			}

			// No dock area, floating window or popup is under the point, so there is no target and
			// the point is a no-drop zone.
			if ( controlUIElement == null )
			{
				this.SetDragPointInfo( dragPoint, 
					null, 
					null, 
					false, 
					false,
					true);
				return;
			}

			// ElementFromPoint needs coordinates relative to the chosen control, which is why
			// controlClientPoint was stored together with controlUIElement.
			UIElement element = controlUIElement.ElementFromPoint( controlClientPoint );

			if (element == null)
			{
				this.SetDragPointInfo( dragPoint, 
					null, 
					null, 
					false, 
					false,
					true);
				return;
			}

			// get the context from the element to avoid searching the 
			// parent chain twice
			ToolBase tool = null;
			IProvideToolCustomizeInfo providerTemp = null;

			// The element's context is either a tool or a menu item that wraps a tool. A menu item
			// is reduced to its Tool, so both cases give the same ToolBase.
			Type contextType = element.GetContext().GetType();
			
			if ( contextType.IsSubclassOf( typeof(ToolBase) ) )
            {
				tool = element.GetContext() as ToolBase;
            }
			if ( contextType.IsSubclassOf( typeof( MenuItemBase ) ) )
            {
				MenuItemBase menuItem = (MenuItemBase)element.GetContext( );
                tool = menuItem.Tool;
            }

			// An element with no tool context can still be a target if it implements
			// IProvideToolCustomizeInfo. If it does not, the point is reported as over the dragged
			// tool and not as a no-drop zone.
			if (tool == null)
			{
				providerTemp = element as IProvideToolCustomizeInfo;

				if ( providerTemp == null )
				{
					this.SetDragPointInfo( dragPoint, 
						null, 
						null, 
						false, 
						true,
						false);
					return;
				}
			}
			else
			{
				// Pointing at the dragged tool itself gives no target and sets both the
				// over-dragged-tool and no-drop flags.
				if (tool == this.draggedTool)
				{
					this.SetDragPointInfo( dragPoint, 
						null, 
						null, 
						false, 
						true,
						true);
					return;
				}
			}

			DragTarget vToolUnderDragPoint = null;

			if ( tool != null )
				vToolUnderDragPoint = new DragTarget( tool );
			else
				vToolUnderDragPoint = new DragTarget( providerTemp );

			// Toolbars that are vertical reject tools not allowed on vertical toolbars.
			if ( vToolUnderDragPoint.OwnerIsToolbar && 
				 vToolUnderDragPoint.OwningToolbar.IsVertical == true &&
				 this.draggedTool.IsVisibleOnVerticalToolbars == false )
			{
				this.SetDragPointInfo( dragPoint, 
					null, 
					null, 
					false, 
					false,
					true);
				return;
			}

			// a tool can not be dragged if the toolbar containing the tool
			// does not allow customization.
			if(vToolUnderDragPoint.OwnerIsToolbar == true &&
				vToolUnderDragPoint.OwningToolbar.SettingsResolved.AllowCustomizeResolved == false)
			{
				this.SetDragPointInfo( dragPoint, 
					null, 
					null, 
					false,
					false,
					true);
				return;
			}

			// Climbs to the element whose parent is the toolbar or popup item area, which is the
			// top-level item element. Its rectangle and its index among siblings are used below.
			// The result is null when no such ancestor exists.
			while (element != null && 
				!(element.Parent is ToolbarUIElement) 
				&& !(element.Parent is PopupMenuItemAreaUIElement))
				element = element.Parent;

			if (element == null)
			{
				this.SetDragPointInfo( dragPoint, 
					null, 
					null, 
					false,
					false,
					true);
				return;
			}

			DragTarget vTC = vToolUnderDragPoint;

			// Cache rect since it is used multiple times
			Rectangle elementRect = element.Rect;
			bool bInsertAtFarEnd = false;
			bool drawAtFarEnd = false;

			// Only a tool target can move the mark to its far half. The point is compared with the
			// element's midpoint on the axis across the insertion bar. Example: Left 100 and Width
			// 40 give a midpoint of 120. X 125 selects the far end, while X 120 does not, because
			// the test is strictly greater.
			if (vToolUnderDragPoint.IsTool == true)
			{
				if ( vToolUnderDragPoint.DrawInsertionPointVertically )
					drawAtFarEnd = controlClientPoint.X > elementRect.Left + elementRect.Width / 2;
				else
					drawAtFarEnd = controlClientPoint.Y > elementRect.Top + elementRect.Height / 2;
			}

			// For the far half, the mark is moved onto the next sibling's tool so it is drawn in
			// front of that tool. When there is no next sibling, or the next one is the
			// quick-customize element or has no tool context, the target stays on the current tool
			// and bInsertAtFarEnd is set.
			if ( drawAtFarEnd )
			{
				int index = element.Parent.ChildElements.IndexOf( element );

				UIElementsCollection ec = element.Parent.ChildElements;

				UIElement temp = null;
				ToolBase toolTemp = null;

				if (index + 1 < ec.Count)
				{
					temp = ec[index + 1];
					if (temp.GetType() != typeof(QuickCustomizeToolUIElement))
					{
						Type tempContextType = temp.GetContext( ).GetType( );

		                if ( tempContextType.IsSubclassOf( typeof(ToolBase) ) )
		                {
							toolTemp = temp.GetContext() as ToolBase;
		                }
						else if ( tempContextType.IsSubclassOf( typeof( MenuItemBase ) ) )
		                {
							MenuItemBase menuItem = temp.GetContext() as MenuItemBase;
							toolTemp = menuItem.Tool;
		                }
					}
				}

				if (toolTemp != null)
                    vTC = new DragTarget( toolTemp );
				else 
                    bInsertAtFarEnd = true;
            }

			// Normal result: a real target, not over the dragged tool, with the no-drop flag that
			// came from the dock-area visibility check.
			this.SetDragPointInfo(
                dragPoint,
                vToolUnderDragPoint,
                vTC,
				bInsertAtFarEnd,
				false,isOverNoDropZone);
		}
		#endregion ComputeDragPoint

		#region SetDragPointInfo

		/// <summary>
		/// Stores the drag state in ToolDragPointInfo and repaints only what changed. When the
		/// insertion target changes, the parents of both the old and the new insertion element are
		/// invalidated, so the old bar is erased and the new one drawn. When the target is the same
		/// but the side flips, only the current parent is invalidated. Targets are compared by
		/// reference.
		/// </summary>
		private void SetDragPointInfo(
			Point dragPoint,
			DragTarget vToolUnderDragPoint,
			DragTarget vToolContainingInsertionPoint,
            bool  drawInsertionPointAtFarEnd,
			bool isOverToolBeingDragged,
			bool isOverNoDropZone )
		{
			// Read the previous target and side before they are overwritten, because the
			// invalidation below compares against them.
			DragTarget oldVToolContainingInsertionPoint = this.ToolDragPointInfo.VToolContainingInsertionPoint;
			bool oldDrawInsertionPointAtFarEnd     = this.ToolDragPointInfo.DrawInsertionPointAtFarEnd;

			this.ToolDragPointInfo.DragPoint					= dragPoint;
			this.ToolDragPointInfo.VToolUnderDragPoint			= vToolUnderDragPoint;
			this.ToolDragPointInfo.VToolContainingInsertionPoint= vToolContainingInsertionPoint;
			this.ToolDragPointInfo.DrawInsertionPointAtFarEnd	= drawInsertionPointAtFarEnd;
			this.ToolDragPointInfo.IsOverToolBeingDragged		= isOverToolBeingDragged;
			this.ToolDragPointInfo.IsOverNoDropZone				= isOverNoDropZone;

			if ( this.ToolDragPointInfo.VToolContainingInsertionPoint != oldVToolContainingInsertionPoint )
			{
                // Make sure we don't leave around any of the drag insertion bars if dropping
                // in a non-toolbar area
                if (oldVToolContainingInsertionPoint != null &&
                    oldVToolContainingInsertionPoint.UIElement != null)
					oldVToolContainingInsertionPoint.UIElement.Parent.Invalidate();

                if (this.ToolDragPointInfo.VToolContainingInsertionPoint != null
					&& this.ToolDragPointInfo.VToolContainingInsertionPoint.UIElement != null)
					this.ToolDragPointInfo.VToolContainingInsertionPoint.UIElement.Parent.Invalidate();
			}
			else
			{
				if ( this.ToolDragPointInfo.DrawInsertionPointAtFarEnd != oldDrawInsertionPointAtFarEnd &&
						this.ToolDragPointInfo.VToolContainingInsertionPoint != null
					&& this.ToolDragPointInfo.VToolContainingInsertionPoint.UIElement != null)
					this.ToolDragPointInfo.VToolContainingInsertionPoint.UIElement.Parent.Invalidate();
			}
		}
		#endregion SetDragPointInfo

		#region ValidateSingleManagerPerContainer

		/// <summary>
		/// Throws NotSupportedException when another manager already uses this container, checking
		/// the components in the container first and then, if none matched, those of the designer host.
		/// </summary>
		private void ValidateSingleManagerPerContainer( Control dockWithinContainer  )
		{
			// Other managers in this.components are checked first. The designer host's container
			// is checked only when no conflict was found there. The manager itself is excluded,
			// and containers are compared by reference.
			bool dockWithinContainerIsInUse = false;

			if (this.components != null)
			{
				foreach (IComponent component in this.components.Components)
				{
					UltraToolbarsManager toolbarsManager = component as UltraToolbarsManager;

					if (toolbarsManager != null &&
						toolbarsManager != this && 
						toolbarsManager.DockWithinContainer == dockWithinContainer)
					{
						dockWithinContainerIsInUse = true;
						break;
					}
				}
			}

			// At design time the designer host's container can hold managers that are not in
			// this.components, so it is searched as a second source.
			if (!dockWithinContainerIsInUse )
			{
				IDesignerHost designerHost = this.DesignerHost;

				if ( designerHost != null )
				{
					for (int i = 0; i < designerHost.Container.Components.Count; i++)
					{
						UltraToolbarsManager toolbarsManager = designerHost.Container.Components[i] as UltraToolbarsManager;
					
						if (toolbarsManager != null &&
							toolbarsManager != this && 
							toolbarsManager.DockWithinContainer == dockWithinContainer)
						{
							dockWithinContainerIsInUse = true;
							break;
						}
					}
				}
			}

			// The exception message comes from the resource table under the given key.
			if ( dockWithinContainerIsInUse )
			{
				throw new NotSupportedException(ResourceStrings.GetString("LE_V2_Exception_110"));
			}
		}

		#endregion ValidateSingleManagerPerContainer

		#region HitTestHandle
		
		/// <summary>
		/// Returns the handle of the topmost native window at a screen point. Unmanaged-code
		/// permission is asserted for the native call and reverted after it. Any exception makes
		/// the method return IntPtr.Zero.
		/// </summary>
		private IntPtr HitTestHandle(Point pt)
		{
			try
			{
				SecurityPermission permission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
				permission.Assert();
				IntPtr tHWND = NativeWindowMethods.WindowFromPoint(pt);
                
				System.Security.CodeAccessPermission.RevertAssert();

				return tHWND;
			}
			catch
			{
				return IntPtr.Zero;
			}
		}
		#endregion HitTestHandle

        #endregion DragTracking

		#region GetColors for menu items
		
		#region ResolveAppearance
		/// <summary>
		/// Manager-level appearance: the manager's own Appearance is merged first. Any BackColor or
		/// ForeColor that is still requested and unset is then taken from the DockWithinContainer
		/// control.
		/// </summary>
		public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if ( this.HasAppearance == true )
				AppearanceData.MergeAppearance(ref appearance, this.Appearance.Data, ref requestedProps);

			if ((requestedProps & AppearancePropFlags.BackColor) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				appearance.BackColor = this.DockWithinContainer.BackColor;
				// Clearing the bit tells the caller that BackColor has been resolved.
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}

			if ((requestedProps & AppearancePropFlags.ForeColor) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
			{
				appearance.ForeColor = this.DockWithinContainer.ForeColor;
				requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
			}

		}
		#endregion ResolveAppearance

		#region ResolveMenuItemCheckMarkAppearance
		
		/// <summary>
		/// Appearance of a menu item's check mark area. When active and the style is not
		/// Office2000, hot-track appearances are merged from the popup menu's settings and then
		/// from the manager's MenuSettings. The popup menu's pressed appearance follows, and then
		/// style defaults. A null popupMenuTool skips every per-menu step.
		/// </summary>
		public void ResolveMenuItemCheckMarkAppearance(PopupMenuTool popupMenuTool, 
														ref AppearanceData appearance, 
														ref AppearancePropFlags requestedProps,
														bool drawAsActive)
		{
			MenuSettings menuSettings = null;

			if ( popupMenuTool != null )
			{
				menuSettings = popupMenuTool.Settings;
			}


			if (drawAsActive)
			{
				if (this.Style != ToolbarStyle.Office2000)
				{
					if (menuSettings != null )
					{
						if (menuSettings.HasHotTrackAppearance == true)
							AppearanceData.MergeAppearance(ref appearance, menuSettings.HotTrackAppearance.Data, ref requestedProps);
					}

					if (this.MenuSettings.HasHotTrackAppearance == true)
						AppearanceData.MergeAppearance(ref appearance, this.MenuSettings.HotTrackAppearance.Data, ref requestedProps);

				}					
			}

			if ( menuSettings != null )
			{
				if (menuSettings.HasPressedAppearance == true)
					AppearanceData.MergeAppearance(ref appearance, menuSettings.PressedAppearance.Data, ref requestedProps);
			}

			// The style defaults below test only the requestedProps bit and not
			// HasPropertyBeenSet, so they fill any property still requested after the merges
			// above.
			if (this.Style == ToolbarStyle.OfficeXP )
			{
				if ((requestedProps & AppearancePropFlags.BackColor) != 0 )
				{
					// To get the proper background when an item in a menu item 
					// is selected, we have to paint the background with the pressed
					// color if highlighted or Item Checked = True.  Also if drop down
					// is closed then item is shown pressed not highlighted. Also
					// paint background with button face color if in image/check area.
					// The area drawing is done for office xp menus.

					appearance.BackColor = (drawAsActive == true) ? XPItemColor.HighlightMouseOver :
                                                                    XPItemColor.HighlightStateToolPressed;

					requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
				}

				if ((requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
				{
					// Because we use the background color, let us
					// use a flat gradient here.
					appearance.BackGradientStyle = GradientStyle.None; 

					requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
				}

				if ( (requestedProps & AppearancePropFlags.BorderColor ) != 0 )
				{
					appearance.BorderColor = XPItemColor.HighlightBorder;

					requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
				}
			}
			else //Office2000, WinNET
			{
				// For non-OfficeXP styles, the back and 3D base colors fall back to
				// SystemColors.Control with no gradient. When inactive, a white second back color
				// and a 50 percent hatch are also filled in if requested.
				if ((requestedProps & AppearancePropFlags.BackColor) != 0 )
				{
					appearance.BackColor = SystemColors.Control;

					requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
				}

				if ((requestedProps & AppearancePropFlags.BorderColor3DBase) != 0 )
				{
					appearance.BorderColor3DBase = SystemColors.Control;

					requestedProps = requestedProps & ~AppearancePropFlags.BorderColor3DBase;
				}

				if ((requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
				{
					appearance.BackGradientStyle = GradientStyle.None; 

					requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
				}

				if ((drawAsActive == false))
				{
					if ( (requestedProps & AppearancePropFlags.BackColor2 ) != 0 )
					{
						appearance.BackColor2 = Color.White;

						requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
					}

					if ( (requestedProps & AppearancePropFlags.BackHatchStyle ) != 0 )
					{
						appearance.BackHatchStyle = BackHatchStyle.Percent50;

						requestedProps = requestedProps & ~AppearancePropFlags.BackHatchStyle;
					}
				}
			}		
		}
		#endregion ResolveMenuItemCheckMarkAppearance
		
		#region ResolvePopupAppearance
		/// <summary>
		/// Popup background appearance, merged from most specific to least. For a control-container
		/// tool, its PopupAppearance is used; for a popup menu, its Settings.Appearance. The
		/// manager's MenuSettings.Appearance comes next, then defaults for colors and alignment.
		/// The container check casts UnderlyingTool, while the menu check casts popupTool itself.
		/// </summary>
		public void ResolvePopupAppearance(ToolBase popupTool, 
											ref AppearanceData appearance, 
											ref AppearancePropFlags requestedProps)
		{


			if ( popupTool != null )
			{
				PopupControlContainerToolBase controlContainer = popupTool.UnderlyingTool as PopupControlContainerToolBase;
				if (controlContainer != null)
				{
					if (controlContainer.HasPopupAppearance == true)
						AppearanceData.MergeAppearance(ref appearance, controlContainer.PopupAppearance.Data, ref requestedProps);
				}
				else
				{
					PopupMenuTool popupMenu = popupTool as PopupMenuTool;

					if ( popupMenu != null && popupMenu.Settings.HasAppearance )
						AppearanceData.MergeAppearance(ref appearance, popupMenu.Settings.Appearance.Data, ref requestedProps);
				}
			}

			if (this.MenuSettings.HasAppearance == true)
				AppearanceData.MergeAppearance(ref appearance, this.MenuSettings.Appearance.Data, ref requestedProps);

			if ((requestedProps & AppearancePropFlags.BackColor) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				// OfficeXP uses its own dropped-menu color, and other styles use
				// SystemColors.Control.
				if (this.Style == ToolbarStyle.OfficeXP )
                {
                    appearance.BackColor = XPItemColor.MenuDroppedBackColor;
				}
				else
					appearance.BackColor = SystemColors.Control;

				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}

			if ((requestedProps & AppearancePropFlags.ForeColor) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
			{
				appearance.ForeColor = SystemColors.MenuText;

				requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
			}

			if ((requestedProps & AppearancePropFlags.BorderColor) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
			{
				if (this.Style == ToolbarStyle.OfficeXP )
				{
					appearance.BorderColor = XPItemColor.MenuDroppedBorder;
				}
				else
					appearance.BorderColor = this.DockWithinContainer.ForeColor;

				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
			}
			
			if ((requestedProps & AppearancePropFlags.ImageHAlign) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign))
			{
				appearance.ImageHAlign = HAlign.Center;

				requestedProps = requestedProps & ~AppearancePropFlags.ImageHAlign;
			}

			if ((requestedProps & AppearancePropFlags.ImageVAlign) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign))
			{
				appearance.ImageVAlign = VAlign.Middle;

				requestedProps = requestedProps & ~AppearancePropFlags.ImageVAlign;
			}

			if ((requestedProps & AppearancePropFlags.TextHAlign) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign))
			{
				appearance.TextHAlign = HAlign.Left;

				requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
			}

			if ((requestedProps & AppearancePropFlags.TextVAlign) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign))
			{
				appearance.TextVAlign = VAlign.Middle;

				requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
			}
		}
		#endregion ResolvePopupAppearance

		#region ResolvePopupItemAppearance

		/// <summary>
		/// Appearance of one item in a popup. When active, hot-track appearances from the menu and
		/// then the manager are merged, and style highlight defaults fill the remaining requested
		/// bits. Tool appearances from the menu and then the manager follow. Anything still
		/// requested is passed to ResolvePopupAppearance. popupMenu stays null when popupTool is
		/// not a PopupMenuTool, which skips the per-menu merges.
		/// </summary>
		public void ResolvePopupItemAppearance(PopupToolBase popupTool, 
			ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive)
		{
			
			PopupMenuTool popupMenu = null;

			if ( popupTool != null )
			{
				popupMenu = popupTool as PopupMenuTool;
			}

			if ( drawAsActive == true )
			{
				if ( popupMenu != null && popupMenu.Settings.HasHotTrackAppearance == true )
					AppearanceData.MergeAppearance(ref appearance, popupMenu.Settings.HotTrackAppearance.Data, ref requestedProps);

				if (this.MenuSettings.HasHotTrackAppearance == true)
					AppearanceData.MergeAppearance(ref appearance, this.MenuSettings.HotTrackAppearance.Data, ref requestedProps);

				// These highlight defaults apply only when drawAsActive is true. They depend only
				// on the requested bits, so they are applied before any ToolAppearance merge can
				// set the same properties.
				if (this.Style == ToolbarStyle.OfficeXP )
				{
					if ((requestedProps & AppearancePropFlags.BackColor) != 0 )
					{
						appearance.BackColor = XPItemColor.HighlightMouseOver;

						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}

					if ((requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
					{
						// Because we use the background color, let us
						// use a flat gradient here.
						appearance.BackGradientStyle = GradientStyle.None; 

						requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
					}

					if ( (requestedProps & AppearancePropFlags.BorderColor ) != 0 )
					{
						appearance.BorderColor = XPItemColor.HighlightBorder;

						requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
					}
				}
				else //Office2000,WinNet
				{
					if ((requestedProps & AppearancePropFlags.BackColor) != 0 )
					{
						appearance.BackColor = SystemColors.Highlight;

						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}

					if ((requestedProps & AppearancePropFlags.ForeColor) != 0 )
					{
						appearance.ForeColor = SystemColors.HighlightText;

						requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
					}
				
					if ((requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
					{
						appearance.BackGradientStyle = GradientStyle.None;

						requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
					}
				}	
			}

			if ( popupMenu != null && popupMenu.Settings.HasToolAppearance == true )
				AppearanceData.MergeAppearance(ref appearance, popupMenu.Settings.ToolAppearance.Data, ref requestedProps);

			if (this.MenuSettings.HasToolAppearance == true)
				AppearanceData.MergeAppearance(ref appearance, this.MenuSettings.ToolAppearance.Data, ref requestedProps);

			// Every requested property has been resolved, so the popup-level fallbacks are not
			// needed.
			if (requestedProps == 0)
				return;

			// The item falls back to its popup's appearance for whatever the item-level layers
			// left unresolved.
			ResolvePopupAppearance( popupTool, ref appearance, ref requestedProps );
			
			if (requestedProps == 0)
				return;

			if ((requestedProps & AppearancePropFlags.BackColor) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				if (this.Style == ToolbarStyle.OfficeXP )
				{
					appearance.BackColor = XPItemColor.MenuDroppedBackColor;
				}
				else
					appearance.BackColor = SystemColors.Control;

				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}

			if ((requestedProps & AppearancePropFlags.ForeColor) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
			{
				appearance.ForeColor = SystemColors.MenuText;

				requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
			}

			if ((requestedProps & AppearancePropFlags.BorderColor) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
			{
				if (this.Style == ToolbarStyle.OfficeXP )
				{
					appearance.BorderColor = XPItemColor.MenuDroppedBorder;
				}
				else
					appearance.BorderColor = this.DockWithinContainer.ForeColor;

				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
			}
			
			if ((requestedProps & AppearancePropFlags.ImageHAlign) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign))
			{
				appearance.ImageHAlign = HAlign.Center;

				requestedProps = requestedProps & ~AppearancePropFlags.ImageHAlign;
			}

			if ((requestedProps & AppearancePropFlags.ImageVAlign) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign))
			{
				appearance.ImageVAlign = VAlign.Middle;

				requestedProps = requestedProps & ~AppearancePropFlags.ImageVAlign;
			}

			if ((requestedProps & AppearancePropFlags.TextHAlign) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign))
			{
				appearance.TextHAlign = HAlign.Left;

				requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
			}

			if ((requestedProps & AppearancePropFlags.TextVAlign) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign))
			{
				appearance.TextVAlign = VAlign.Middle;

				requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
			}
		}
		#endregion ResolvePopupItemAppearance
		
		#region ResolveSideStripAppearance
		
		/// <summary>
		/// Side-strip appearance: SideStripAppearance from the popup menu and then from the
		/// manager, followed by highlight colors as defaults. Image and text default to horizontal
		/// center with bottom vertical alignment.
		/// </summary>
		public void ResolveSideStripAppearance
					(PopupMenuTool popupMenu, 
					ref AppearanceData appearance, 
					ref AppearancePropFlags requestedProps)
		{
			if ( popupMenu != null && popupMenu.Settings.HasSideStripAppearance == true )
				AppearanceData.MergeAppearance(ref appearance, popupMenu.Settings.SideStripAppearance.Data, ref requestedProps);

			if (this.MenuSettings.HasSideStripAppearance == true)
				AppearanceData.MergeAppearance(ref appearance, this.MenuSettings.SideStripAppearance.Data, ref requestedProps);

			if ((requestedProps & AppearancePropFlags.BackColor) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				appearance.BackColor = SystemColors.Highlight;

				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}

			if ((requestedProps & AppearancePropFlags.ForeColor) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
			{
				appearance.ForeColor = SystemColors.HighlightText;

				requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
			}

			if ((requestedProps & AppearancePropFlags.ImageHAlign) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign))
			{
				appearance.ImageHAlign = HAlign.Center;

				requestedProps = requestedProps & ~AppearancePropFlags.ImageHAlign;
			}

			if ((requestedProps & AppearancePropFlags.ImageVAlign) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign))
			{
				appearance.ImageVAlign = VAlign.Bottom;

				requestedProps = requestedProps & ~AppearancePropFlags.ImageVAlign;
			}

			if ((requestedProps & AppearancePropFlags.TextHAlign) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign))
			{
				appearance.TextHAlign = HAlign.Center;

				requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
			}

			if ((requestedProps & AppearancePropFlags.TextVAlign) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign))
			{
				appearance.TextVAlign = VAlign.Bottom;

				requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
			}

			// Properties still unresolved are passed to the popup menu's own ResolveAppearance,
			// but only when that menu is owned by a menu or a toolbar. With a null popupMenu they
			// stay requested for the caller.
			if ( requestedProps != 0 && popupMenu != null )
			{
				if ( popupMenu.OwnerIsMenu || popupMenu.OwnerIsToolbar )
					popupMenu.ResolveAppearance( ref appearance, ref requestedProps, false, false );
			}
		}
		#endregion ResolveSideStripAppearance

		#endregion GetColors for menu items
	}

	#endregion UltraToolbarsManager
}
