/*
 * Routes events from the tools' embedded editors, the host form, the designer, a mouse hook and
 * the keyboard into the toolbars manager's state. Editor handlers find the owning ToolBase through
 * the edited element's context and pass clicks, selection and value changes to it. Host handlers
 * leave edit modes, show, hide or close floating toolbar windows and track MDI parent and child
 * managers. Fields such as activeMdiChildManager, newMdiChildInitializing, mdiParentForm,
 * hostLoaded and toolbarWithCapture carry state between handlers, and AttachMdiClient sets up
 * state that the finally block of OnMdiActiveChildChanged later clears.
 */
using System;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Permissions;
using Infragistics.Shared;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.Serialization;
using Microsoft.Win32;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.Design.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Component used to create <see cref="ToolBase">tools</see> and arrange them into <see cref="UltraToolbar">Toolbars</see> that can be docked or float.
	/// </summary>
	public partial class UltraToolbarsManager
	{
		#region EmbeddableEditorBase events handlers

		/// <summary>
		/// Before entering edit mode, the handler tries to make the edited tool the active tool,
		/// and any exception thrown by the ActiveTool setter is swallowed. If hoveredTool is set,
		/// ExitFormOnlyEditMode runs first.
		/// </summary>
		private void OnEditorEnteringEditMode( object sender, CancelEventArgs e )
		{
			EmbeddableEditorBase editor = sender as EmbeddableEditorBase;

			if ( null == editor )
				return;

			// We get the ToolBase since that is our context.
			//
			ToolBase tool = ((UIElement)editor.ElementBeingEdited).GetContext( typeof(ToolBase)) as ToolBase;

			// We only care about the event when the element that
			// is being edited belongs to one of our tools.
			//
			if ( null == tool )
				return;

			if ( null != this.hoveredTool )
				this.ExitFormOnlyEditMode( );
			
			if ( tool != this.ActiveTool )
			{
				try
				{
					this.ActiveTool = tool;
				}
				catch{}
			}
			
			// The comparison runs after the try block because the setter may throw or leave
			// another tool active. In either case Cancel is true and the editor stays out of edit
			// mode.
			e.Cancel = (tool != this.ActiveTool);
			return;
		}

		/// <summary>
		/// Escape ends editing only when the editor is in edit mode, its dropdown is closed and the
		/// editor does not take Escape as an input key. Only then does ExitEditMode(true, false)
		/// run and the key get marked handled. Every other key passes through untouched.
		/// </summary>
		private void OnEditorEscapeKeyDown( object sender, KeyEventArgs e )
		{
			// we handle the Escape key.
			if ( e.KeyCode == Keys.Escape )
			{
				EmbeddableEditorBase editor = sender as EmbeddableEditorBase;

				if ( null == editor )
					return;

				if ( !editor.IsInEditMode )
					return;

				// While the dropdown is open, the key is left for the editor, so the dropdown can
				// close without the edit ending.
				if ( editor.IsDroppedDown )
					return;

				if ( editor.IsInputKey( e.KeyData ) )
					return;

				editor.ExitEditMode( true, false );
				e.Handled = true;
			}

			return;
		}

		/// <summary>
		/// Enter acts as a click on the tool: the click count goes up, OnToolClick runs and the key
		/// is handled. If the tool sits in a menu, every popup is then dismissed.
		/// </summary>
		private void OnEditorEnterKeyDown( object sender, KeyEventArgs e )
		{
			// we handle the Enter key.
			if ( e.KeyCode == Keys.Enter )
			{
				EmbeddableEditorBase editor = sender as EmbeddableEditorBase;

				if ( null == editor )
					return;

				// We get the ToolBase since that is our context.
				//
				ToolBase tool = ((UIElement)editor.ElementBeingEdited).GetContext( typeof(ToolBase)) as ToolBase;

				// We only care about the event when the element that
				// is being edited belongs to one of our tools.
				//
				if ( null == tool )
					return;

				tool.IncrementClickCount( );
				tool.OnToolClick( );

				e.Handled = true;

				// if the tool's owner is a menu, dismiss the popup.
				//
				if ( tool.OwnerIsMenu )
					PopupManager.DismissAllPopups();
			}

			return;
		}

		/// <summary>
		/// This is the only editor handler here that checks ElementBeingEdited for null before the
		/// cast. A selection change with no element being edited is ignored.
		/// </summary>
		private void OnEditorSelectionChanged(object sender,EventArgs e)
		{
			EmbeddableEditorBase editor = sender as EmbeddableEditorBase;

			if ( null == editor )
				return;

			if ( null == editor.ElementBeingEdited )
				return;

			// We get the ToolBase since that is our context.
			//
			ToolBase tool = ((UIElement)editor.ElementBeingEdited).GetContext( typeof(ToolBase)) as ToolBase;

			// We only care about the event when the element that
			// is being edited belongs to one of our tools.
			//
			if ( null == tool )
				return;

			tool.OnSelectionChanged();

			return;
		}

		private void OnEditorValueChanged(object sender,EventArgs e)
		{
			EmbeddableEditorBase editor = sender as EmbeddableEditorBase;

			if ( null == editor )
				return;

			// We get the ToolBase since that is our context.
			//
			ToolBase tool = ((UIElement)editor.ElementBeingEdited).GetContext( typeof(ToolBase)) as ToolBase;

			// We only care about the event when the element that
			// is being edited belongs to one of our tools.
			//
			if ( null == tool )
				return;

			tool.OnValueChanged();

			return;
		}

		#endregion EmbeddableEditorBase events handlers

		#region Form

		/// <summary>
		/// The handler removes the window from FloatingWindows and unhooks itself from that form,
		/// so it runs at most once per form. OnFloatingWindowDisposed does the same for Disposed,
		/// so either event can take the window out of the list.
		/// </summary>
		private void OnFloatingWindowClosed( object sender, EventArgs e )
		{
			Form form = sender as Form;
			this.FloatingWindows.Remove( form );

			if ( null != form )
			{
				form.Closed -= new EventHandler( this.OnFloatingWindowClosed );
			}
		}

		private void OnFloatingWindowDisposed( object sender, EventArgs e )
		{
			Form form = sender as Form;
			this.FloatingWindows.Remove( form );

			if ( null != form )
			{
				form.Disposed -= new EventHandler( this.OnFloatingWindowDisposed );
			}
		}

		/// <summary>
		/// After edit modes are left, floating toolbar windows are shown or hidden to match the
		/// manager's Visible value.
		/// </summary>
		private void OnHostVisibleChanged(object sender, EventArgs e)
		{
			this.ExitActiveEditModes( );
			this.SetFloatingToolbarsVisible( this.Visible );
		}

		/// <summary>
		/// For any host other than the tracked mdiParentForm, activation first resets the parent
		/// manager's active child tracking. It then leaves edit modes and closes every floating
		/// window.
		/// </summary>
		private void OnHostActivated(object sender, EventArgs e)
		{
			// mdiParentForm is the form tracked by SetMdiParentForm. Its own activation just clears
			// that tracking and keeps floating windows open.
			if ( sender == this.mdiParentForm )
			{
				this.SetMdiParentForm( null );
				return;
			}

			if ( null != this.MdiParentManager )
				this.MdiParentManager.ResetActiveMdiChildManager( );

			this.ExitActiveEditModes( );
			this.CloseAllFloatingWindows( );
		}

		private void OnHostRefreshRequested(object sender, EventArgs e)
		{
			this.OnFormDeactivated( );
		}

		/// <summary>
		/// The handler is attached to this manager's host and also to mdiParentForm. A layout of
		/// mdiParentForm refreshes the MDI child window buttons. For a child manager, the parent
		/// refreshes its buttons only when no new child is initializing and this manager is the
		/// parent's active child. If this manager is the child being initialized, the parent resets
		/// its active child manager instead.
		/// </summary>
		private void OnHostLayout(object sender, LayoutEventArgs e)
		{
			#region MDI parent and child forms

			if ( sender == this.mdiParentForm )
			{
				this.UpdateMdiChildWindowButtons( );
			}
			else if ( null != this.parentManager )
			{
				if ( null == this.parentManager.NewMdiChildInitializing &&
					this.parentManager.ActiveMdiChildManager == this )
				{
					this.parentManager.UpdateMdiChildWindowButtons( );
				}	
				else if ( this.parentManager.NewMdiChildInitializing == this )
				{
					this.parentManager.ResetActiveMdiChildManager( );
				}
			}
			#endregion // MDI parent and child forms
		}

		/// <summary>
		/// Runs the one-time load work for the host: it unhooks itself, hooks container events if
		/// they were deferred, and finds the target form. For an MDI container it creates an
		/// MdiSysCommandWindow. A mergeable child whose MDI parent has a mergeable manager stops
		/// early. Otherwise it sets up docked positions, dirty elements and the message filter.
		/// </summary>
		private void OnHostLoad(object sender, EventArgs e)
		{
			try
			{
				// Unhook the load event as we only need it for
				// being informed of the form's load and also
				// because we share this handler between multiple forms.
				//
				if (sender is Form)
					((Form)sender).Load -= new EventHandler(this.OnHostLoad);
				else if (sender is UserControl)
					((UserControl)sender).Load -= new EventHandler(this.OnHostLoad);

				// The flag is cleared after hooking, so a later call cannot hook the container
				// events a second time.
				if ( this.hookContainerEventsOnLoad )
				{
					this.HookContainerEvents( );
					this.hookContainerEventsOnLoad = false;
				}

				Form targetForm = sender as Form;

				if ( null == targetForm )
				{
					targetForm = this.GetOwnerForm( );
				}
				else if ( targetForm.IsMdiContainer && null == this.mdiSysCommandWindow )
				{
					try
					{
						// The asserted permissions cover the Handle access and native window
						// creation below. Any exception, including a failed assert, is swallowed,
						// and loading goes on without the command window.
						PermissionSet permSet = new PermissionSet( null );
						permSet.AddPermission( new SecurityPermission( SecurityPermissionFlag.UnmanagedCode ) );
						permSet.AddPermission( new UIPermission( UIPermissionWindow.SafeTopLevelWindows ) );
						permSet.Assert( );

						// Only the first MdiClient gets the MdiSysCommandWindow. mdiSysCommandWindow
						// being non-null prevents a second one from being created.
						foreach ( Control control in targetForm.Controls )
						{
							if ( control is MdiClient )
							{
								this.mdiSysCommandWindow = new MdiSysCommandWindow( this, control.Handle );
								break;
							}
						}

						CodeAccessPermission.RevertAssert( );
						CodeAccessPermission.RevertAssert( );
					}
					catch
					{
					}
				}

				// MDI child forms of MDI merge-able forms should only synch themselves 
				// with the parent.
				//
				if ( null != targetForm && this.MdiMergeable && targetForm == this.hostControl )
				{
					// Only a manager that is mergeable and whose own host is the target form
					// checks for a mergeable parent manager.
					try
					{
						UIPermission perm = new UIPermission( UIPermissionWindow.SafeTopLevelWindows );
						perm.Assert( );
						Form parentForm = targetForm.MdiParent;
						if ( null != parentForm )
						{
							UltraToolbarsManager parentMim = UltraToolbarsManager.FromForm( parentForm );

							if ( null != parentMim && parentMim.MdiMergeable )
							{
								// The early return skips InitializeDockedPositions,
								// MarkChildElementsDirty and RegisterMessageFilter for this child,
								// but the finally block still sets hostLoaded.
								this.hasParentManager = true;
								return;
							}
						}
					}
					catch
					{
					}
				}

				// This is reached when the form is not a mergeable child of a mergeable parent, or
				// when the parent lookup threw.
				this.InitializeDockedPositions( );
				this.MarkChildElementsDirty( );
				this.RegisterMessageFilter( );
			}
			finally
			{
				// Because this runs in finally, hostLoaded becomes true even after an early return
				// or an exception.
				this.hostLoaded = true;
			}
		}

		/// <summary>
		/// The active MDI child form changed.
		/// </summary>
		private void OnMdiActiveChildChanged(object sender, EventArgs e)
		{
			// relayout records whether any merge state changed, so the finally block can dirty
			// elements and redo the container layout.
			bool relayout = false;

			this.hasParentManager = true;

			Form parentForm = this.GetOwnerForm( );
			Form newActiveMdiChild = null;

			if ( null != parentForm )
			{
				newActiveMdiChild = parentForm.ActiveMdiChild;

				// hostLoaded is set by OnHostLoad's finally block, so this replays the load
				// work on the parent form at most until OnHostLoad has run once.
				if ( ! this.hostLoaded )
					this.OnHostLoad( parentForm, new EventArgs( ) );
			}

			// Edit modes, popups and toolbar capture are all cleared before any merge state
			// changes. The finally block runs on every return path below.
			try
			{
				this.ExitActiveEditModes( );

				PopupManager.DismissAllPopups( );

				this.toolbarWithCapture = null;

				// activeMdiChildManager is the manager of the child that is currently merged. Its state
				// is undone before the new child is looked at, so two children are never merged at
				// once.
				if ( null != this.activeMdiChildManager )
				{
					// Undoing the previous child resumes the layout of its form, which
					// AttachMdiClient may have suspended for a maximized child. The parent link is
					// dropped only when that form is gone or no longer has an MDI parent. Its
					// floating toolbars are hidden when either manager is not mergeable.
					this.ResetMdiMergeState( );

					Form previousForm = this.activeMdiChildManager.GetOwnerForm( );
					if ( null != previousForm )
						previousForm.ResumeLayout( true );

					if ( null == previousForm || null == previousForm.MdiParent )
						this.activeMdiChildManager.SetParentManager( null );

					if ( ! this.MdiMergeable || ! this.activeMdiChildManager.MdiMergeable )
						this.activeMdiChildManager.SetFloatingToolbarsVisible( false );

					this.activeMdiChildManager = null;
					relayout = true;
				}

				// With no active child left, the manager stops tracking any form and resets its
				// active child manager.
				if ( null == newActiveMdiChild )
				{
					this.SetMdiParentForm( null );
					this.ResetActiveMdiChildManager( );
					return;
				}

				// Try searching for the mdi child manager for the child.
				//
				this.activeMdiChildManager = UltraToolbarsManager.FromForm( newActiveMdiChild );

				// A child form without its own manager is tracked through SetMdiParentForm, which
				// hooks its Layout and Closed events, and the window buttons are refreshed.
				if ( null == this.activeMdiChildManager )
				{
					this.SetMdiParentForm( newActiveMdiChild );
					this.UpdateMdiChildWindowButtons( );
					return;
				}

				// The parent link is set before the buttons update and the merge, so both already
				// see this manager as the child's parent.
				this.activeMdiChildManager.SetParentManager( this );

				this.UpdateMdiChildWindowButtons( );

				this.MergeMdiChild( newActiveMdiChild, this.activeMdiChildManager );

				// This mirrors the hide step above: when either manager is not mergeable, the
				// child's floating toolbars are shown again.
				if ( ! this.MdiMergeable || ! this.activeMdiChildManager.MdiMergeable )
					this.activeMdiChildManager.SetFloatingToolbarsVisible( true );

				// After the merge, any visible toolbar of this manager that is set to float but
				// has no floating window is docked.
				foreach ( UltraToolbar tbar in this.Toolbars )
				{
					if ( tbar.VisibleResolved && tbar.DockedPosition == DockedPosition.Floating
						&& null == this.FindFloatingWindow( tbar ) )
						this.DockToolbar( tbar );
				}

				relayout = true;
			}
			finally
			{
				if ( relayout )
				{
					this.DirtyChildElements( );

					// newMdiChildInitializing is set only by AttachMdiClient. Its container's
					// layout is resumed, and the width is cut by one and restored, which raises
					// size and layout events but ends at the original width. Redraw, turned off in
					// AttachMdiClient, is then turned back on.
					if ( null != this.newMdiChildInitializing )
					{
						this.newMdiChildInitializing.DockWithinContainer.ResumeLayout( true );
						this.DockWithinContainer.Width--;
						this.DockWithinContainer.Width++;
						this.SetDockContainerRedraw( true );
					}

					// For a maximized new child, the same one-pixel width nudge is queued with
					// BeginInvoke, so it runs after the current message has been processed.
					if ( null != this.DockWithinContainer && null != newActiveMdiChild && FormWindowState.Maximized == newActiveMdiChild.WindowState )
					{
						this.DockWithinContainer.BeginInvoke( new MethodInvoker( this.RefreshDockContainerWidth ) );
					}
				}

				// The field is cleared on every path, including the early returns, so a later
				// activation never sees a stale child.
				this.newMdiChildInitializing = null;
			}
		}

		private void OnHostSizeChanged(object sender, EventArgs e)
		{
			this.ExitActiveEditModes( );
		}

		private void OnHostDockChanged(object sender, EventArgs e)
		{
			this.ExitActiveEditModes( );
		}

		private void OnHostPaint(object sender, PaintEventArgs e)
		{
			this.OnHideToolbarsChanged( );
		}

		/// <summary>
		/// When the host is a form inside an MdiClient whose handle exists, the handler links to
		/// the MDI parent's manager and calls AttachMdiClient on it. It returns at once once
		/// parentManager is set, so the link is made only once. Exceptions are swallowed and leave
		/// parentManager unset.
		/// </summary>
		private void OnHostHandleCreated(object sender, EventArgs e)
		{
			if ( null != this.parentManager )
				return;

			Form form = sender as Form;

			if ( null != form )
			{
				try
				{
					UIPermission perm = new UIPermission( UIPermissionWindow.SafeTopLevelWindows );
					perm.Assert( );

					if ( form.Parent is MdiClient && form.Parent.IsHandleCreated )
					{
						Form mdiParent = form.MdiParent;

						if ( null != mdiParent )
						{
							UltraToolbarsManager parentMim = UltraToolbarsManager.FromForm( mdiParent );

							if ( null != parentMim )
							{
								this.parentManager = parentMim;
								parentMim.AttachMdiClient( this, form.Parent.Handle );
							}
						}
					}
				}
				catch
				{
				}
			}
		}

		private void OnHostLocationChanged(object sender, EventArgs e)
		{
			this.ExitActiveEditModes( );
		}

		/// <summary>
		/// A layout refresh updates the floating fade timer first and then refreshes the floating
		/// windows.
		/// </summary>
		private void OnHostRefreshLayout(object sender, EventArgs e)
		{
			this.UpdateFloatingFadeTimer( );
			this.RefreshFloatingWindows( );
		}

		#endregion // Form

		#region Design time container resolution

		/// <summary>
		/// Design time only: if no host control is set yet, the method picks a container to dock
		/// within. It reads Site without a null check, so the component must already be sited, and
		/// it does nothing while the designer host is loading. The designer's Activated and
		/// Deactivated events are hooked to show and hide toolbars.
		/// </summary>
		private void ResolveDesignerDockWithinContainer( )
		{
			if ( null != this.hostControl )
				return;

			Control container = null;

			IDesignerHost host = this.Site.GetService( typeof(IDesignerHost) ) as IDesignerHost;

			if ( null != host && ! host.Loading )
			{
				host.Activated += new EventHandler( this.OnShowToolbarsRequested );
				host.Deactivated += new EventHandler( this.OnHideToolbarsRequested );

				for ( int i = 0; i < host.Container.Components.Count; i++ )
				{
					container = host.Container.Components[ i ] as Control;

					// The loop stops at the first ContainerControl. If none exists, container ends
					// as the last component checked, which may be a plain Control, so the test
					// below checks again.
					if ( null != container && container is ContainerControl )
						break;
				}

				if ( null == container || ! ( container is ContainerControl ) )
					return;

				bool containerInUse = false;

				// Every manager in the designer container is checked, including this one, to see
				// whether the chosen container is already in use.
				for ( int i = 0; i < host.Container.Components.Count; i++ )
				{
					UltraToolbarsManager manager = host.Container.Components[ i ] as UltraToolbarsManager;

					if ( null != manager && manager.DockWithinContainer == container )
					{
						containerInUse = true;
						break;
					}
				}

				if ( containerInUse )
				{
					bool suppressDialog = false;

					try
					{
						// A missing value defaults to false. Any exception also leaves
						// suppressDialog false, so the dialog is shown.
						RegistryPermission perm = new RegistryPermission( RegistryPermissionAccess.AllAccess, Registry.CurrentUser.Name );
						perm.Assert( );

						RegistryKey key = Registry.CurrentUser.CreateSubKey( UltraToolbarsManager.registryKeyPath );

						if ( null != key )
							suppressDialog = Convert.ToBoolean( key.GetValue( "SuppressDockWithinContainerResolutionDialog", false ) );
					}
					catch
					{
					}

					if ( suppressDialog )
						return;

					ResolveDockWithinContainerDialog dialog = new ResolveDockWithinContainerDialog( this );
					dialog.ShowDialog( );

					// A null selection means the dialog closed without a choice, and no fill panel
					// or dock areas are created.
					if ( null != dialog.SelectedDockWithinContainer )
					{
						container = dialog.SelectedDockWithinContainer;
						dialog.Close( );
					}
					else
					{
						dialog.Close( );
						return;
					}
				}

				// The fill panel, the dock areas and the docking parent are set up in that order,
				// and then the DockWithinContainer property change is reported.
				this.AddFillPanel( container );
				this.CreateDockAreas( container );
				this.SetDockingParent( container );

				base.NotifyPropChange( PropertyIds.DockWithinContainer );
			}
		}

		#endregion // Design time container resolution

		#region Mouse hook

		/// <summary>
		/// While the customize dialog is open at run time, mouse messages sent to the owner form's
		/// own window are eaten and the cursor is set to an arrow. The rest runs only while the
		/// dialog exists and no tool is being dragged or resized. It closes the context menu on
		/// outside clicks and sets resize capture and cursors. It also passes clicks to
		/// ProcessCustomizeMouseDown and selects toolbars in the dialog's list.
		/// </summary>
		private void OnApplicationMouseHook( object sender, MouseHookEventArgs e )
		{
			if ( null != this.customizeDialog )
			{
				Form form = this.GetOwnerForm( );

				if ( null != form && ! this.DesignMode && form.Handle == e.Hwnd )
				{
					e.EatMessage = true;
					Cursor.Current = Cursors.Arrow;
				}
			}

			if ( null != this.draggedTool || null != this.toolBeingResized || null == this.customizeDialog )
				return;

			// The message kind is compared to the DockSlot values MouseDown, MouseMove and
			// DoubleClick below.
			DockSlot messageType = this.ClassifyMouseMessage( e );
			ControlUIElementBase controlElement = this.GetElementAtPoint( e.Point );
			IntPtr hwnd = this.HitTestHandle( e.Point );

			if ( messageType == DockSlot.MouseDown &&
				this.CustomizeDialog.IsToolContextMenuOpen &&
				null != this.CustomizeDialog.ToolContextMenuPopupControl )
			{
				Control contextMenu = this.CustomizeDialog.ToolContextMenuPopupControl;

				// A click outside the open context menu closes it, and the same click is then
				// processed as usual.
				if ( ! contextMenu.RectangleToScreen( contextMenu.ClientRectangle ).Contains( e.Point ) )
					this.CustomizeDialog.CloseContextMenu( );
			}

			// A click on the context menu's own window returns here, so only the menu handles it.
			if ( messageType == DockSlot.MouseDown &&
				this.CustomizeDialog.IsToolContextMenuOpen &&
				null != this.CustomizeDialog.ToolContextMenuPopupControl &&
				this.CustomizeDialog.ToolContextMenuPopupControl.Handle == hwnd )
				return;

			if ( null != this.customizeDialog )
			{
				// Messages over the dialog, either on its handle or inside its screen bounds, or
				// over a point that IsPointInActiveDialog accepts, are left to the dialog.
				Rectangle dialogBounds = new Rectangle( this.customizeDialog.Location, this.customizeDialog.Size );

				if ( this.customizeDialog.Handle == hwnd || dialogBounds.Contains( e.Point ) )
					return;

				if ( this.customizeDialog.IsPointInActiveDialog( e.Point ) )
					return;
			}

			if ( messageType == DockSlot.MouseMove &&
				null == this.ToolBeingDragged &&
				null == this.ToolBeingResized &&
				null != controlElement )
			{
				UIElement element = controlElement.ElementFromPoint( controlElement.Control.PointToClient( e.Point ) );
				Point clientPoint = controlElement.Control.PointToClient( e.Point );

				if ( element is GrabHandleUIElement )
				{
					this.SetToolbarCapture( true );
					Cursor.Current = element.Cursor;
					return;
				}

				ToolBase tool = null;

				// The walk goes up from the hit element and stops at the first element with a
				// ToolBase context. If there is none, tool stays null and the walk ends at
				// controlElement.
				for ( ; element != controlElement; element = element.Parent )
				{
					tool = element.GetContext( typeof(ToolBase), false ) as ToolBase;

					if ( null != tool )
						break;
				}

				// Resize capture is taken only for a tool that is being customized and can change
				// its width, and only when the point lies in that element's adjustable area.
				if ( null != tool && this.IsToolBeingCustomized( tool ) && tool.CanSetToolWidth && element.PointInAdjustableArea( clientPoint ) )
				{
					this.SetToolbarCapture( true );
					Cursor.Current = this.GetCustomizeResizeCursor( element, clientPoint );
					return;
				}

				// Capture is released once the pointer is off these areas and the left button is
				// up, so a resize drag that is under way keeps capture.
				if ( this.CustomizeDialogHasCapture && ( Control.MouseButtons & MouseButtons.Left ) != MouseButtons.Left )
					this.SetToolbarCapture( false );
			}

			if ( messageType == DockSlot.MouseDown && null != controlElement )
			{
				Point point = controlElement.Control.PointToClient( e.Point );
				// The synthesized event carries the buttons decoded from the message id, a click
				// count of 1 and a wheel delta of 0.
				this.ProcessCustomizeMouseDown( controlElement, new MouseEventArgs( this.MouseButtonsFromMessage( e.MessageId ), 1, point.X, point.Y, 0 ) );
			}

			if ( null != controlElement && this.Customizing && null != this.CustomizeDialog )
			{
				// Unlike the earlier walk, this one climbs to the root. The first ToolbarUIElement
				// found ends the handler for any message kind, but only MouseDown and DoubleClick
				// act on it.
				for ( UIElement element = controlElement.ElementFromPoint( controlElement.Control.PointToClient( e.Point ) ); null != element; element = element.Parent )
				{
					ToolbarUIElement toolbarElement = element as ToolbarUIElement;

					if ( null != toolbarElement )
					{
						switch ( messageType )
						{
							case DockSlot.MouseDown:
								this.CustomizeDialog.SelectToolbarInList( toolbarElement.Toolbar );
								break;
							case DockSlot.DoubleClick:
								toolbarElement.ShowCustomizeProperties( );
								break;
						}

						return;
					}
				}
			}
		}

		#endregion // Mouse hook

		#region MDI parent

		private void OnMdiParentClosed( object sender, EventArgs e )
		{
			if ( sender == this.mdiParentForm )
				this.SetMdiParentForm( null );
		}

		/// <summary>
		/// Before the try block, the parent records the child being initialized and turns off dock
		/// container redraw, so both are already changed even if the code below throws. The command
		/// window is created only if none exists. A maximized active child has its layout
		/// suspended.
		/// </summary>
		private void AttachMdiClient( UltraToolbarsManager childManager, IntPtr mdiClientHandle )
		{
			// newMdiChildInitializing and the disabled redraw are both undone in the finally block of
			// OnMdiActiveChildChanged. That block resumes layout, nudges the width, turns redraw
			// back on and clears newMdiChildInitializing.
			this.newMdiChildInitializing = childManager;
			this.SetDockContainerRedraw( false );

			try
			{
				SecurityPermission perm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
				perm.Assert( );

				if ( null == this.mdiSysCommandWindow )
					this.mdiSysCommandWindow = new MdiSysCommandWindow( this, mdiClientHandle );

				if ( null != this.ActiveMdiChildManager )
				{
					Form childForm = this.ActiveMdiChildManager.GetOwnerForm( );

					if ( null != childForm && FormWindowState.Maximized == childForm.WindowState )
						childForm.SuspendLayout( );
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Moves the Layout and Closed handlers from the old form to the new one, so at most one
		/// form is tracked. Passing the current form does nothing, and passing null only unhooks.
		/// </summary>
		private void SetMdiParentForm( Form form )
		{
			if ( form == this.mdiParentForm )
				return;

			if ( null != this.mdiParentForm )
			{
				this.mdiParentForm.Layout -= new LayoutEventHandler( this.OnHostLayout );
				this.mdiParentForm.Closed -= new EventHandler( this.OnMdiParentClosed );
			}

			this.mdiParentForm = form;

			if ( null != this.mdiParentForm )
			{
				this.mdiParentForm.Layout += new LayoutEventHandler( this.OnHostLayout );
				this.mdiParentForm.Closed += new EventHandler( this.OnMdiParentClosed );
			}
		}

		#endregion // MDI parent

		/// <summary>
		/// Only Window category changes matter here. The menuFont field is set to null and child
		/// elements are marked dirty.
		/// </summary>
		private void OnUserPreferenceChanged( object sender, UserPreferenceChangedEventArgs e )
		{
			if ( e.Category != UserPreferenceCategory.Window )
				return;

			this.menuFont = null;
			this.MarkChildElementsDirty( );
		}

		#region Keyboard processing

		/// <summary>
		/// Cancels the operation in progress, in this order of priority: editing on the hovered
		/// tool, then an open popup, then toolbar capture. It returns false when the form is
		/// inactive, a toolbar is being dragged, or the editor takes Escape as input itself. It
		/// returns true whenever it cancels something.
		/// </summary>
		private bool TryCancelActiveOperation( )
		{
			if ( ! this.IsFormActive )
				return false;

			if ( null != this.toolbarBeingDragged )
				return false;

			if ( null != this.hoveredTool )
			{
				EmbeddableEditorBase editor = this.hoveredTool.Editor;

				if ( null != editor )
				{
					if ( editor.IsInputKey( Keys.Escape ) )
						return false;

					if ( editor.IsInEditMode )
					{
						// An open dropdown is closed first, and only a second call leaves edit
						// mode.
						if ( editor.IsDroppedDown )
						{
							editor.CloseUp( );
							return true;
						}

						editor.ExitEditMode( false, false );
						return true;
					}
				}
			}

			PopupControlBase popupControl = this.CurrentPopupControl;

			if ( null != popupControl )
			{
				PopupControlHost controlHost = popupControl.MenuAgent as PopupControlHost;

				// A popup hosting a control that has focus is left open, and the method returns
				// false so the control keeps the key.
				if ( null == controlHost || ! controlHost.ContainedControl.ContainsFocus )
				{
					MenuAgentBase menuAgent = popupControl.MenuAgent;
					PopupToolBase popupTool = null;

					if ( menuAgent is PopupToolHostBase )
						popupTool = ((PopupToolHostBase)menuAgent).PopupTool;

					// allowToolbarCaptureRelease is off only for the length of Dismiss, and it is restored
					// even if Dismiss throws.
					this.allowToolbarCaptureRelease = false;

					try
					{
						menuAgent.Dismiss( false );
					}
					finally
					{
						this.allowToolbarCaptureRelease = true;
					}

					// A popup opened from a toolbar tool leaves that tool active after closing,
					// with AutoDropDownMode off. For example, a first Escape closes a toolbar menu
					// and keeps its tool highlighted, and a second Escape, finding no popup,
					// releases the toolbar capture.
					if ( null != popupTool && popupTool.OwnerIsToolbar )
					{
						popupTool.OwningToolbar.AutoDropDownMode = false;
						this.ActivateTool( popupTool, true, false );
					}

					return true;
				}
			}
			else if ( null != this.ToolbarWithCapture )
			{
				this.toolbarWithCapture = null;

				if ( null != this.activeTool )
					this.ActivateTool( null, false, false );

				return true;
			}

			return false;
		}

		/// <summary>
		/// Handles a mnemonic key. A hovered editor in edit mode keeps keys unless exactly Alt is
		/// held; Alt+Shift counts as no Alt. An open popup gets the key first. Without Alt only the
		/// toolbar with capture is searched; with Alt, every toolbar is searched.
		/// </summary>
		internal bool ProcessMnemonicKey( char key )
		{
			if ( ! this.IsFormActive )
				return false;

			if ( null != this.hoveredTool )
			{
				EmbeddableEditorBase editor = this.hoveredTool.Editor;

				if ( null != editor && editor.IsInEditMode && Control.ModifierKeys != Keys.Alt )
					return false;
			}

			PopupControlBase popupControl = this.CurrentPopupControl;

			if ( null != popupControl )
				return popupControl.MenuAgent.ProcessMnemonic( key );

			ArrayList tools = null;

			if ( Control.ModifierKeys != Keys.Alt )
			{
				if ( null == this.ToolbarWithCapture )
					return false;

				tools = new ArrayList( );
				this.ToolbarWithCapture.CollectToolsByAccessKey( key, tools );
			}
			else
			{
				tools = new ArrayList( );

				foreach ( UltraToolbar toolbar in this.Toolbars )
					toolbar.CollectToolsByAccessKey( key, tools );
			}

			if ( tools.Count > 0 )
			{
				// With a single match, the result of that tool's OnMnemonicPressed is returned.
				if ( tools.Count == 1 )
					return ((ToolBase)tools[ 0 ]).OnMnemonicPressed( );

				// With several matches, the tool after the active one is picked, and the search
				// wraps to the first. For example, with matches A, B and C and B active, the index
				// becomes 2, which picks C. With C active, the loop stops before the last entry,
				// so the index stays 0 and A is picked.
				int index = 0;

				if ( null != this.activeTool )
				{
					for ( int i = 0; i < tools.Count - 1; i++ )
					{
						if ( tools[ i ] == this.activeTool )
						{
							index = i + 1;
							break;
						}
					}
				}

				ToolBase tool = tools[ index ] as ToolBase;
				// Capture moves to the chosen tool's toolbar before activation. The return value
				// shows whether the tool actually became active.
				this.ToolbarWithCapture = tool.OwningToolbar;
				this.ActivateTool( tool, true, true );

				return tool == this.ActiveTool;
			}

			return false;
		}

		/// <summary>
		/// Routes a key in this order: first the hovered tool's editor, then any open popup, then
		/// the focused tool's toolbar. An editor that takes the key but cannot take focus gets it
		/// through ForwardKeyDown, and its Handled value is returned. An editor that can take focus
		/// gets false, so the key goes on to the editor.
		/// </summary>
		private bool ProcessToolKeyInput( Keys keyData )
		{
			if ( ! this.IsFormActive )
				return false;

			if ( null != this.hoveredTool )
			{
				EmbeddableEditorBase editor = this.hoveredTool.Editor;

				if ( null != editor && editor.IsInputKey( keyData ) )
				{
					if ( ! editor.CanFocus )
					{
						KeyEventArgs args = new KeyEventArgs( keyData );
						this.ForwardKeyDown( args );
						return args.Handled;
					}

					return false;
				}
			}

			PopupControlBase popupControl = this.CurrentPopupControl;
			ToolBase toolWithFocus = this.ToolWithFocus;

			if ( null != popupControl )
			{
				QuickCustomizeMenuAgent quickCustomizeAgent = popupControl.MenuAgent as QuickCustomizeMenuAgent;

				// A quick customize menu showing bumped tools, with no active menu item, lets that
				// bumped-tools toolbar navigate from the focused tool. Every other popup passes
				// the key to its menu agent.
				if ( null == quickCustomizeAgent ||
					null == quickCustomizeAgent.BumpedToolsToolbar ||
					null != quickCustomizeAgent.ActiveMenuItem )
					return popupControl.MenuAgent.ProcessKeyDown( keyData );

				return quickCustomizeAgent.BumpedToolsToolbar.ProcessNavigationKey( toolWithFocus, keyData );
			}

			if ( null != toolWithFocus && toolWithFocus.OwnerIsToolbar )
			{
				PopupToolBase popupTool = toolWithFocus.PopupTool;

				// A toolbar tool whose popup is open does not navigate, so the key is not taken by
				// the toolbar.
				if ( null == popupTool || ! popupTool.IsOpen )
					return toolWithFocus.OwningToolbar.ProcessNavigationKey( toolWithFocus, keyData );
			}

			return false;
		}

		/// <summary>
		/// Drops toolbar capture when a message goes to a window on the owner form or on one of its
		/// MDI children, except for windows inside the dock area of the toolbar that has capture.
		/// For example, a click in a text box on the form drops capture, leaves edit modes if a
		/// tool is hovered, and deactivates the active tool. Messages for other top-level forms are
		/// ignored.
		/// </summary>
		private void FilterToolbarCaptureMessage( ref Message msg )
		{
			if ( null == this.ToolbarWithCapture || this.IsDesignMode )
				return;

			Form form = this.GetOwnerForm( );

			if ( null == form )
				return;

			Control control = Control.FromChildHandle( msg.HWnd );

			if ( null == control )
				return;

			Form targetForm = null;
			UltraToolbarsDockArea dockArea = null;

			// Walking up the parents records the first dock area met and stops at the first Form,
			// which is the window the message belongs to.
			for ( ; null == targetForm && null != control; control = control.Parent )
			{
				if ( null == dockArea )
					dockArea = control as UltraToolbarsDockArea;

				targetForm = control as Form;

				if ( null != targetForm )
					break;
			}

			if ( null == targetForm )
				return;

			if ( targetForm != form && targetForm.MdiParent != form )
				return;

			if ( null != dockArea && dockArea == this.GetDockAreaForToolbar( this.ToolbarWithCapture ) )
				return;

			this.ToolbarWithCapture = null;

			if ( null != this.activeTool )
			{
				if ( null != this.hoveredTool )
					this.ExitActiveEditModes( );

				this.ActivateTool( null, false, true );
			}
		}

		#endregion // Keyboard processing

		/// <summary>
		/// A tools collection owned by a subclass of PopupToolBase, but not PopupToolBase itself,
		/// refreshes that tool's dropdown. A collection owned by a tearaway UltraToolbar, matched
		/// by its exact type, refreshes the dropdown of its underlying tearaway tool.
		/// </summary>
		private void OnToolsCollectionChanged( ToolsCollectionBase tools )
		{
			if ( tools.Owner.GetType( ).IsSubclassOf( typeof(PopupToolBase) ) )
				((PopupToolBase)tools.Owner).RefreshDropDownContents( );

			if ( tools.Owner.GetType( ) == typeof(UltraToolbar) &&
				((UltraToolbar)tools.Owner).ToolbarType == ToolbarItemState.Tearaway )
			{
				TearawayToolBase tearawayTool = ((UltraToolbar)tools.Owner).TearawayToolOwner.UnderlyingTool as TearawayToolBase;

				if ( null != tearawayTool )
					tearawayTool.RefreshDropDownContents( );
			}
		}

		private void RegisterFloatingDockingArea( )
		{
			if ( null != this.hostControl )
				Infragistics.Win.UltraWinDock.DockingAreaManager.RegisterDockingAreaParent( this.hostControl );
		}

		/// <summary>
		/// Removes this manager from the application's message filters under an asserted
		/// permission. messageFilterAdded is cleared only after the removal succeeds, so a failed
		/// attempt leaves it set and a later call tries again.
		/// </summary>
		internal void UnhookMessageFilter( )
		{
			if ( this.messageFilterAdded )
			{
				try
				{
					SecurityPermission perm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
					perm.Assert( );

					Application.RemoveMessageFilter( this );
					this.messageFilterAdded = false;

					CodeAccessPermission.RevertAssert( );
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Applies the deferred setting to the four docked areas, indexed 0 to 3, and to the dock
		/// area of each floating window. When deferring, each area's child elements are verified
		/// before SetAllToolContainers; when resuming, that check is skipped.
		/// </summary>
		private void SetDockAreaDeferredLayout( bool deferred )
		{
			for ( int i = 0; i < 4; i++ )
			{
				if ( null != this.dockAreas[ i ] )
				{
					if ( deferred )
						this.dockAreas[ i ].ControlElement.VerifyChildElements( true );

					this.dockAreas[ i ].SetAllToolContainers( deferred );
				}
			}

			if ( null != this.floatingWindows )
			{
				foreach ( FloatingToolbarWindowBase window in this.floatingWindows )
				{
					if ( deferred )
						window.DockArea.ControlElement.VerifyChildElements( true );

					window.DockArea.SetAllToolContainers( deferred );
				}
			}
		}

		/// <summary>
		/// Each floating window's current location and dock area size is first copied into its
		/// toolbar, so the saved layout records where windows are now. A streamer for the manager
		/// is then written with a binary or SOAP formatter, using a Persistence context that
		/// carries additionalContext. Simple assembly format writes assembly names without version
		/// details.
		/// </summary>
		private void SerializeLayout( Stream stream, bool binary, bool additionalContext )
		{
			if ( null != this.floatingWindows )
			{
				foreach ( FloatingToolbarWindowBase window in this.floatingWindows )
				{
					window.Toolbar.SetFloatingLocationInternal( window.Location );
					window.Toolbar.SetFloatingSizeInternal( window.DockArea.Size );
				}
			}

			UltraToolbarsStreamer streamer = new UltraToolbarsStreamer( this );

			if ( binary )
			{
				BinaryFormatter formatter = new BinaryFormatter( null, new StreamingContext( StreamingContextStates.Persistence, additionalContext ) );
				formatter.AssemblyFormat = FormatterAssemblyStyle.Simple;

				try
				{
					formatter.Serialize( stream, streamer );
				}
				catch ( Exception ex )
				{
					throw new ApplicationException( ResourceStrings.GetString( "LE_V2_Exception_109" ), ex );
				}
			}
			else
			{
				SoapFormatter formatter = new SoapFormatter( null, new StreamingContext( StreamingContextStates.Persistence, additionalContext ) );
				formatter.AssemblyFormat = FormatterAssemblyStyle.Simple;

				try
				{
					formatter.Serialize( stream, streamer );
				}
				catch ( Exception ex )
				{
					throw new ApplicationException( ResourceStrings.GetString( "LE_V2_Exception_109" ), ex );
				}
			}
		}

		/// <summary>
		/// The dialog's Capture and customizeDialogHasCapture are set together, so the flag always
		/// matches the last request. Without a dialog nothing changes.
		/// </summary>
		private void SetToolbarCapture( bool capture )
		{
			if ( null != this.customizeDialog )
				this.customizeDialog.Capture = this.customizeDialogHasCapture = capture;
		}

		/// <summary>
		/// Sends WM_SETREDRAW, the Win32 message that stops or resumes painting, to each visible
		/// child of DockWithinContainer and then to the container. Turning redraw back on also
		/// calls RedrawWindow on the container with RedrawFlags. Any exception is swallowed.
		/// </summary>
		private void SetDockContainerRedraw( bool redraw )
		{
			const int WM_SETREDRAW = 0x000B;
			const uint RedrawFlags = 0x0687;

			try
			{
				SecurityPermission perm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
				perm.Assert( );

				foreach ( Control control in this.DockWithinContainer.Controls )
				{
					if ( control.Visible )
						NativeWindowMethods.SendMessage( control.Handle, WM_SETREDRAW, redraw ? NativeWindowMethods.TrueValue : NativeWindowMethods.FalseValue, IntPtr.Zero );
				}

				NativeWindowMethods.SendMessage( this.DockWithinContainer.Handle, WM_SETREDRAW, redraw ? NativeWindowMethods.TrueValue : NativeWindowMethods.FalseValue, IntPtr.Zero );

				if ( redraw )
					NativeWindowMethods.RedrawWindow( this.DockWithinContainer.Handle, IntPtr.Zero, IntPtr.Zero, RedrawFlags );
			}
			catch
			{
			}
		}

		/// <summary>
		/// Chooses the drag cursor. No-drop is shown over a no-drop zone, or when no tool is under
		/// the point and the point is not over the dragged tool. With Ctrl held, a root tool, a
		/// tool that allows multiple instances, or one with no instances gets the copy cursor.
		/// Everything else moves; for example, Ctrl-dragging a non-root tool with one instance and
		/// no multiples still shows move.
		/// </summary>
		private void UpdateCustomizeCursor( Point point )
		{
			if ( null == this.draggedTool )
				return;

			if ( this.ToolDragPointInfo.IsOverNoDropZone ||
				( null == this.ToolDragPointInfo.VToolUnderDragPoint && ! this.ToolDragPointInfo.IsOverToolBeingDragged ) )
			{
				Cursor.Current = this.CustomizeToolNoDropCursor;
				return;
			}

			if ( ( Control.ModifierKeys & Keys.Control ) == Keys.Control )
			{
				if ( this.draggedTool.IsRootTool )
				{
					Cursor.Current = this.CustomizeToolCopyCursor;
					return;
				}

				if ( this.draggedTool.AllowMultipleInstancesResolved || this.draggedTool.SharedProps.ToolInstances.Count <= 0 )
				{
					Cursor.Current = this.CustomizeToolCopyCursor;
					return;
				}
			}

			Cursor.Current = this.CustomizeToolMoveCursor;
		}

		private void SetFloatingToolbarsVisible( bool visible )
		{
			// restoringFloatingToolbars is a re-entry guard here. After a call with true it stays true
			// until the finally block, so any nested call made while windows are restored returns
			// at once. A call with false leaves it false and blocks nothing. The finally block
			// always clears it, even when a window throws.
			if ( this.restoringFloatingToolbars )
				return;

			this.restoringFloatingToolbars = visible;

			try
			{
				if ( null != this.floatingWindows )
				{
					// When hiding, each window closes its menu agents and open popups before it
					// becomes invisible. When showing, RestoreVisibility decides each window's
					// state.
					foreach ( FloatingToolbarWindowBase window in this.floatingWindows )
					{
						if ( visible )
						{
							window.RestoreVisibility( );
						}
						else
						{
							window.Toolbar.CloseMenuAgents( );
							window.Toolbar.CloseOpenPopups( null );
							window.Visible = false;
						}
					}
				}
			}
			finally
			{
				this.restoringFloatingToolbars = false;
				// The fade timer is updated after every call, including calls where a window
				// threw.
				this.UpdateFloatingFadeTimer( );
			}
		}

		/// <summary>
		/// Host layout is suspended while the four dock areas take the component's Enabled value,
		/// and it resumes in finally even if a setter throws. Floating windows are updated after
		/// layout resumes.
		/// </summary>
		private void UpdateChildrenEnabled( )
		{
			if ( null == this.hostControl )
				return;

			this.hostControl.SuspendLayout( );

			try
			{
				for ( int i = 0; i < 4; i++ )
				{
					if ( null != this.dockAreas[ i ] )
						this.dockAreas[ i ].Enabled = base.Enabled;
				}
			}
			finally
			{
				this.hostControl.ResumeLayout( true );
			}

			if ( null != this.floatingWindows )
			{
				foreach ( FloatingToolbarWindowBase window in this.floatingWindows )
					window.Enabled = base.Enabled;
			}
		}

		/// <summary>
		/// Works like UpdateChildrenEnabled for Visible, but floating windows go through
		/// SetFloatingToolbarsVisible, which also closes their popups when hiding.
		/// </summary>
		private void UpdateChildrenVisible( )
		{
			if ( null == this.hostControl )
				return;

			this.hostControl.SuspendLayout( );

			try
			{
				for ( int i = 0; i < 4; i++ )
				{
					if ( null != this.dockAreas[ i ] )
						this.dockAreas[ i ].Visible = this.Visible;
				}
			}
			finally
			{
				this.hostControl.ResumeLayout( true );
			}

			this.SetFloatingToolbarsVisible( this.Visible );
		}

		/// <summary>
		/// Cuts the width by one and restores it, so the container ends at the same size after size
		/// and layout events. OnMdiActiveChildChanged queues this through BeginInvoke for a
		/// maximized child.
		/// </summary>
		private void RefreshDockContainerWidth( )
		{
			if ( null != this.DockWithinContainer )
			{
				this.DockWithinContainer.Width--;
				this.DockWithinContainer.Width++;
			}
		}

		/// <summary>
		/// Returns false in every case.
		/// </summary>
		private bool IsMergeSuppressed( )
		{
			return false;
		}
	}
}
