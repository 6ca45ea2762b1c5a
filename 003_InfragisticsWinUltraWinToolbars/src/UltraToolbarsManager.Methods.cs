using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;		// IMessageFilter
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	public partial class UltraToolbarsManager : 
		UltraComponentControlManagerBase,
		IUltraLicensedComponent,
		ISupportInitialize,
		IToolsCollectionOwner,
		IExtenderProvider,
		IMessageFilter,
		IImageListProvider
	{
		#region FromContainer

		/// <summary>
		/// Returns the <see cref="UltraToolbarsManager"/> that is associated with the specified container. This method will look through the <see cref="System.Windows.Forms.Control.Controls"/> collection until it finds a dock area that has its <see cref="UltraToolbarsDockArea.DockWithinContainer"/> property set to the same container and then return the it's <see cref="UltraToolbarsDockArea.ToolbarsManager"/> property.
		/// </summary>
		/// <remarks>
		/// <p class="body">It is recommended that you use this method (<b>FromContainer</b>) rather than the <see cref="UltraToolbarsDockArea.ToolbarsManager"/> property when the container or form has more that one dock area, since this method will test each of the containers dock areas until it finds one where its <b>ToolbarsManager</b>'s <see cref="DockWithinContainer"/> property is set to the same container.</p>
		/// </remarks>
		/// <param name="container"></param>
		/// <returns></returns>
		public static UltraToolbarsManager FromContainer(System.Windows.Forms.Control container)
		{
			// Only direct children of the container are checked, in Controls order. The first dock
			// area whose manager docks within this same container wins; dock areas belonging to
			// other managers are skipped.
			if ( container != null && container.Controls.Count > 0 )
			{
				UltraToolbarsDockArea dockArea = null;

				foreach(Control control in container.Controls)
				{
					dockArea = control as UltraToolbarsDockArea;

					if ( dockArea != null &&
						dockArea.ToolbarsManager != null &&
						dockArea.ToolbarsManager.DockWithinContainer == container )
						return dockArea.ToolbarsManager;
				}

			}
			
			return null; 
		}
		#endregion FromContainer

		#region FromForm
		/// <summary>
		/// Returns the <see cref="UltraToolbarsManager"/> that is associated with the specified form. This method will look through the <see cref="System.Windows.Forms.Control.Controls"/> collection until it finds a dock area that has its <see cref="UltraToolbarsDockArea.DockWithinContainer"/> property set to the same form and then return the it's <see cref="UltraToolbarsDockArea.ToolbarsManager"/> property.
		/// </summary>
		/// <remarks>
		/// <p class="body">It is recommended that you use this method (<b>FromForm</b>) rather than the <see cref="UltraToolbarsDockArea.ToolbarsManager"/> property when the form has more that one dock area, since this method will test each of the form dock areas until it finds one where its <b>ToolbarsManager</b>'s <see cref="DockWithinContainer"/> property is set to the same form.</p>
		/// </remarks>
		/// <param name="form"></param>
		/// <returns></returns>
		public static UltraToolbarsManager FromForm( Form form )
		{
			return UltraToolbarsManager.FromContainer( form );
		}
		#endregion FromForm

		#region GetCategories, GetCategoryTools

		/// <summary>
		/// Returns a string array of the resolved category values from the ToolsCollection of the tools manager.
		/// </summary>
		public string[] GetCategories( )
		{
			ArrayList list = new ArrayList(this.Tools.Count);

			ToolsCollectionBase tools = this.Tools;

			while ( tools != null )
			{
				foreach ( ToolBase tool in tools )
				{
					if (tool.IsHiddenByMdiMerge == true)
						continue;

					// Tools with an empty resolved category are left out, and each category
					// appears only once, in order of first appearance.
					if ( tool.CategoryResolved != String.Empty )
						if ( !list.Contains(tool.CategoryResolved) )
						list.Add(tool.CategoryResolved);
				}

				// Walk this manager's tools first, then the merged tools once; the loop stops
				// after the merged pass. Tools hidden by an MDI merge are skipped in both passes.
				if ( tools != this.MergedTools )
					tools = this.MergedTools;
				else
					tools = null;
			}

			list.TrimToSize();
			return (string[]) list.ToArray(typeof(string)); ;
		}

		/// <summary>
		/// Returns an array of the tools within the specified category of the ToolsCollection of the tools manager.
		/// </summary>
		/// <param name="requestedCategory"></param>
		public ToolBase[] GetCategoryTools( string requestedCategory )
		{
			ArrayList list = new ArrayList(this.Tools.Count);
			
			ToolsCollectionBase tools = this.Tools;

			while ( tools != null )
			{
				foreach ( ToolBase tool in tools )
				{
					if (tool.IsHiddenByMdiMerge == true)
						continue;

					// The category match ignores case by comparing upper-case forms, e.g. "Edit"
					// matches "EDIT". A null requested category throws here once a tool with a
					// non-empty category is met.
					if ( tool.CategoryResolved != String.Empty )
						if ( tool.CategoryResolved.ToUpper() == requestedCategory.ToUpper() )  
							list.Add(tool);
				}

				if ( tools != this.MergedTools )
					tools = this.MergedTools;
				else
					tools = null;
			}

			list.TrimToSize();
			return (ToolBase[]) list.ToArray(typeof(ToolBase)); 
		}

		#endregion GetCategoryTools

		#region GetDockHeight
		/// <summary>
		/// Method that is used to determine the height of a docked area.
		/// </summary>
		/// <param name="dockArea">The area you wish to get the height for.</param>
		/// <returns>The height of the dock area.</returns>
		public int GetDockHeight(DockedPosition dockArea)
		{
			// Floating toolbars have no fixed dock area, so there is no height to return. Other
			// positions index the four-element dock area array, and the result is read straight
			// from the control in that slot.
			if (dockArea == DockedPosition.Floating)
				throw new ArgumentException( ResourceStrings.GetString("LE_V2_Exception_105") );

			return dockAreas[(int)dockArea].Height;
		}
		#endregion GetDockHeight

		#region GetDockWidth
		/// <summary>
		/// Method that is used to determine the width of a docked area.
		/// </summary>
		/// <param name="dockArea">The area you wish to get the width for.</param>
		/// <returns>The width of the dock area.</returns>
		public int GetDockWidth(DockedPosition dockArea)
		{
			// Floating toolbars have no fixed dock area, so there is no width to return.
			if (dockArea == DockedPosition.Floating)
				throw new ArgumentException( ResourceStrings.GetString("LE_V2_Exception_106") );

			return dockAreas[(int)dockArea].Width;

		}
		#endregion GetDockWidth

		#region GetToolThatContainsControl
		/// <summary>
		/// Returns the <see cref="ControlContainerTool"/> that is the parent of the specified control.
		/// </summary>
		/// <param name="containedControl"></param>
		/// <returns></returns>
		public ToolBase GetToolThatContainsControl( Control containedControl )
		{
			if (containedControl == null)
				throw new ArgumentNullException(ResourceStrings.GetString("LER_Exception_13"));

			ToolBase containerTool = null;
	
			// While merged into an MDI parent, the parent is searched first; then this manager's
			// tools, then the merged tools.
			if (null != this.MdiParentManager && this.IsMdiMerged)
				containerTool = this.MdiParentManager.GetToolThatContainsControl(containedControl);

			if (null != containerTool)
				return containerTool;

			containerTool = this.Tools.FindByControl(containedControl);

			if (null != containerTool)
				return containerTool;

			if (this.mergedTools != null)
				return this.mergedTools.FindByControl(containedControl);

			return null;
		}
		#endregion GetToolThatContainsControl

		#region LoadFromBinary, LoadFromXml

		/// <summary>
		/// Method that allows the tool properties and customizations to be loaded from an IO Stream.
		/// </summary>
		/// <param name="stream">The stream that contains the data to be loaded. This object would have been created with the SaveAsBinary method.</param>
		public void LoadFromBinary( System.IO.Stream stream )
		{
			this.LoadFromStream( stream, true );
		}

		/// <summary>
		/// Method that allows the tool properties and customizations to be loaded from an IO XML stream.
		/// </summary>
		/// <param name="stream">The stream that contains the data to be loaded. This object would have been created with the SaveAsXml method.</param>
		public void LoadFromXml( System.IO.Stream stream )
		{
			this.LoadFromStream( stream, false );
		}
		#endregion LoadFromBinary, LoadFromXml

		#region ResetToolbarsAndTools
		/// <summary>
		/// Removes any toolbars that have been added at run-time and resets the settings on all tools back to their default states. This will undo any customizations.
		/// </summary>
		public void ResetToolbarsAndTools()
		{
			// reset all usage data
			this.ResetUsageData();

			// Remove any toolbars that are not stock toolbars
			foreach ( UltraToolbar tb in this.Toolbars.All )
			{
				if ( !tb.IsStockToolbar )
					this.Toolbars.Remove( tb );

			}

			// The shared tool and each of its instances are reset, since instances on toolbars
			// carry their own state.
			foreach ( ToolBase tool in this.Tools )
			{
				tool.ResetState();

				foreach ( ToolBase t in tool.SharedProps.ToolInstances)
				{
					t.ResetState();
				}
			}
		}
		#endregion ResetToolbarsAndTools

		#region ResetUsageData
		/// <summary>
		/// Resets the tracking data used to determine the parts of the menu the user is using. When the <see cref="ToolsCollection.ShowMenusFullyAfterDelay"/> property is set to False and the <see cref="ToolbarsManager.AnimationOnPersonalizedMenus"/> is set to <b>RecentlyUsedItems</b> or <b>UnusedItems</b> some commands will not be displayed until menu has been open for a number of seconds. This method resets that tracking data as if the user had never used them. It will also restore any tools that the user dismissed on the menu.
		/// </summary>
		public void ResetUsageData()
		{
			foreach ( ToolBase tool in this.Tools )
			{
				tool.ResetClickCount();
				
				foreach ( ToolBase t in tool.SharedProps.ToolInstances)
				{
					t.ResetClickCount();

					// Clearing the recently-used customization to Default restores tools that the
					// user dismissed from menus.
					t.CustomizedRecentlyUsed = DefaultableBoolean.Default;
				}
			}
		}
		#endregion ResetUsageData

		#region SaveAsBinary, SaveAsXml

		/// <summary>
		/// Method that allows the tool properties and customizations to be serialized to an IO Stream.
		/// </summary>
		/// <param name="stream">The stream that the data should be written to. This stream can then be passed in to the LoadFromBinary method on subsequent runs.</param>
		/// <param name="saveCustomizations">True indicates that any customizations (such as toolbars added, tools relocated) should be serialized. Force this to False if you only want the settings of the tool serialized.</param>
		public void SaveAsBinary( System.IO.Stream stream, bool saveCustomizations )
		{
			this.SerializeLayout( stream, true, saveCustomizations );
		}

		/// <summary>
		/// Method that allows the tool properties and customizations to be serialized to an IO Stream in XML format.
		/// </summary>
		/// <param name="stream">The stream that the data should be written to. This stream can then be passed in to the LoadFromXml method on subsequent runs.</param>
		/// <param name="saveCustomizations">True indicates that any customizations (such as toolbars added, tools relocated) should be serialized. Force this to False if you only want the settings of the tool serialized.</param>
		public void SaveAsXml( System.IO.Stream stream, bool saveCustomizations )
		{
			this.SerializeLayout( stream, false, saveCustomizations );
		}
		#endregion SaveAsXml

		#region ShowPopup

		/// <summary>
		/// Method that shows the specified popup at the specified point.
		/// </summary>
		/// <param name="popupToolKey">The popup you wish to show.</param>
		/// <param name="screenPoint">The screen coordinates that the popup should be displayed at.</param>
		/// <seealso cref="ToolbarsManager.ToolFromPoint"/>
		/// <seealso cref="ToolbarsManager.ToolFromPoint"/>
		public void ShowPopup(string popupToolKey, Point screenPoint)
		{
			this.ShowPopup(popupToolKey, screenPoint, (Control)null);
		}

		/// <summary>
		/// Method that allows the programmatic display of popup style tools (popup menu, button with attached popup menu, grid popup, combo popup)  that have already been created. The added popup style tool is determined by the tool's key.
		/// </summary>
		/// <param name="popupToolKey">The unique key of the popup tool to display</param>
		/// <param name="screenPoint">The screen coordinates that the popup should be displayed at</param>
		/// <param name="sourceControl">For popup dropdown tools (combo's, DateTime, and grid) this is the control that triggered the drop down, it will be used to modify your context on the tool</param> 
		public void ShowPopup(string popupToolKey, Point screenPoint, Control sourceControl)
		{
			this.ShowPopup(popupToolKey, screenPoint, sourceControl, System.Drawing.Rectangle.Empty, DropDownPosition.BottomLeft);
		}

		internal void ShowPopupAtPoint(PopupToolBase popupTool, Point screenPoint, Rectangle exclusionRect, DropDownPosition dropdownPosition, Control sourceControl)
		{
			// Clear the toolbar with capture before showing the popup.
			this.toolbarWithCapture = null;

			// Leave edit mode and deactivate the active tool before the popup opens, so focus and
			// the edited value do not stay with a tool behind the popup.
			this.ExitActiveEditModes();
			this.ActivateTool(null, false, true);

			Control control;

			// While merged, the popup is shown relative to the MDI parent's container rather than
			// this manager's own.
			if ( null != this.MdiParentManager && this.IsMdiMerged )
				control = this.MdiParentManager.DockWithinContainer;
			else
				control = this.DockWithinContainer;

			// use a one pixel exclusion area around the point when none was specified
			Rectangle exclusionArea;

			// An empty exclusion rectangle becomes a 1x1 area just above and left of the point;
			// e.g. point (100, 200) gives Rectangle(99, 199, 1, 1).
			if (exclusionRect.IsEmpty)
				exclusionArea = new Rectangle(screenPoint.X - 1, screenPoint.Y - 1, 1, 1);
			else
				exclusionArea = exclusionRect;

			popupTool.ShowDropDownAt(control, screenPoint, exclusionArea, dropdownPosition, false, false, false, true, sourceControl);
		}

		/// <summary>
		///  Method that allows the programmatic display of popup style tools (popup menu, button with attached popup menu, grid popup, combo popup)  that have already been created. The added popup style tool is determined by the tool's key.
		/// </summary>
		/// <param name="popupToolKey">The unique key of the popup tool to display</param>
		/// <param name="screenPoint">The screen coordinates that the popup should be displayed at</param>
		/// <param name="sourceControl">For popup dropdown tools (combo's, DateTime, and grid) this is the control that triggered the drop down, it will be used to modify your context on the tool</param> 
		/// <param name="exclusionRect">A rectangle which the popup should use as the area to be excluded from the popup</param>
		/// <param name="dropdownPosition">A value from the <see cref="DropDownPosition"/>, indicating the preferred display position</param>
		public void ShowPopup(string popupToolKey, Point screenPoint, Control sourceControl, Rectangle exclusionRect, DropDownPosition dropdownPosition)
		{
			// Redirect to Mdi Parent if merged
			if ( null != this.MdiParentManager && this.IsMdiMerged ) 
			{
				this.MdiParentManager.ShowPopup(popupToolKey, screenPoint, sourceControl, exclusionRect, dropdownPosition);
				return;

			}

			ToolBase tool = null;

			if ( this.Tools.Exists(popupToolKey) )
				tool = this.Tools[popupToolKey];

			// A tool from this manager's own collection is used only if it has a popup; otherwise
			// the merged tools are searched for a tool with the same key that does have one.
			if (tool == null || tool.PopupTool == null)
			{
				if (this.mergedTools != null)
				{
					// Merged tools are matched through their interned lowercase key, so the lookup
					// key is lowered and interned too. Reference equality then acts as a
					// case-insensitive key match, e.g. "FileMenu" becomes the same interned
					// "filemenu" instance as the tool's key.
					string toolKey = string.Intern(popupToolKey.ToLower());

					for (int i = 0; i < this.mergedTools.Count; i++ )
					{
						ToolBase tl = this.mergedTools[i];

						// Since we're comparing pre-interned strings, we can use
						// ReferenceEquals instead of ==.
						//
						if (object.ReferenceEquals(toolKey, ((IKeyedSubObjectEx)tl).KeyLowercaseInterned) && tl.PopupTool != null)
						{
							tool = tl;
							break;
						}
					}
				}
			}

			if (tool == null)
				throw new System.ArgumentException(ResourceStrings.GetString("LER_Exception_11", popupToolKey));

			// Attach before reading PopupTool, so the popup reflects the underlying tool.
			tool.AttachToUnderlyingTool();
			
			// make sure it has a popup
			PopupToolBase popupTool = tool.PopupTool;

			// The merged search can leave a local tool that has no popup, so a missing popup is
			// still possible here.
			if (popupTool == null)
				throw new System.ArgumentException( ResourceStrings.GetString("LER_Exception_12", popupToolKey) ); 

			this.ShowPopupAtPoint(popupTool, screenPoint, exclusionRect, dropdownPosition, sourceControl);
		}
		#endregion ShowPopup

		#region ShowToolbarListPopup
		/// <summary>
		/// Method that allows the programmatic display of the toolbar list popup menu.
		/// </summary>
		/// <param name="screenPoint">The screen coordinates that the popup should be displayed at</param>
		public void ShowToolbarListPopup(Point screenPoint)
		{
			// Redirect to Mdi Parent if merged
			if ( null != this.MdiParentManager && this.IsMdiMerged ) 
			{
				this.MdiParentManager.ShowToolbarListPopup(screenPoint);
				return;

			}

			// An open toolbar list is dismissed before being rebuilt, so the same menu is not open
			// twice.
			if (this.toolbarListMenuAgent != null &&
				this.toolbarListMenuAgent.IsOpen)
				this.toolbarListMenuAgent.DismissMenu(false);

			BeforeToolbarListDropdownEventArgs eventArgs = new BeforeToolbarListDropdownEventArgs(screenPoint);

			// Handlers may cancel the list, or turn off the lock and customize items, through
			// these event args.
			this.RaiseToolbarEvent( ToolbarEventIds.BeforeToolbarListDropdown, eventArgs );

			// On cancel nothing has been dismissed, cleared or rebuilt yet.
			if ( eventArgs.Cancel )
				return;

			this.PopupManager.DismissAllRecentlyUsedMenus();

			this.ExitActiveEditModes();

			this.toolbarWithCapture = null;

			// The menu items are rebuilt on every call, so toolbars added, removed or hidden since
			// the last call are reflected.
			ToolbarListMenuAgent.MenuItems.Clear();

			foreach ( UltraToolbar tb in this.Toolbars )
			{
				// Skip the main menu bar, toolbars that should not appear in the
				// toolbar list, toolbars that cannot be hidden and toolbars hidden
				// by an mdi merge.
				//
				if ( tb.IsMainMenuBar == false && tb.ShowInToolbarList && tb.SettingsResolved.AllowHidingResolved == true
					&& tb.IsHiddenByMdiMerge == false) 
				{
					ToolbarListMenuItem tli = new ToolbarListMenuItem(tb);

					this.toolbarListMenuAgent.MenuItems.Add(tli);
				}
			}

			// Use a simple bool to indicate whether we are adding the
			// first item to the end of the menu.
			//
			bool needsMenuSeparator = true;

			if (eventArgs.ShowLockToolbarsMenuItem)
			{
				this.toolbarListMenuAgent.MenuItems.Add(new LockToolbarsMenuItem(this.toolbarListMenuAgent, needsMenuSeparator));

				// don't need a separator!
				needsMenuSeparator = false;
			}
				
			if (eventArgs.ShowCustomizeMenuItem)
				this.toolbarListMenuAgent.MenuItems.Add(new CustomizeMenuItem((MenuAgentBase)this.toolbarListMenuAgent, needsMenuSeparator));

			this.toolbarListMenuAgent.ShowPopup(
				this.DockWithinContainer, 
				screenPoint, 
				new Rectangle(screenPoint.X-1, screenPoint.Y-1, 1, 1), 
				DropDownPosition.BottomLeft, 
				false, true, false, true);

			// A tool left active from before the list opened is deactivated and its button element
			// is reset and redrawn.
			if (this.activeTool != null)
			{
				UIElement uiElement = this.activeTool.UIElement;

				this.ActivateTool(null, false, true);

				if (uiElement != null)
				{
					ButtonToolUIElement btnUIElement = uiElement as ButtonToolUIElement;

					if (btnUIElement == null)
						btnUIElement = uiElement.GetDescendant(typeof(ButtonToolUIElement)) as ButtonToolUIElement;

					if (btnUIElement != null)
						btnUIElement.ResetStateAndRedraw();
				}
			}
		}
		#endregion ShowToolbarListPopup

		#region ToolFromPoint
		/// <summary>
		/// Returns a <see cref="ToolBase"/> object that indicates the tool at the specified point.
		/// </summary>
		/// <param name="point">The screen coordinates to check against.</param>
		/// <returns>Either a <see cref="ToolBase"/> object that is residing at the specified point or null if the specified point is not at a <see cref="ToolBase"/> object</returns>
		/// <seealso cref="UltraToolbarsManager.UIElementFromPoint"/>
		public ToolBase ToolFromPoint(Point point)
		{

			try
			{
				// Dock areas are hit-tested first. Popups are searched only when no dock area
				// control is at the point.
				ControlUIElementBase cuiElem = this.GetElementAtPoint(point);

				if ( null != cuiElem )
				{
					Point pt = cuiElem.Control.PointToClient(point);

					UIElement pointElem = cuiElem.ElementFromPoint( pt );
					return pointElem.GetContext( typeof(ToolBase), true ) as ToolBase;
				}

				// Check all popup forms looking for PopupMenuItems and doing a hittest
				// on them. Then return the reference to the tool that tripped it.
				//
				foreach ( PopupControlBase popupControl in this.PopupControls )
				{
					// Popups that host just a dock area, such as floating toolbars, are skipped;
					// only menu popups are searched for menu items.
					if ( popupControl.Controls.Count != 1 || popupControl.Controls[0].GetType() != typeof(UltraToolbarsDockArea) )
					{

						ControlUIElementBase ctrlUIElem = popupControl.ControlElement;
						if ( null != ctrlUIElem )
						{
							Point tmpPt = ctrlUIElem.Control.PointToClient(point);
							UIElement tmpPointElem = ctrlUIElem.ElementFromPoint( tmpPt );


							// Walk up from the hit element to the enclosing menu item element. The
							// exact type is compared, so subclasses of the item element do not
							// match.
							while ( null != tmpPointElem &&
								tmpPointElem.GetType() != typeof(PopupMenuItemUIElement) )
								tmpPointElem = tmpPointElem.Parent;

							if ( null != tmpPointElem &&
								tmpPointElem.GetType() == typeof(PopupMenuItemUIElement) )
							{
								return ((PopupMenuItemUIElement)tmpPointElem).MenuItem.Tool;
							}
						}
					}
				}
			}
			catch
			{
				return null;
			}

			return null;
		}
		#endregion ToolFromPoint

		#region ToolbarFromPoint
		
		/// <summary>
		/// Returns a <see cref="UltraToolbar"/> object that indicates the UltraToolbar at the specified point.
		/// </summary>
		/// <param name="point">The screen coordinates to check against.</param>
		/// <returns>Either a <see cref="UltraToolbar"/> object that is residing at the specified point or null if the specified point is not at a <see cref="UltraToolbar"/> object</returns>
		public UltraToolbar ToolbarFromPoint(Point point)
		{

			try
			{
				ControlUIElementBase cuiElem = this.GetElementAtPoint(point);

				if ( null != cuiElem )
				{
					Point pt = cuiElem.Control.PointToClient(point);

					UIElement pointElem = cuiElem.ElementFromPoint( pt );

					// find the toolbar UIElement (if any)
					while ( null != pointElem &&
						pointElem.GetType() != typeof(ToolbarUIElement) )
						pointElem = pointElem.Parent;
					if ( null != pointElem &&
						pointElem.GetType() == typeof(ToolbarUIElement) )
					{
						return ((ToolbarUIElement)pointElem).Toolbar;
					}
				}
			}
			catch
			{
				return null;
			}

			return null;
		}
		#endregion ToolbarFromPoint

		#region UIElementFromPoint
		
		/// <summary>
		/// Returns a <see cref="UIElement"/> object that indicates the UIElement at the specified point.
		/// </summary>
		/// <param name="point">The screen coordinates to check against.</param>
		/// <returns>Either a <see cref="UIElement"/> object that is residing at the specified point or null if the specified point is not at a <see cref="UIElement"/> object</returns>
		/// <seealso cref="UltraToolbarsManager.ToolFromPoint"/>
		public UIElement UIElementFromPoint(Point point)
		{

			try
			{

				ControlUIElementBase cuiElem = this.GetElementAtPoint(point);

				if ( null != cuiElem )
				{
					Point pt = cuiElem.Control.PointToClient(point);

					return cuiElem.ElementFromPoint( pt );
				}

				// Otherwise hittest each popup form that has a control element and return the first hit.
				//
				foreach ( PopupControlBase popupControl in this.PopupControls )
				{
					ControlUIElementBase ctrlUIElem = popupControl.ControlElement;
					if ( null != ctrlUIElem )
					{
						Point tmpPt = ctrlUIElem.Control.PointToClient(point);
						UIElement tmpPointElem = ctrlUIElem.ElementFromPoint( tmpPt );

						if ( null != tmpPointElem )
							return tmpPointElem;
					}
				}
			}
			catch
			{
				return null;
			}

			return null;
		}

		#endregion UIElementFromPoint

		#region Methods (Internal)

		#region ActivateOwnerForm
		internal void ActivateOwnerForm()
		{
			Form form = this.GetOwnerForm();

			if ( null == form )
				return;

			try
			{
				// The assert grants top-level window access for Activate. Any failure, including a
				// security exception, is ignored, so activation is best effort.
				UIPermission permUnmanagedCode = new UIPermission(UIPermissionWindow.SafeTopLevelWindows );
				permUnmanagedCode.Assert( );
				
				form.Activate();
			}
			catch
			{
			}
		}
		#endregion ActivateOwnerForm

		#region DockToolbar
		internal void DockToolbar( UltraToolbar toolbar )
		{
			// Don't process if this is Design mode and the corresponding
			// container is not available
			//
			if (base.DesignMode && null == this.hostControl)
			{
				if ( null != this.dockAreas[0] ||
					null != this.dockAreas[1] ||
					null != this.dockAreas[2] ||
					null != this.dockAreas[3] )
				{
					this.DestroyDockAreas();
				}
				return;
			}

			// If we are floating the toolbar add it to a floating window
			//
			if ( toolbar.DockedPosition == DockedPosition.Floating )
			{
				toolbar.ResetBumpedState();

				// While this toolbar is being dragged and its floating window exists, the toolbar
				// is moved into that window instead of a new window being created.
				if (this.IsToolbarDragSource(toolbar) && this.floatingWindow != null)
				{
					this.floatingWindow.DockArea.SetToolContainers(toolbar, true);
					this.floatingWindow.Activate();
					return;
				}
				
				FloatingToolbarWindowBase window = this.FindFloatingWindow(toolbar);

				if ( window == null)
				{
					window =  this.CreateFloatingWindow(toolbar);

					if ( window != null )
					{
						// Closed and Disposed are hooked so the manager can react when the window
						// goes away.
						window.Closed += new System.EventHandler(this.OnFloatingWindowClosed);

						((Component)window).Disposed += new EventHandler(this.OnFloatingWindowDisposed);

						this.FloatingWindows.Add(window);

						window.DockArea.AddToolbar( toolbar, 0, 0 );

						// The new window is remembered as the drag window only while this toolbar
						// is the drag source.
						if (this.IsToolbarDragSource(toolbar))
							this.floatingWindow = window;

						window.Activate();
					}
				}
				return;
			}

			// If we are docking get the associated dock area and move
			// the toolbar to the new position (within the row collection)
			//
			int i = (int)toolbar.DockedPosition;

			// Docking is skipped during initialization or when the dock area for this side is not
			// registered yet.
			if ( null == this.dockAreas[ i ] || this.initializing )
				return;

			ToolbarCell info = this.dockAreas[ i ].AddToolbar( toolbar, toolbar.DockedRow, toolbar.DockedColumn );

			// The dock area may place the toolbar in a different row or column than requested, so
			// the toolbar's stored row and column are updated from the cell it actually got.
			toolbar.SetDockedRow(info.Row);
			toolbar.SetDockedColumn(info.Col);
		}
		#endregion DockToolbar

		#region CanHostToolbarsManager
		internal bool CanHostToolbarsManager( object container, bool valueIfNull )
		{
			if ( container == null )
				return valueIfNull;

			if ( !(container is Control) )
				return false;

			// Docking areas of the docking component cannot host a manager.
			if ( container is Infragistics.Win.UltraWinDock.IDockingArea )
				return false;

			if ( !(container is IContainerControl) && !(container is ScrollableControl) )
				return false;

			// make sure no other manager on the design surface uses this container
			IDesignerHost host = this.DesignerHost;

			// While the designer is loading, other managers are not checked, since their
			// containers may not be set yet.
			if ( host != null && !host.Loading && host.Container != null )
			{
				for ( int i = 0; i < host.Container.Components.Count; i++ )
				{
					UltraToolbarsManager manager = host.Container.Components[i] as UltraToolbarsManager;

					if ( manager != null && this != manager && (object)manager.DockWithinContainer == container )
						return false;
				}
			}

			return true;
		}
		#endregion CanHostToolbarsManager

		#region OnFormDeactivated
		internal void OnFormDeactivated()
		{
			try
			{
				// Nothing is done while the form is still active. Otherwise edit mode is ended,
				// menus are closed, floating toolbars are hidden and capture is released. Errors
				// are ignored.
				if ( this.IsFormActive )
					return;

				this.ExitActiveEditModes();
				this.PopupManager.DismissAllRecentlyUsedMenus();
				this.SetFloatingToolbarsVisible(false);
				this.ToolbarWithCapture = null;

				if ( this.activeTool != null )
					this.ActivateTool(null, false, false);
			}
			catch (Exception)
			{
			}
		}
		#endregion OnFormDeactivated

		#region UpdateFloatingFadeTimer
		internal void UpdateFloatingFadeTimer()
		{
			// The fade timer runs only at run time, after initialization, outside customizing,
			// with at least one docked toolbar and an active form. Otherwise it is stopped and the
			// floating windows are refreshed.
			if ( this.IsDesignMode ||
				!this.Initialized ||
				this.Customizing ||
				this.floatingToolbarFadeDelay < 1 ||
				!this.IsFormActive )
			{
				this.FloatingToolbarFadeTimer.Enabled = false;
				this.RefreshFloatingWindows();
				return;
			}

			this.FloatingToolbarFadeTimer.Enabled = true;
		}
		#endregion UpdateFloatingFadeTimer

		#region ClearToolbarOverrides
		internal void ClearToolbarOverrides()
		{
			foreach ( UltraToolbar toolbar in this.Toolbars )
				toolbar.CloseOpenPopups(null);
		}
		#endregion ClearToolbarOverrides

		#region IsToolBeingCustomized
		internal bool IsToolBeingCustomized( ToolBase tool )
		{
			return this.Customizing &&
				this.ToolBeingCustomized != null &&
				this.ToolBeingCustomized.Equals(tool);
		}
		#endregion IsToolBeingCustomized

		#region GetDarkerShade
		internal static Color GetDarkerShade(Color color)
		{
			return	UltraToolbarsManager.ChangeColorBrightness(color, 5);
		}

		/// <summary>
		/// Each channel is lowered by the amount and clamped at 0; e.g. (3, 100, 255) with 5 gives
		/// (0, 95, 250). Alpha is not passed, so the result is opaque.
		/// </summary>
		internal static Color ChangeColorBrightness(Color color, int roundTrip)
		{
			return Color.FromArgb(
				Math.Max(color.R - roundTrip, 0),
				Math.Max(color.G - roundTrip, 0),
				Math.Max(color.B - roundTrip, 0));
		}
		#endregion GetDarkerShade

		#region MarkChildElementsDirty
		internal void MarkChildElementsDirty(  )
		{
			this.DirtyChildElements();
		}
		#endregion MarkChildElementsDirty

		#region ShowToolTipForTool
		/// <summary>
		/// Shows the tooltip of the specified tool.
		/// </summary>
		/// <param name="tool"></param>
		internal void ShowToolTipForTool( ToolBase tool)
		{
			StringBuilder text = new StringBuilder("");
			
			// add main text
			text.Append( tool.ToolTipTextResolved );			

			// add shortcut string -- first check to see if we do this
			//
			if ( this.ShowShortcutsInToolTips == true )
			{
				string shortcut = tool.SharedProps.ShortcutString;
				// The shortcut is appended in parentheses, e.g. "Save" with "Ctrl+S" gives "Save
				// (Ctrl+S)".
				if ( shortcut.Length > 0 )
				{
					text.Append(" (");
					text.Append(shortcut);
					text.Append(")");
				}
			}

			// check the text because we may have added a shortcut
			//
			if ( text.Length == 0 )
				return;

			this.ShowToolTipText( text.ToString() );
		}
		#endregion ShowToolTipForTool

		#region ShowToolTipText
		/// <summary>
		/// Shows the specified tooltip text below the mouse position.
		/// </summary>
		/// <param name="text"></param>
		internal void ShowToolTipText( string text )
		{
			// Only show tooltip if the flag is set
			//
			if ( this.ShowToolTips == false )
				return;

			// exit if there is no text
			//
			if ( text.Length == 0 ) 
				return;

			string tr = text;
			tr.Trim();
			
			// The right margin is 1 only for text with no space that does not end in a space.
			if( tr.IndexOf(" ") < 0 && !text.EndsWith(" " )) 
				this.ToolTip.RightMargin = 1;
			else
				this.ToolTip.RightMargin = 0;

			this.ToolTip.ToolTipText =  text;

			this.ToolTip.BackColor = SystemColors.Info;
			this.ToolTip.ForeColor = SystemColors.InfoText;
			this.ToolTip.InitialDelay = 0;
			this.ToolTip.AutoPopDelay = 0;

			this.ToolTip.BorderStyle = ToolTipBorderStyle.FixedSingle;
		 
			// The font is disposed right after it is assigned.
			Font font = new Font("Tahoma", 8f);
			this.ToolTip.Font = font; 
			font.Dispose(); 
		  
			// Setting the owner can throw a security exception, so it is done best effort.
			try {this.ToolTip.Owner = this.DockWithinContainer.FindForm();} catch{} // Could throw security exception

			Point mousePt = System.Windows.Forms.Cursor.Position;
			// The tooltip is shown 20 pixels below the cursor.
			mousePt.Offset(0,20);

			this.ToolTip.Show( mousePt );
		}
		#endregion ShowToolTipText

		#region RegisterDockArea
		internal void RegisterDockArea( UltraToolbarsDockArea c )
		{
			if (c.DockedPosition != DockedPosition.Floating)
			{
				// Store reference to dock area
				this.dockAreas[(int)c.DockedPosition] = c;

				// no need to do the work if we are currently initializing
				//
				if ( this.Initializing == false )
				{
					// Outside initialization, toolbars docked at this side are hidden when its
					// dock area registers.
					this.HideToolbarsDockedAt( c.DockedPosition );
					return;
				}
			}
			else if ( this.Initialized == false && null == this.pendingControls )
			{
				this.pendingControls = new ArrayList();
			}
		}
		#endregion RegisterDockArea

		#region CancelToolDrag

		internal void CancelToolDrag()
		{
			if ( this.draggedTool != null && this.toolDragPointInfo != null )
			{
				// The cancel flag is set before EndToolDrag, so the drag is ended as cancelled.
				ToolDragPointInfo.DragCancelled = true;
				this.EndToolDrag();
			}
		}
		#endregion CancelToolDrag

		#region Drawing

		/// <summary>
		/// Draws the move/resize grip.
		/// </summary>
		/// <param name="drawTopLeft">True if the top left should be drawn, on Left-Right docks, if False the bottom right will be drawn,
		/// For Top-Bottom If False the right side will be drawn</param>
		/// <param name="isRTL">True if the RightToLeft is set to yes, This is the only diff between RTL and Normal layouyt</param>
		/// <param name="uiElement">UIElement the grip is drawn against</param>
		/// <param name="drawParams">UIElementDrawParam</param>
		internal static void DrawGripHandle(bool drawTopLeft, bool isRTL, UIElement uiElement, ref UIElementDrawParams drawParams)
		{
			// Get the rectangle of the items bounds
			Rectangle r = uiElement.Rect;
			Point[] line;
			Point[] arrow;

			// drawTopLeft gives a vertical grip line 3 pixels from the left edge with serifs top
			// and bottom. Otherwise the line is horizontal, 3 pixels from the top. With RTL, each
			// is shifted by the size less 6 to the opposite side.
			if (drawTopLeft)
			{
				Point[] pLine = new Point[]{	new Point(r.Left + 3, r.Top),
											   new Point(r.Left + 3, r.Bottom)};

				Point[] pArrow = new Point[]{	new Point(r.Left,	  r.Top),
												   new Point(r.Left + 5, r.Top),
												   new Point(r.Left + 1, r.Top + 1),
												   new Point(r.Left + 4, r.Top + 1),
												   new Point(r.Left + 0, r.Bottom - 1),
												   new Point(r.Left + 5, r.Bottom - 1),
												   new Point(r.Left + 1, r.Bottom - 2),
												   new Point(r.Left + 4, r.Bottom - 2) };
				line = pLine;
				arrow = pArrow;
				if(isRTL)
				{
					for (int i = 0; i < 2; i++)
						line[i].Offset(r.Width-6, 0);
				
					for (int i = 0; i < 8; i++)
						arrow[i].Offset(r.Width-6, 0);
				}

			}
			else
			{
				Point[] pLine = new Point[]{	new Point(r.Left, r.Top + 3),
											   new Point(r.Right, r.Top + 3)};

				Point[] pArrow = new Point[]{	new Point(r.Left,  r.Top),
												   new Point(r.Left, r.Top + 5),
												   new Point(r.Left + 1, r.Top + 1),
												   new Point(r.Left + 1, r.Top + 4),
												   new Point(r.Right - 1, r.Top + 0),
												   new Point(r.Right - 1, r.Top + 5),
												   new Point(r.Right - 2, r.Top + 1),
												   new Point(r.Right - 2, r.Top + 4)};
				line = pLine;
				arrow = pArrow;
				if(isRTL)
				{
					for (int i = 0; i < 2; i++)
						line[i].Offset(0, r.Height-6);
				
					for (int i = 0; i < 8; i++)
						arrow[i].Offset(0, r.Height-6);
				}
			}


			// Setup drawing pen
			Pen pen = new Pen(SystemBrushes.ControlText, 2);
			drawParams.Graphics.DrawLine(pen, line[0], line[1]);
			pen.Dispose();

			// Arrow points are used in pairs, and each pair is one line segment.
			for (int i = 0; i < 8; i += 2)
				drawParams.Graphics.DrawLine(SystemPens.ControlText, arrow[i], arrow[i+1]);
		}

		/// <summary>
		/// Method for determining thr rect area to draw the border in.
		/// </summary>
		/// <param name="uiElement">Parent UIElement</param>
		/// <param name="drawParams">Used for access to the graphics object</param>
		internal void DrawToolBorder(UIElement uiElement, ref UIElementDrawParams drawParams)
		{
			Rectangle r = uiElement.Rect;
			// The border is inset by one pixel on each side, e.g. a rect of (0, 0, 20, 20) becomes
			// (1, 1, 18, 18).
			r.Offset(1, 1);
			r.Width -=2;
			r.Height-=2;
			this.DrawBorderRectangle(r, ref drawParams);
		}

		/// <summary>
		/// Draws the border rectangle.
		/// </summary>
		/// <param name="r">Rectangle to draw the border in</param>
		/// <param name="drawParams">Used to access the graphics object</param>
		internal void DrawBorderRectangle( Rectangle r, ref UIElementDrawParams drawParams)
		{
			// The border is drawn only while no tool has focus.
			if(this.toolBeingResized == null)
			{
				Pen pen = new Pen(SystemBrushes.ControlText, 2);
				drawParams.Graphics.DrawRectangle(pen, r);
				pen.Dispose();
			}
		}

		#endregion Drawing

		#region GetContainerControl
		internal ContainerControl GetContainerControl()
		{
			Form form = this.GetOwnerForm();

			if ( form != null )
				return form;

			if ( this.hostControl == null )
				return null;

			// A host that is already a ContainerControl is returned directly; otherwise its parent
			// chain is searched.
			if ( this.hostControl is ContainerControl )
				return this.hostControl as ContainerControl;

			if ( this.IsDesignMode )
			{
				ContainerControl containerControl = null;
				IDesignerHost host = this.DesignerHost;

				for ( int i = 0; i < host.Container.Components.Count; i++ )
				{
					containerControl = host.Container.Components[i] as ContainerControl;

					if ( containerControl != null )
						break;
				}

				if ( containerControl == null )
					return containerControl;
			}

			try
			{
				UIPermission permUnmanagedCode = new UIPermission(UIPermissionWindow.SafeTopLevelWindows );
				permUnmanagedCode.Assert( );

				for ( Control parent = this.hostControl.Parent; parent != null; parent = parent.Parent )
				{
					if ( parent is ContainerControl )
						return parent as ContainerControl;
				}
			}
			catch (Exception)
			{
			}

			return null;
		}
		#endregion GetContainerControl

		#region GetOwnerForm
		internal Form GetOwnerForm()
		{
			if ( this.hostControl == null )
				return null;

			// A Form host is returned directly; otherwise the form is looked up from the
			// container, and any failure gives null.
			if ( this.hostControl is Form )
				return this.hostControl as Form;

			try
			{
				UIPermission permUnmanagedCode = new UIPermission(UIPermissionWindow.SafeTopLevelWindows );
				permUnmanagedCode.Assert( );

				return this.DockWithinContainer.FindForm();
			}
			catch (Exception)
			{
				return null;
			}
		}
		#endregion GetOwnerForm

		#region ExitActiveEditModes
		internal void ExitActiveEditModes()
		{
			// If a tool is active only its editor is exited. Otherwise editors on the bumped-tools
			// toolbar of an open quick customize menu are exited.
			if ( this.activeTool != null )
			{
				if ( this.activeTool.Editor != null && this.activeTool.Editor.IsInEditMode )
					this.activeTool.Editor.ExitEditMode(true, false);
			}
			else if ( this.ToolbarWithCapture != null && this.ToolbarWithCapture.QuickCustomizeTool.IsOpen )
			{
				QuickCustomizeMenuAgent agent = this.ToolbarWithCapture.QuickCustomizeTool.MenuAgent as QuickCustomizeMenuAgent;

				if ( agent != null && agent.BumpedToolsToolbar != null )
				{
					foreach ( ToolBase tool in agent.BumpedToolsToolbar.Tools )
					{
						if ( tool.Editor != null && tool.Editor.IsInEditMode )
							tool.Editor.ExitEditMode(true, false);
					}
				}
			}
		}
		#endregion ExitActiveEditModes

		#region ForwardKeyDown, ForwardKeyPress, ForwardKeyUp
		internal void ForwardKeyDown( KeyEventArgs e )
		{
			// Clear the flag on every KeyDown so a KeyPress or KeyUp left over from an earlier key
			// is not forwarded.
			this.keyDownForwarded = false;

			// A key is forwarded only while the tool being edited is in edit mode but its editor
			// does not have focus, the event is not yet handled, and the editor reports the key as
			// an input key. The flag set here then gates the matching KeyPress and KeyUp, so a
			// KeyPress or KeyUp arriving without a forwarded KeyDown is never forwarded.
			if ( this.ToolBeingEdited != null &&
				this.ToolBeingEdited.Editor != null &&
				this.ToolBeingEdited.Editor.IsInEditMode &&
				!this.ToolBeingEdited.Editor.Focused &&
				!e.Handled &&
				this.ToolBeingEdited.Editor.IsInputKey(e.KeyData) )
			{
				this.keyDownForwarded = true;
				this.embeddableEditorOwner.RaiseKeyDown(e);
				e.Handled = true;
			}
		}

		internal void ForwardKeyPress( KeyPressEventArgs e )
		{
			// Forward only when the KeyDown of this key sequence was forwarded; the editor state
			// is checked again because edit mode may have ended in between.
			if ( this.keyDownForwarded &&
				this.ToolBeingEdited != null &&
				this.ToolBeingEdited.Editor != null &&
				this.ToolBeingEdited.Editor.IsInEditMode &&
				!this.ToolBeingEdited.Editor.Focused &&
				!e.Handled )
			{
				this.embeddableEditorOwner.RaiseKeyPress(e);
				e.Handled = true;
			}
		}

		internal void ForwardKeyUp( KeyEventArgs e )
		{
			if ( this.keyDownForwarded )
			{
				if ( this.ToolBeingEdited != null &&
					this.ToolBeingEdited.Editor != null &&
					this.ToolBeingEdited.Editor.IsInEditMode &&
					!this.ToolBeingEdited.Editor.Focused &&
					!e.Handled )
				{
					this.embeddableEditorOwner.RaiseKeyUp(e);
					e.Handled = true;
				}

				// Clear the flag at the end of each KeyUp, forwarded or not, so the next key
				// sequence starts unhooked.
				this.keyDownForwarded = false;
			}
		}
		#endregion ForwardKeyDown, ForwardKeyPress, ForwardKeyUp

		#region GetCustomizeResizeCursor
		internal Cursor GetCustomizeResizeCursor( UIElement element, Point point )
		{
			// Left and right edges give the east-west cursor; every other result gives
			// north-south.
			if ( UltraToolbarsManager.GetResizeEdge(element, point) == ToolOptions.Left ||
				UltraToolbarsManager.GetResizeEdge(element, point) == ToolOptions.Right )
				return this.CustomizeToolResizeCursorEW;

			return this.CustomizeToolResizeCursorNS;
		}
		#endregion GetCustomizeResizeCursor

		#region GetMenuImage
		internal Image GetMenuImage( bool useAppearanceSize, bool enabled )
		{
			CaptionButtonKind kind = CaptionButtonKind.SmallAlternateImage;

			if ( useAppearanceSize )
			{
				if ( enabled )
				{
					if ( this.useLargeImagesOnToolbar )
						kind = CaptionButtonKind.LargeImage;
					else
						kind = CaptionButtonKind.SmallImage;
				}
				else if ( this.useLargeImagesOnToolbar )
					kind = CaptionButtonKind.LargeAlternateImage;
				else
					kind = CaptionButtonKind.SmallAlternateImage;
			}
			else if ( this.UseLargeImagesOnMenu )
				kind = CaptionButtonKind.LargeImage;
			else
				kind = CaptionButtonKind.SmallImage;

			return this.LoadToolImage(kind);
		}
		#endregion GetMenuImage

		#region FindToolForControl
		internal ToolBase FindToolForControl( Control control )
		{
			if ( control == null )
				return null;

			foreach ( ToolBase tool in this.Tools )
			{
				if ( !tool.IsControlContainer )
					continue;

				if ( tool.Control == control )
					return tool;

				// When the contained control is not shared, each instance has its own control, so
				// the instances are searched too.
				if ( !tool.IsContainedControlShared )
				{
					foreach ( ToolBase instance in tool.SharedProps.ToolInstances )
					{
						if ( instance.Control == control )
							return instance;
					}
				}
			}

			return null;
		}
		#endregion FindToolForControl

		#region FindControlByName
		internal Control FindControlByName( string name )
		{
			Control container = this.GetContainerControl();

			if ( container == null )
				return null;

			try
			{
				UIPermission permUnmanagedCode = new UIPermission(UIPermissionWindow.SafeTopLevelWindows );
				permUnmanagedCode.Assert( );

				return this.FindControlRecursive(name, container);
			}
			catch (Exception)
			{
			}

			return null;
		}

		/// <summary>
		/// Depth first, checking the control itself before its children; the first name match wins.
		/// </summary>
		private Control FindControlRecursive( string name, Control control )
		{
			if ( name == control.Name )
				return control;

			foreach ( Control child in control.Controls )
			{
				Control found = this.FindControlRecursive(name, child);

				if ( found != null )
					return found;
			}

			return null;
		}
		#endregion FindControlByName

		#region GetDockAreas
		internal UltraToolbarsDockArea[] GetDockAreas()
		{
			return this.dockAreas;
		}
		#endregion GetDockAreas

		#region GetFirstDockAreaControl
		internal ControlUIElementBase GetFirstDockAreaControl()
		{
			// Dock areas are checked in index order, and the first registered one is used.
			for ( int i = 0; i < 4; i++ )
			{
				if ( this.dockAreas[i] != null )
					return this.dockAreas[i].ControlElement;
			}

			return null;
		}
		#endregion GetFirstDockAreaControl

		#region NextRandom
		internal int NextRandom( int minValue, int maxValue )
		{
			return this.random.Next(minValue, maxValue);
		}
		#endregion NextRandom

		#region GetDockAreaForToolbar
		internal UltraToolbarsDockArea GetDockAreaForToolbar( UltraToolbar toolbar )
		{
			if ( toolbar.DockedPosition == DockedPosition.Floating )
			{
				FloatingToolbarWindowBase window = this.FindFloatingWindow(toolbar);

				if ( window == null )
					return null;

				return window.DockArea;
			}

			return this.dockAreas[(int)toolbar.DockedPosition];
		}
		#endregion GetDockAreaForToolbar

		#region CreateColorMap
		internal ColorMap CreateColorMap( object owner, bool useTransparency )
		{
			return this.GetTransparentColorMap(owner, useTransparency, DefaultableBoolean.Default);
		}
		#endregion CreateColorMap

		#endregion Methods (Internal)
	}
}
