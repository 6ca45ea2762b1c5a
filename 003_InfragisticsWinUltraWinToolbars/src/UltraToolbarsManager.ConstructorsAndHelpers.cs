using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	public partial class UltraToolbarsManager
	{
		#region Constructors

		/// <summary>
		/// Initializes a new manager with the default property values.
		/// </summary>
		public UltraToolbarsManager()
		{
			this.license = LicenseManager.Validate( typeof( UltraToolbarsManager ), this ) as UltraLicense;

			// The four dock area slots, indexed by DockedPosition: Left, Right, Top, Bottom.
			this.dockAreas			= new UltraToolbarsDockArea[ 4 ];
			this.random				= new Random();

			// One cached image (and the stream it was read from) per kind of LoadToolImage.
			int imageKinds			= Enum.GetValues( typeof( CaptionButtonKind ) ).Length;
			this.images				= new Image[ imageKinds ];
			this.imageStreams		= new System.IO.Stream[ imageKinds ];

			// The defaults that the ShouldSerialize and Reset methods of the properties use.
			this.mdiMergeable	= true;					// MdiMergeable
			this.showFontNamesInFont	= true;				// ShowFontNamesInFont
			this.showFullMenusDelay		= 5000;					// ShowFullMenusDelay
			this.showQuickCustomizeButton			= true;					// ShowQuickCustomizeButton
			this.showToolTips	= true;					// ShowToolTips
			this.imageSizeLarge		= new Size( 32, 32 );	// ImageSizeLarge
			this.imageSizeSmall		= new Size( 16, 16 );	// ImageSizeSmall
			this.imageTransparentColor		= Color.Transparent;	// ImageTransparentColor
		}

		/// <summary>
		/// Initializes a new manager and adds it to the specified container, as the designer
		/// generated code of a form does.
		/// </summary>
		/// <param name="container">The container of the form's components.</param>
		public UltraToolbarsManager( IContainer container ) : this()
		{
			if ( null == container )
				throw new ArgumentNullException( "container" );

			container.Add( this );

			this.components = container;
		}

		#endregion Constructors

		#region ShouldSerialize

		/// <summary>
		/// Returns true if the <see cref="AlwaysShowFullMenus"/> property differs from its default (false).
		/// </summary>
		protected bool ShouldSerializeAlwaysShowFullMenus()
		{
			return this.AlwaysShowFullMenus;
		}

		/// <summary>
		/// Returns true if the <see cref="LockToolbars"/> property differs from its default (false).
		/// </summary>
		protected bool ShouldSerializeLockToolbars()
		{
			return this.LockToolbars;
		}

		/// <summary>
		/// Returns true if the <see cref="ShowShortcutsInToolTips"/> property differs from its default (false).
		/// </summary>
		protected bool ShouldSerializeShowShortcutsInToolTips()
		{
			return this.ShowShortcutsInToolTips;
		}

		/// <summary>
		/// Returns true if the <see cref="UseLargeImagesOnMenu"/> property differs from its default (false).
		/// </summary>
		protected bool ShouldSerializeUseLargeImagesOnMenu()
		{
			return this.UseLargeImagesOnMenu;
		}

		/// <summary>
		/// Returns true if the <see cref="UseLargeImagesOnToolbar"/> property differs from its default (false).
		/// </summary>
		protected bool ShouldSerializeUseLargeImagesOnToolbar()
		{
			return this.UseLargeImagesOnToolbar;
		}

		#endregion ShouldSerialize

		#region Docking

		/// <summary>
		/// Takes the toolbar out of its dock area, or closes its floating window.
		/// </summary>
		internal void UndockToolbar( UltraToolbar toolbar )
		{
			if ( DockedPosition.Floating == toolbar.DockedPosition )
			{
				this.CloseFloatingWindow( toolbar );
				return;
			}

			UltraToolbarsDockArea dockArea = this.dockAreas[ (int)toolbar.DockedPosition ];

			if ( null != dockArea )
				dockArea.RemoveToolbar( toolbar );
		}

		/// <summary>
		/// Moves the toolbar to the row and column of the docked position; with insertAsNewRow the
		/// toolbar gets a row of its own at that index.
		/// </summary>
		internal void RepositionToolbar( UltraToolbar toolbar, DockedPosition position, int row, int column, bool insertAsNewRow )
		{
			toolbar.SetDockedRow( row );
			toolbar.SetDockedColumn( column );

			if ( position != toolbar.DockedPosition )
				toolbar.ChangeDockedPosition( position );

			if ( DockedPosition.Floating == position )
				return;

			UltraToolbarsDockArea dockArea = this.dockAreas[ (int)position ];

			if ( null != dockArea && this.Initialized && toolbar.VisibleResolved )
				dockArea.MoveToolbar( toolbar, row, column, insertAsNewRow );
		}

		/// <summary>
		/// Returns the merge type of the child tool merged onto the parent tool: the child's own
		/// merge type, else the parent's, else the child's default.
		/// </summary>
		internal static MenuMergeType GetMergeType( ToolBase parentTool, ToolBase childTool )
		{
			MenuMergeType mergeType = childTool.MergeTypeResolved;

			if ( MenuMergeType.Default == mergeType && null != parentTool )
				mergeType = parentTool.MergeTypeResolved;

			if ( MenuMergeType.Default == mergeType )
				mergeType = childTool.DefaultMergeType;

			return mergeType;
		}

		#endregion Docking

		#region Toolbar dragging

		/// <summary>
		/// Moves the toolbar being dragged with the mouse: over a dock area that allows it, the
		/// toolbar docks in the row under the mouse; elsewhere it floats under the mouse.
		/// </summary>
		internal void UpdateToolbarDrag()
		{
			UltraToolbar toolbar = this.toolbarBeingDragged;

			if ( null == toolbar )
				return;

			Point mousePosition = Control.MousePosition;

			if ( mousePosition == this.lastDragPosition )
				return;

			this.lastDragPosition	= mousePosition;
			this.dragCurrentPoint	= mousePosition;

			// Small moves around the press are ignored so a click does not move the toolbar.
			if ( !this.hasDragMoved )
			{
				if ( Math.Abs( mousePosition.X - this.dragStartPoint.X ) < 3 && Math.Abs( mousePosition.Y - this.dragStartPoint.Y ) < 3 )
					return;

				this.hasDragMoved = true;
			}

			ToolbarSettingsResolved settings = toolbar.SettingsResolved;
			UltraToolbarsDockArea dockArea = this.GetDockAreaAtPoint( mousePosition );

			if ( null != dockArea && this.IsDockAllowed( settings, dockArea.DockedPosition ) )
			{
				int row = dockArea.GetDropIndex( mousePosition, toolbar, toolbar.DockedPosition == dockArea.DockedPosition ? toolbar.DockedRow : -1 );
				bool insertAsNewRow = row < 0 || row >= dockArea.DockRows.Count;

				this.RepositionToolbar( toolbar, dockArea.DockedPosition, Math.Max( 0, row ), -1, insertAsNewRow );
				this.floatingWindow = null;
			}
			else if ( settings.AllowFloatingResolved )
			{
				if ( DockedPosition.Floating != toolbar.DockedPosition )
					toolbar.ChangeDockedPosition( DockedPosition.Floating );

				this.floatingWindow = this.FindFloatingWindow( toolbar );

				if ( null != this.floatingWindow )
					this.floatingWindow.Location = new Point( mousePosition.X - this.dragOffset.X, mousePosition.Y - this.dragOffset.Y );
			}
		}

		/// <summary>
		/// Ends the toolbar drag and records where the toolbar was left.
		/// </summary>
		internal void EndToolbarDrag()
		{
			UltraToolbar toolbar = this.toolbarBeingDragged;

			this.toolbarBeingDragged	= null;
			this.floatingWindow	= null;
			this.isDockedDrag	= false;

			Cursor.Current = Cursors.Default;

			if ( this.Customizing && null != this.customizeDialog )
				this.SetToolbarCapture( false );

			if ( null != toolbar && this.hasDragMoved )
			{
				if ( DockedPosition.Floating != toolbar.DockedPosition )
					toolbar.SaveLastDockPosition();

				this.RaiseToolbarEvent( ToolbarEventIds.ToolbarModified, new ToolbarModifiedEventArgs( toolbar, ToolbarChangeType.EndDrag ) );
			}

			this.hasDragMoved = false;
		}

		private bool IsDockAllowed( ToolbarSettingsResolved settings, DockedPosition position )
		{
			switch ( position )
			{
				case DockedPosition.Top:
					return settings.AllowDockTopResolved;
				case DockedPosition.Bottom:
					return settings.AllowDockBottomResolved;
				case DockedPosition.Left:
					return settings.AllowDockLeftResolved;
				case DockedPosition.Right:
					return settings.AllowDockRightResolved;
				default:
					return settings.AllowFloatingResolved;
			}
		}

		#endregion Toolbar dragging

		#region Customizing with the mouse

		/// <summary>
		/// Handles a mouse down on a toolbar or menu while customizing: the grab handle starts moving
		/// the toolbar, the edge of a resizable tool starts resizing it, a tool is selected and
		/// starts a tool drag, and the right button opens the tool's context menu.
		/// </summary>
		/// <returns>True when the mouse down was used.</returns>
		internal bool ProcessCustomizeMouseDown( ControlUIElementBase controlElement, MouseEventArgs e )
		{
			if ( !this.Customizing || null == controlElement )
				return false;

			// A drag that is already going on (the mouse hook and the control both report the
			// press) is not started again.
			if ( null != this.draggedTool || null != this.toolBeingResized || null != this.toolbarBeingDragged )
				return true;

			Point point = new Point( e.X, e.Y );
			UIElement element = controlElement.ElementFromPoint( point );

			if ( null == element )
				return false;

			if ( element is GrabHandleUIElement && element.Parent is ToolbarUIElement )
			{
				if ( MouseButtons.Left != e.Button )
					return false;

				UIElement toolbarElement = element.Parent;
				this.BeginToolbarDrag( ((ToolbarUIElement)toolbarElement).Toolbar, new Point( point.X - toolbarElement.Rect.Left, point.Y - toolbarElement.Rect.Top ) );
				return true;
			}

			ToolBase tool = null;
			UIElement toolElement = element;

			for ( ; null != toolElement; toolElement = toolElement.Parent )
			{
				tool = toolElement.GetContext( typeof( ToolBase ), false ) as ToolBase;

				if ( null != tool )
					break;
			}

			if ( null == tool || tool.IsSpecialTool )
				return false;

			this.ToolBeingCustomized = tool;

			if ( MouseButtons.Right == e.Button )
			{
				if ( null != this.customizeDialog )
					this.customizeDialog.ShowContextMenuAtTool( tool, Control.MousePosition );

				return true;
			}

			if ( MouseButtons.Left != e.Button )
				return false;

			ToolOptions edge = UltraToolbarsManager.GetResizeEdge( toolElement, point );

			if ( ToolOptions.None != edge && tool.CanSetToolWidth )
			{
				this.toolBeingResized		= tool;
				this.resizeEdge		= edge;
				this.dragStartPoint		= Control.MousePosition;
				this.dragCurrentPoint	= this.dragStartPoint;
				this.clientBounds		= toolElement.Rect;
				this.SetToolbarCapture( true );
				return true;
			}

			this.BeginToolDrag( tool );
			return true;
		}

		/// <summary>
		/// Follows the mouse while a tool is being resized: the outline of the new size is drawn.
		/// </summary>
		internal void UpdateFocusedToolDrag()
		{
			if ( null == this.toolBeingResized )
				return;

			Point mousePosition = Control.MousePosition;

			if ( mousePosition == this.dragCurrentPoint )
				return;

			this.dragCurrentPoint = mousePosition;
			Cursor.Current = ( ToolOptions.Left == this.resizeEdge || ToolOptions.Right == this.resizeEdge ) ? Cursors.SizeWE : Cursors.SizeNS;

			this.DirtyChildElements();
		}

		/// <summary>
		/// Ends resizing a tool: its width becomes the width of the outline.
		/// </summary>
		internal void EndFocusedToolDrag()
		{
			ToolBase tool = this.toolBeingResized;

			if ( null == tool )
				return;

			int width = this.GetResizedToolWidth();

			this.ResizeAbort();

			if ( width > 0 && width != tool.WidthResolved )
			{
				tool.SharedProps.Width = width;
				this.OnToolsCollectionChanged( tool.ParentCollection );
			}
		}

		/// <summary>
		/// Stops resizing a tool without changing it.
		/// </summary>
		internal void ResizeAbort()
		{
			this.toolBeingResized	= null;
			this.resizeEdge	= ToolOptions.None;
			this.SetToolbarCapture( false );
			Cursor.Current		= Cursors.Default;

			this.DirtyChildElements();
		}

		/// <summary>
		/// Draws the outline of the size that the tool being resized will get.
		/// </summary>
		internal void DrawToolbarSizeOutline( Control control, ref UIElementDrawParams drawParams )
		{
			ToolBase tool = this.toolBeingResized;

			if ( null == tool || null == tool.UIElement || tool.UIElement.Control != control )
				return;

			Rectangle rect = tool.UIElement.Rect;
			int width = this.GetResizedToolWidth();

			if ( ToolOptions.Left == this.resizeEdge )
				rect = new Rectangle( rect.Right - width, rect.Top, width, rect.Height );
			else
				rect.Width = width;

			using ( Pen pen = new Pen( SystemColors.ControlText, 2 ) )
				drawParams.Graphics.DrawRectangle( pen, rect.X + 1, rect.Y + 1, rect.Width - 2, rect.Height - 2 );
		}

		private int GetResizedToolWidth()
		{
			int delta = this.dragCurrentPoint.X - this.dragStartPoint.X;

			if ( ToolOptions.Left == this.resizeEdge )
				delta = -delta;

			return Math.Max( ToolBase.DefaultWidth, this.clientBounds.Width + delta );
		}

		#endregion Customizing with the mouse

		#region Activation and editing

		/// <summary>
		/// The tool tip goes away when no tool is active any more. A tool that becomes active keeps
		/// the tip that it showed when the pointer entered it, before it was activated.
		/// </summary>
		private void OnActiveToolChanged()
		{
			if ( null == this.activeTool )
				this.HideToolTip();
		}

		/// <summary>
		/// Ends the edit mode of the tool whose editor is in edit mode, so that only one editor
		/// edits at a time.
		/// </summary>
		private void ExitFormOnlyEditMode()
		{
			ToolBase tool = this.hoveredTool;

			if ( null == tool )
				return;

			EmbeddableEditorBase editor = tool.Editor;

			if ( null != editor && editor.IsInEditMode )
				editor.ExitEditMode( true, true );

			this.hoveredTool = null;
		}

		/// <summary>
		/// After the editor of the edited tool left edit mode: its dropdown is closed and the tool
		/// stops being active.
		/// </summary>
		private void CloseEditor()
		{
			ToolBase tool = this.ToolBeingEdited;

			if ( null == tool )
				return;

			EmbeddableEditorBase editor = tool.Editor;

			if ( null != editor && editor.IsDroppedDown )
				editor.CloseUp();

			if ( this.activeTool == tool && ( null == editor || !editor.IsInEditMode ) )
				this.ActivateTool( null, false, true );
		}

		/// <summary>
		/// Moves the control of a control container tool into the dock area that shows the tool, or
		/// takes it out of any parent.
		/// </summary>
		private void SetContainedControlParent( Control control, UltraToolbarsDockArea dockArea, ToolBase controlTool )
		{
			if ( null == control || control.Parent == dockArea )
				return;

			control.Parent = dockArea;
			control.Visible = null != dockArea;

			if ( null != dockArea )
				controlTool.InternalSetToolWithContainedControl( controlTool );
		}

		/// <summary>
		/// While the customize dialog is open, an activation change outside the dropdowns closes the
		/// tool context menu of the dialog.
		/// </summary>
		private void CustomizeDialog_OutsideDropDownActivationChanged( object sender, EventArgs e )
		{
			if ( null != this.customizeDialog )
				this.customizeDialog.CloseContextMenu();
		}

		/// <summary>
		/// Redraws the toolbars whose tools drew a wider border while their toolbar had the
		/// keyboard capture.
		/// </summary>
		internal void ClearCachedBorderStylesGoingToGrow()
		{
			this.DirtyChildElements();
		}

		/// <summary>
		/// Redraws the toolbars and menus with the colors of the current style and system settings.
		/// </summary>
		private void InvalidateColorTable()
		{
			this.DirtyChildElements();
			this.InvalidateControls();
		}

		#endregion Activation and editing

		#region Layout loading

		/// <summary>
		/// Before a loaded layout replaces the toolbars, each current toolbar records its dock
		/// position and leaves its dock area or floating window.
		/// </summary>
		private void SaveToolbarSettings( UltraToolbar toolbar )
		{
			toolbar.CloseMenuAgents();

			if ( DockedPosition.Floating != toolbar.DockedPosition )
				toolbar.SaveLastDockPosition();

			this.UndockToolbar( toolbar );
		}

		/// <summary>
		/// Gives a floating toolbar found at design time the floating location it will open at.
		/// </summary>
		private void InitializeFloatingToolbarLocation( UltraToolbar toolbar )
		{
			if ( Point.Empty == toolbar.FloatingLocation )
				toolbar.SetFloatingLocationInternal( this.GetFloatingLocation( toolbar ) );
		}

		#endregion Layout loading

		#region MDI

		/// <summary>
		/// Forgets the merged MDI child manager: the merged tools and toolbars are released and the
		/// window buttons updated.
		/// </summary>
		internal void ResetActiveMdiChildManager()
		{
			if ( null != this.activeMdiChildManager )
			{
				this.ResetMdiMergeState();
				this.activeMdiChildManager = null;
			}

			this.newMdiChildInitializing = null;

			this.UpdateMdiChildWindowButtons();
			this.DirtyChildElements();
		}

		/// <summary>
		/// The active MDI child is gone or no longer maximized: the main menu bar stops showing its
		/// system menu.
		/// </summary>
		private void OnMdiChildMenu()
		{
			if ( null != this.systemMenu )
			{
				this.systemMenu = null;
				this.DirtyChildElements();
			}
		}

		/// <summary>
		/// Called before the MDI client handles an activation or destruction of a child: open popups
		/// and edit modes end first.
		/// </summary>
		internal void PrepareForMdiSysCommand()
		{
			this.ExitActiveEditModes();
			this.PopupManager.DismissAllPopups();
		}

		#endregion MDI

		#region Mouse hook and message filter

		/// <summary>
		/// Passes a message of the thread mouse hook to the handlers of <see cref="MouseHook"/>.
		/// </summary>
		private static void OnMouseHookEvent( MouseHookEventArgs e )
		{
			MouseHookEventHandler handler = mouseHookHandler;

			if ( null != handler )
				handler( null, e );
		}

		private const int WM_KEYDOWN		= 0x0100;
		private const int WM_CHAR			= 0x0102;
		private const int WM_SYSKEYDOWN		= 0x0104;
		private const int WM_SYSCHAR		= 0x0106;

		/// <summary>
		/// Keyboard handling of the toolbars for the form of the manager: shortcut keys run their
		/// tool, Alt with a letter (or a letter while a toolbar has the keyboard) picks the tool of
		/// that access key, Escape cancels the open menu or edit, the arrow keys move between
		/// tools; a mouse down elsewhere releases the toolbar with the keyboard.
		/// </summary>
		/// <returns>True when the message was used and must not reach its window.</returns>
		public bool PreFilterMessage( ref Message m )
		{
			switch ( m.Msg )
			{
				case WM_KEYDOWN:
				case WM_SYSKEYDOWN:
				{
					if ( this.Customizing || this.IsDesignMode || !this.IsFormActive )
						return false;

					Keys keyCode = (Keys)( (int)m.WParam.ToInt64() ) & Keys.KeyCode;
					Keys modifiers = Control.ModifierKeys;

					if ( Keys.Escape == keyCode )
						return this.TryCancelActiveOperation();

					ToolBase tool = this.Tools.FindByShortcut( (int)keyCode, modifiers );

					if ( null == tool && null != this.SystemMenu )
						tool = this.SystemMenu.Tools.FindByShortcut( (int)keyCode, modifiers );

					if ( null != tool )
					{
						tool.OnShortcutKeyPressed();
						return true;
					}

					return this.ProcessToolKeyInput( keyCode | modifiers );
				}

				case WM_SYSCHAR:
					if ( this.Customizing || this.IsDesignMode )
						return false;

					return this.ProcessMnemonicKey( (char)( (int)m.WParam.ToInt64() ) );

				case WM_CHAR:
					if ( this.Customizing || this.IsDesignMode || null == this.ToolbarWithCapture )
						return false;

					return this.ProcessMnemonicKey( (char)( (int)m.WParam.ToInt64() ) );

				case NativeWindowMethods.WM_LBUTTONDOWN:
				case NativeWindowMethods.WM_RBUTTONDOWN:
				case NativeWindowMethods.WM_MBUTTONDOWN:
				case NativeWindowMethods.WM_NCLBUTTONDOWN:
				case NativeWindowMethods.WM_NCRBUTTONDOWN:
				case NativeWindowMethods.WM_NCMBUTTONDOWN:
					this.FilterToolbarCaptureMessage( ref m );
					break;
			}

			return false;
		}

		#endregion Mouse hook and message filter
	}
}
