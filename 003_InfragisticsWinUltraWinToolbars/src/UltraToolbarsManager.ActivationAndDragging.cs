/*
 * Part of the toolbars manager. It works out the transparent-colour remap for tool images and
 * finds the floating windows and UI elements that show a tool, toolbar or menu. It also manages
 * which tool is active and raises the related events, and it re-parents controls hosted by
 * control-container tools. Three mouse-driven drags are handled here: tearing a toolbar off a
 * menu, dragging a tool while customizing, and dragging a toolbar between rows. Each drag is
 * driven by a Begin, Update and End method that share manager fields. The Begin method sets the
 * drag field, and that field also steers the mouse handlers to the matching Update and End calls.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;
using System.Security;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars.Design;


namespace Infragistics.Win.UltraWinToolbars
{
	#region UltraToolbarsManager




	public partial class UltraToolbarsManager : UltraComponentControlManagerBase, Infragistics.Shared.IUltraLicensedComponent, ISupportInitialize, IToolsCollectionOwner, IExtenderProvider, IMessageFilter, IImageListProvider
	{
		#region Image transparency

		/// <summary>
		/// Returns one ColorMap that turns the resolved transparent colour into Color.Transparent,
		/// or null if the image is null or no transparent colour applies. For an Image instance
		/// only the manager's ImageTransparentColor is used. For any other value, such as an
		/// image-list index, a TransparentColor set on the chosen image list overrides it.
		/// </summary>
		internal ColorMap GetTransparentColorMap( object image, bool isOnToolbar, DefaultableBoolean useToolbarImageList )
		{
			if ( image == null )
				return null;

			Color transparentColor = this.ImageTransparentColor;
			ImageList imageList;
			ColorMap colorMap;

			if ( !( image is Image ) )
			{
				imageList = null;

				// True prefers the small list if it holds images and otherwise falls back to the
				// large list, even when that list is null or empty. False does the same the other
				// way round. Default picks the resolved toolbar or menu list from isOnToolbar.
				switch ( useToolbarImageList )
				{
					case DefaultableBoolean.True:
						if ( this.imageListSmall != null && this.imageListSmall.Images.Count > 0 )
							imageList = this.imageListSmall;
						else
							imageList = this.imageListLarge;
						break;
					case DefaultableBoolean.False:
						if ( this.imageListLarge != null && this.imageListLarge.Images.Count > 0 )
							imageList = this.imageListLarge;
						else
							imageList = this.imageListSmall;
						break;
					default:
						if ( isOnToolbar )
							imageList = this.ImageListToolbarResolved;
						else
							imageList = this.ImageListMenuResolved;
						break;
				}

				// Color.Transparent on the image list counts as unset, so the manager-level colour
				// is kept in that case.
				if ( imageList != null && imageList.TransparentColor != Color.Transparent )
					transparentColor = imageList.TransparentColor;
			}

			// With no colour to replace, no remap is needed, and null tells callers to draw
			// without one.
			if ( transparentColor == Color.Transparent )
				return null;

			colorMap = new ColorMap();
			colorMap.NewColor = Color.Transparent;
			colorMap.OldColor = transparentColor;
			return colorMap;
		}

		/// <summary>
		/// Same as CreateColorMapArray with the image-list choice left at Default, so the toolbar
		/// or menu list is picked by isOnToolbar.
		/// </summary>
		internal ColorMap[] GetColorMaps( object image, bool isOnToolbar )
		{
			return this.CreateColorMapArray( image, isOnToolbar, DefaultableBoolean.Default );
		}

		/// <summary>
		/// Wraps the single map in a one-element array, the form that GDI+ remap tables take. When
		/// no map applies, null passes through unchanged.
		/// </summary>
		internal ColorMap[] CreateColorMapArray( object image, bool isOnToolbar, DefaultableBoolean useToolbarImageList )
		{
			ColorMap colorMap = this.GetTransparentColorMap( image, isOnToolbar, useToolbarImageList );

			if ( colorMap == null )
				return null;

			ColorMap[] colorMaps = new ColorMap[1];
			colorMaps[0] = colorMap;
			return colorMaps;
		}

		#endregion // Image transparency

		#region Floating windows

		/// <summary>
		/// Linear search by toolbar. Returns null if no floating window shows the toolbar or the
		/// floating-window list has not been created.
		/// </summary>
		internal FloatingToolbarWindowBase FindFloatingWindow( UltraToolbar toolbar )
		{
			if ( this.floatingWindows != null )
			{
				foreach ( FloatingToolbarWindowBase window in this.FloatingWindows )
				{
					if ( window.Toolbar == toolbar )
						return window;
				}
			}

			return null;
		}

		/// <summary>
		/// While this toolbar is being dragged, the location is the mouse position minus the grab
		/// offset, so the window keeps the point where it was grabbed. This branch also resets
		/// dragStartPoint. Otherwise the stored FloatingLocation is used.
		/// </summary>
		internal Point GetFloatingLocation( UltraToolbar toolbar )
		{
			Point location = Point.Empty;

			if ( this.toolbarBeingDragged == toolbar )
			{
				location = Control.MousePosition;
				this.dragStartPoint = location;
				location.Offset( -this.dragOffset.X, -this.dragOffset.Y );
			}
			else
			{
				location = toolbar.FloatingLocation;

				// Point.Empty is (0,0), so a stored location at the exact screen origin also
				// counts as unset. With no container, (0,0) is returned.
				if ( location == Point.Empty )
				{
					ContainerControl container = this.GetContainerControl();

					if ( container != null )
					{
						// Cascade new floating windows from a third into the container.
						Point pt = container.PointToScreen( Point.Empty );
						pt.X = pt.X + container.Size.Width / 3;
						pt.Y = pt.Y + container.Size.Height / 3;

						// Each existing floating window shifts the new one by one caption height
						// plus 2. Example: container at screen (100,100), size 600x300, caption
						// height 18, two windows open. The result is x = 100+200+40 = 340 and y =
						// 100+100+40 = 240.
						int count = this.FloatingWindows.Count;
						pt.X += count * ( this.FloatingToolbarCaptionHeight + 2 );
						pt.Y += count * ( this.FloatingToolbarCaptionHeight + 2 );
						location = pt;
					}
				}
			}

			return location;
		}

		#endregion // Floating windows

		#region Tool and element lookup

		/// <summary>
		/// MDI merge tools are looked up in MergedTools by interned lowercase key and underlying
		/// tool type id. Other tools map to the root Tools entry with the same key. Returns null
		/// when the key is not among the root tools.
		/// </summary>
		internal ToolBase ResolveMdiTool( ToolBase tool )
		{
			if ( tool.IsMdiMergeTool )
				return this.MergedTools[ ((IKeyedSubObjectEx)tool).KeyLowercaseInterned, tool.UnderlyingToolTypeID ];

			if ( this.rootTools.Exists( tool.Key ) )
				return this.Tools[ tool.Key ];

			return null;
		}

		/// <summary>
		/// Searches for the first element of the given type and context. For a merged child tool
		/// attached to a parent tool, the search is handed to the parent manager. Otherwise it
		/// tries the open quick-customize parts of the context's toolbar, then that toolbar's
		/// floating window or docked area. Without a menu context it then scans the four dock areas
		/// and every floating window. Popup controls are searched last. Returns null if nothing
		/// matches.
		/// </summary>
		internal UIElement FindDescendantUIElement( Type type, object context )
		{
			UIElement element = null;
			ToolBase tool = context as ToolBase;
			UltraToolbar toolbar = context as UltraToolbar;
			PopupMenuTool menu = context as PopupMenuTool;

			if ( tool != null )
			{
				if ( this.parentManager != null && this.IsMdiMerged && tool.AttachedParentTool != null )
					return this.parentManager.FindDescendantUIElement( type, tool.AttachedParentTool );

				// A tool's owning toolbar and menu replace those taken from the context, so the
				// container-level search below runs. The original context is still what
				// GetDescendant matches on.
				toolbar = tool.OwningToolbar;
				menu = tool.OwningMenu;
			}

			if ( toolbar != null )
			{
				if ( toolbar.RootToolbars != null )
				{
					QuickCustomizeTool2 openTool = null;

					// Only the first root toolbar with an open quick-customize tool is searched.
					// Its bumped-tools dock area comes first, then its popup element.
					for ( int i = 0; i < toolbar.RootToolbars.Length; i++ )
					{
						if ( toolbar.RootToolbars[i].QuickCustomizeTool.IsOpen )
						{
							openTool = toolbar.RootToolbars[i].QuickCustomizeTool;
							break;
						}
					}

					if ( openTool != null )
					{
						UltraToolbarsDockArea bumpedToolsDockArea = ((QuickCustomizeMenuAgent)openTool.MenuAgent).BumpedToolsDockArea;

						if ( bumpedToolsDockArea != null )
						{
							element = bumpedToolsDockArea.ControlElement.GetDescendant( type, context );

							if ( element != null )
								return element;
						}

						QuickCustomizePopupControl popupControl = openTool.MenuAgent.PopupControl as QuickCustomizePopupControl;

						if ( popupControl != null )
						{
							QuickCustomizePopupControlUIElement popupElement = popupControl.UIElement;

							if ( popupElement != null )
							{
								element = popupElement.GetDescendant( type, context );

								if ( element != null )
									return element;
							}
						}
					}
				}

				if ( toolbar.DockedPosition == DockedPosition.Floating )
				{
					FloatingToolbarWindowBase window = this.FindFloatingWindow( toolbar );

					if ( window != null )
					{
						element = window.DockArea.ControlElement.GetDescendant( type, context );

						if ( element != null )
							return element;

						element = window.UIElement.GetDescendant( type, context );

						if ( element != null )
							return element;
					}
				}
				else
				{
					// A docked position cast to int indexes dockAreas, the same 0 to 3 range the
					// loop below walks.
					element = this.dockAreas[ (int)toolbar.DockedPosition ].ControlElement.GetDescendant( type, context );

					if ( element != null )
						return element;
				}
			}

			// When a menu is known, the dock areas and floating windows are skipped and only popup
			// controls are searched.
			if ( menu == null )
			{
				for ( int i = 0; i < 4; i++ )
				{
					element = this.dockAreas[i].ControlElement.GetDescendant( type, context );

					if ( element != null )
						return element;
				}

				foreach ( FloatingToolbarWindowBase window in this.FloatingWindows )
				{
					element = window.DockArea.ControlElement.GetDescendant( type, context );

					if ( element != null )
						return element;
				}
			}

			foreach ( PopupControlBase popupControl in this.PopupControls )
			{
				if ( popupControl != null )
				{
					element = popupControl.ControlElement.GetDescendant( type, context );

					if ( element != null )
						return element;

					// Some popups host a dock area as their first child control, and that dock
					// area's elements are searched as well.
					if ( popupControl.Controls.Count > 0 && popupControl.Controls[0] is UltraToolbarsDockArea )
					{
						UltraToolbarsDockArea dockArea = popupControl.Controls[0] as UltraToolbarsDockArea;

						if ( dockArea != null )
						{
							element = dockArea.ControlElement.GetDescendant( type, context );

							if ( element != null )
								return element;
						}
					}
				}
			}

			return element;
		}

		#endregion // Tool and element lookup

		#region Dialogs and tooltips

		/// <summary>
		/// The tooltip is disposed and its field cleared, so the next tooltip shown is a new
		/// instance.
		/// </summary>
		internal void HideToolTip()
		{
			if ( this.toolTip != null )
			{
				this.toolTip.Hide();
				this.toolTip.Dispose();
				this.toolTip = null;
			}
		}

		/// <summary>
		/// Both dialogs are shown modally with the container control as owner, and they return once
		/// closed.
		/// </summary>
		internal void ShowCustomizeDialog()
		{
			ToolbarSettingsDialog dialog = new ToolbarSettingsDialog( this );
			dialog.ShowDialog( this.GetContainerControl() );
		}

		internal void ShowToolbarsListDialog()
		{
			ImportToolbarControlsDialog dialog = new ImportToolbarControlsDialog( this );
			dialog.ShowDialog( this.GetContainerControl() );
		}

		#endregion // Dialogs and tooltips

		#region Tool activation

		/// <summary>
		/// Thin wrapper that never releases toolbar capture, so activation can be refused while
		/// another toolbar holds capture.
		/// </summary>
		internal void ActivateTool( ToolBase tool, bool activate, bool clearPendingTool )
		{
			this.SetActiveTool( tool, activate, clearPendingTool, false );
		}

		/// <summary>
		/// Order of checks: a disabled tool is never activated, and at design time nothing changes
		/// unless customizing. A pending tool other than this one blocks the call, and activation
		/// is refused while the toolbar list menu is open. After these come the capture rules and
		/// the cancelable BeforeToolActivate, raised for tools that are not special. Then the old
		/// tool is deactivated, the new one stored, AfterToolActivate raised, and the tool
		/// repainted before OnActiveToolChanged.
		/// </summary>
		internal void SetActiveTool( ToolBase tool, bool activate, bool clearPendingTool, bool releaseCapture )
		{
			if ( activate && tool != null && !tool.EnabledResolved )
				return;

			// Clearing the pending tool here, before the check below, lets a call with
			// clearPendingTool go ahead for any tool.
			if ( clearPendingTool && this.hoveredTool != null )
				this.hoveredTool = null;

			if ( base.DesignMode && !this.Customizing )
				return;

			// A tool set through SetPendingTool blocks activation and deactivation of every other
			// tool until it is cleared.
			if ( this.hoveredTool != null && this.hoveredTool != tool )
				return;

			if ( activate && this.ToolbarListMenuAgent.IsOpen )
				return;

			if ( tool != null )
			{
				// Keeps the selected item of an open quick-customize menu in step with the toolbar
				// tool being activated.
				if ( activate && tool.OwnerIsToolbar && tool.OwningToolbar.MainRootToolbar != null && tool.OwningToolbar.MainRootToolbar.QuickCustomizeTool.IsOpen )
				{
					MenuItemBase item = tool.OwningToolbar.MainRootToolbar.QuickCustomizeTool.MenuAgent.FindMenuItem( tool );
					tool.OwningToolbar.MainRootToolbar.QuickCustomizeTool.MenuAgent.SetSelectedItem( item, true );
				}
			}

			// While a toolbar has capture, a tool whose ultimate owner is not that toolbar is
			// refused, unless releaseCapture is set, in which case capture is dropped first. Tools
			// owned by a tearaway toolbar, or by a toolbar with RootToolbars, skip this check.
			if ( this.ToolbarWithCapture != null )
			{
				if ( activate )
				{
					object owner = tool != null ? tool.UltimateOwner : null;

					if ( owner == null || !( owner is UltraToolbar ) || ( ((UltraToolbar)owner).TearawayToolOwner == null && ((UltraToolbar)owner).RootToolbars == null ) )
					{
						if ( owner == null || !owner.Equals( this.ToolbarWithCapture ) )
						{
							if ( releaseCapture )
								this.ToolbarWithCapture = null;
							else
								return;
						}
					}
				}
			}

			if ( activate )
			{
				// Activating the tool that is already active returns early, so its events are not
				// raised twice.
				if ( this.activeTool == tool )
					return;

				if ( tool != null && !tool.IsSpecialTool )
				{
					CancelableToolEventArgs e = new CancelableToolEventArgs( tool );
					this.RaiseToolbarEvent( ToolbarEventIds.BeforeToolActivate, e );

					if ( e.Cancel )
						return;
				}
			}

			// Deactivation always targets the current active tool, not the argument. So
			// activate=false with any tool clears whatever is active.
			if ( this.activeTool != null )
			{
				ToolBase previousTool = this.activeTool;
				this.activeTool.OnDeactivate();

				if ( !previousTool.IsSpecialTool )
					this.RaiseToolbarEvent( ToolbarEventIds.AfterToolDeactivate, new ToolEventArgs( previousTool ) );
			}

			if ( activate )
			{
				// Stops the dropdown close-up timer for toolbar-owned tools, so it cannot fire
				// against the newly activated tool.
				if ( tool != null && tool.OwnerIsToolbar )
					this.DropdownCloseupManager.StopTimer();

				this.activeTool = tool;

				if ( tool != null && !tool.IsSpecialTool )
					this.RaiseToolbarEvent( ToolbarEventIds.AfterToolActivate, new ToolEventArgs( tool ) );
			}
			else
			{
				this.activeTool = null;
			}

			// Menu tools repaint by dirtying their element's children, and toolbar tools by
			// dirtying their own element.
			if ( tool != null )
			{
				tool.AttachToUnderlyingTool();

				if ( tool.OwnerIsMenu )
				{
					UIElement element = tool.UIElement;

					if ( element != null )
						element.DirtyChildElements();
				}
				else if ( tool.OwnerIsToolbar )
				{
					tool.DirtyUIElement();
				}
			}

			this.OnActiveToolChanged();
		}

		/// <summary>
		/// hasParentManager becomes true on the first non-null manager and stays true even if null
		/// is passed later.
		/// </summary>
		internal void SetParentManager( UltraToolbarsManager manager )
		{
			this.parentManager = manager;

			if ( manager != null )
				this.hasParentManager = true;
		}

		/// <summary>
		/// Sets the tool that SetActiveTool lets through while other tools are blocked; passing
		/// null removes the block.
		/// </summary>
		internal void SetPendingTool( ToolBase tool )
		{
			this.hoveredTool = tool;
		}

		#endregion // Tool activation

		#region Contained controls

		/// <summary>
		/// Moves controlTool's hosted control into the dock area that shows tool's element and
		/// returns the tool that now hosts it. Returns null without change when controlTool has no
		/// control or is not a control container, or when the two tools have different SharedProps.
		/// If dockArea is given but the element sits elsewhere, nothing moves and the current host
		/// is returned. With no element or no dock area, the control is detached and null is
		/// returned.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		internal ToolBase AttachContainedControl( ToolBase tool, ToolBase controlTool, UltraToolbarsDockArea dockArea )
		{
			if ( controlTool == null || controlTool.Control == null || !controlTool.IsControlContainer )
				return null;

			if ( tool != null && tool.SharedProps != controlTool.SharedProps )
				return null;

			ToolBase currentTool = controlTool.ToolWithContainedControl;
			ToolBase targetTool = tool;

			if ( targetTool != null )
			{
				UIElement element = targetTool.UIElement;

				if ( element == null )
				{
					dockArea = null;
				}
				else if ( dockArea != null )
				{
					if ( element.Control != dockArea )
						return currentTool;
				}
				else
				{
					dockArea = element.Control as UltraToolbarsDockArea;
				}

				if ( dockArea == null )
				{
					targetTool = null;
				}
				else
				{
					this.SetContainedControlParent( targetTool.Control, dockArea, controlTool );

					// Inside popup control containers the control is offset by the menu border
					// thickness on both axes, so it sits within the menu border.
					if ( targetTool != null && targetTool.PopupTool is PopupControlContainerToolBase && targetTool.Control != null )
						targetTool.Control.Location = new Point( this.Metrics.MenuBorderThickness, this.Metrics.MenuBorderThickness );
				}
			}

			// No host was found, so the control's parent is cleared.
			if ( targetTool == null )
				this.SetContainedControlParent( controlTool.Control, null, controlTool );

			return targetTool;
		}

		#endregion // Contained controls

		#region State properties

		internal bool IsDesignMode
		{
			get
			{
				return base.DesignMode;
			}
		}

		/// <summary>
		/// True when the active form is the owner form, one of this manager's floating windows, or
		/// a form owned directly or through a chain of owners by the owner form. A UI permission is
		/// asserted before Form.ActiveForm is read. Any exception gives false.
		/// </summary>
		internal bool IsFormActive
		{
			get
			{
				try
				{
					UIPermission permission = new UIPermission( UIPermissionWindow.SafeTopLevelWindows );
					permission.Assert();

					Form activeForm = Form.ActiveForm;

					if ( activeForm != null )
					{
						Form ownerForm = this.GetOwnerForm();

						if ( activeForm == ownerForm )
							return true;

						if ( this.floatingWindows != null )
						{
							foreach ( FloatingToolbarWindowBase window in this.floatingWindows )
							{
								if ( window == activeForm )
									return true;
							}
						}

						for ( Form form = activeForm.Owner; form != null; form = form.Owner )
						{
							if ( form == ownerForm )
								return true;
						}
					}
				}
				catch ( Exception )
				{
				}

				return false;
			}
		}

		/// <summary>
		/// These predicates compare against the fields set by the Begin methods. A null argument
		/// gives false because the field is checked for null first.
		/// </summary>
		internal bool IsToolbarDragSource( UltraToolbar toolbar )
		{
			return this.toolbarBeingDragged != null && this.toolbarBeingDragged == toolbar;
		}

		internal bool IsTearawayDragSource( TearawayToolBase tool )
		{
			return this.tearawayTool != null && this.tearawayTool == tool;
		}

		internal bool IsToolBeingDragged()
		{
			return this.draggedTool != null;
		}

		internal bool IsToolDragSource( ToolBase tool )
		{
			return this.draggedTool != null && this.draggedTool == tool;
		}

		#endregion // State properties

		#region Drawing helpers

		internal static Color LightenColor( Color color )
		{
			return LightenColorBy( color, 5 );
		}

		/// <summary>
		/// Adds amount to each channel and caps it at 255. The three-argument FromArgb makes the
		/// result opaque. Example: (250,100,0) by 5 gives (255,105,5).
		/// </summary>
		internal static Color LightenColorBy( Color color, int amount )
		{
			return Color.FromArgb( Math.Min( color.R + amount, 255 ), Math.Min( color.G + amount, 255 ), Math.Min( color.B + amount, 255 ) );
		}

		/// <summary>
		/// The font is the given one if any. Without a container it is Control.DefaultFont.
		/// Otherwise it is the appearance font built on MenuFont, which is disposed afterward only
		/// when created here. Mnemonic ampersands are measured as underlines, with no wrapping
		/// below 10000 pixels. Example: 40.2 pixels rounds up to 41, padding makes 44, and a bold
		/// font makes 51.
		/// </summary>
		internal Size MeasureTextSize( AppearanceData appearance, Font font, string text )
		{
			Graphics graphics = DrawUtility.CreateReferenceGraphics( this.DockWithinContainer );
			Font measureFont;
			bool disposeFont = false;

			if ( font != null )
			{
				measureFont = font;
			}
			else if ( this.DockWithinContainer == null )
			{
				measureFont = Control.DefaultFont;
			}
			else
			{
				measureFont = appearance.CreateFont( this.MenuFont );

				if ( measureFont == null )
					measureFont = this.MenuFont;
				else
					disposeFont = true;
			}

			Size size;
			StringFormat format = new StringFormat();
			format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
			size = Size.Ceiling( graphics.MeasureString( text, measureFont, 10000, format ) );
			size.Width += 3;

			if ( measureFont.Bold )
				size.Width += 7;

			graphics.Dispose();

			if ( disposeFont )
				measureFont.Dispose();

			return size;
		}

		#endregion // Drawing helpers

		#region Mouse handling

		/// <summary>
		/// Deliberately empty; drags start through the Begin methods, not here.
		/// </summary>
		internal void HandleMouseDown( MouseEventArgs e )
		{
		}

		/// <summary>
		/// Only one drag is updated per move, in this priority: tool drag, then tool resize, then
		/// toolbar drag. Tearaway drags are not dispatched here.
		/// </summary>
		internal void HandleMouseMove( MouseEventArgs e )
		{
			if ( this.draggedTool != null )
			{
				this.UpdateToolDrag();
				return;
			}

			if ( this.toolBeingResized != null )
			{
				this.UpdateFocusedToolDrag();
				return;
			}

			if ( this.toolbarBeingDragged != null )
				this.UpdateToolbarDrag();
		}

		/// <summary>
		/// Ends at most one drag, with the same priority as HandleMouseMove.
		/// </summary>
		internal void HandleMouseUp( MouseEventArgs e )
		{
			if ( this.draggedTool != null )
			{
				this.EndToolDrag();
				return;
			}

			if ( this.toolBeingResized != null )
			{
				this.EndFocusedToolDrag();
				return;
			}

			if ( this.toolbarBeingDragged != null )
				this.EndToolbarDrag();
		}

		#endregion // Mouse handling

		#region Tearaway dragging

		/// <summary>
		/// Starts a tear-off of a tearaway tool's toolbar. isCaptured means the mouse is still
		/// inside dropBounds and the toolbar has not floated yet.
		/// </summary>
		internal void BeginTearawayDrag( TearawayToolBase tool, Point offset, Rectangle dropBounds )
		{
			// The current toolbar with capture is kept so EndTearawayDrag can restore it when the tear-off
			// is abandoned.
			this.toolbarWithCaptureBeforeTearaway = this.toolbarWithCapture;
			this.toolbarWithCapture = null;
			// Passing null with clearPendingTool deactivates the current tool and drops any
			// pending tool.
			this.ActivateTool( null, true, true );
			this.tearawayOffset = offset;
			this.tearawayTool = tool;
			this.tearawayStartPoint = Control.MousePosition;
			this.dropBounds = dropBounds;
			this.isCaptured = true;
			this.RaiseToolbarEvent( ToolbarEventIds.ToolbarModified, new ToolbarModifiedEventArgs( tool.TearawayToolbar, ToolbarChangeType.StartDrag ) );
		}

		/// <summary>
		/// Switches between two states: captured inside dropBounds, or floating and following the
		/// mouse. A mouse that has not moved from the start point is ignored.
		/// </summary>
		internal void UpdateTearawayDrag()
		{
			Point location = Point.Empty;

			if ( this.tearawayTool == null )
				return;

			Point mousePosition = Control.MousePosition;

			if ( mousePosition == this.tearawayStartPoint )
				return;

			if ( this.isCaptured )
			{
				if ( !this.dropBounds.Contains( mousePosition ) )
				{
					// The mouse has left the menu, so float the tearaway toolbar.
					this.isCaptured = false;
					UltraToolbar toolbar = this.tearawayTool.TearawayToolbar;

					if ( !toolbar.VisibleResolved || toolbar.DockedPosition != DockedPosition.Floating )
						toolbar.ChangeDockedPosition( DockedPosition.Floating );

					// Keeps the grab offset: mouse (500,300) with offset (10,8) puts the window at
					// (490,292).
					location = mousePosition;
					location.Offset( -this.tearawayOffset.X, -this.tearawayOffset.Y );
					// The floating window is expected to exist once the toolbar has been set to
					// Floating.
					this.FindFloatingWindow( toolbar ).Location = location;

					if ( !toolbar.VisibleResolved )
						toolbar.Visible = true;

					this.tearawayTool.MenuAgent.HideDropDown();

					UltraToolbarsDockArea dockArea = this.GetDockAreaForToolbar( toolbar );

					if ( dockArea != null )
						dockArea.SetToolContainers( toolbar, true );
				}

				return;
			}

			// Moving back inside dropBounds hides the toolbar, restores the dropdown and returns
			// to the captured state. This happens only for tools owned by a menu or toolbar.
			if ( this.tearawayTool.OwnerIsMenu || this.tearawayTool.OwnerIsToolbar )
			{
				if ( this.dropBounds.Contains( mousePosition ) )
				{
					UltraToolbar toolbar = this.tearawayTool.TearawayToolbar;
					toolbar.Visible = false;
					this.tearawayTool.MenuAgent.RestoreDropDown();
					this.isCaptured = true;
					return;
				}
			}

			location = mousePosition;
			location.Offset( -this.tearawayOffset.X, -this.tearawayOffset.Y );
			this.FindFloatingWindow( this.tearawayTool.TearawayToolbar ).Location = location;
		}

		/// <summary>
		/// Needs tearawayTool to still be set, since every step reads it. The field is cleared
		/// last, which turns IsTearawayDragSource false.
		/// </summary>
		internal void EndTearawayDrag()
		{
			Cursor.Current = Cursors.Default;
			this.RaiseToolbarEvent( ToolbarEventIds.ToolbarModified, new ToolbarModifiedEventArgs( this.tearawayTool.TearawayToolbar, ToolbarChangeType.EndDrag ) );

			// If the dropdown stayed hidden the toolbar was torn off, so all popups close;
			// otherwise the toolbar that had capture before the drag gets it back.
			if ( this.tearawayTool.MenuAgent.IsDropDownHidden )
			{
				this.PopupManager.CloseAllPopups();
				this.toolbarWithCapture = null;
			}
			else
			{
				this.toolbarWithCapture = this.toolbarWithCaptureBeforeTearaway;
			}

			if ( this.tearawayTool.OwnerIsToolbar )
				this.tearawayTool.OwningToolbar.SaveLastDockPosition();

			this.tearawayTool = null;
		}

		#endregion // Tearaway dragging

		#region Tool dragging

		/// <summary>
		/// Works only while the customize dialog is open. The dialog buttons are cleared during the
		/// drag and restored by EndToolDrag.
		/// </summary>
		internal void BeginToolDrag( ToolBase tool )
		{
			if ( this.customizeDialog == null )
				return;

			this.SetToolbarCapture( true );
			this.customizeDialog.ClearDialogButtons();
			this.draggedTool = tool;
			this.clickPoint = Control.MousePosition;
			this.toolDragWithinThreshold = true;
			this.ComputeDragPoint( Control.MousePosition );
		}

		/// <summary>
		/// Two phases. Until the mouse leaves a small square around dragStartPoint, the only action
		/// is closing the dragged tool's open popup when the square is left. After that, hovering
		/// closes or opens popups under the drag point and the cursor is updated.
		/// </summary>
		internal void UpdateToolDrag()
		{
			if ( this.draggedTool == null )
				return;

			Point mousePosition = Control.MousePosition;

			if ( mousePosition == this.clickPoint )
				return;

			this.ComputeDragPoint( mousePosition );

			if ( this.toolDragWithinThreshold )
			{
				int threshold = 2;
				// The 4x4 rectangle contains x and y from start-2 to start+1. Example: start
				// (100,100); moving to (102,100) leaves it and ends the threshold phase.
				Rectangle dragRect = new Rectangle( this.dragStartPoint.X - threshold, this.dragStartPoint.Y - threshold, threshold * 2, threshold * 2 );

				if ( !dragRect.Contains( mousePosition ) )
				{
					this.toolDragWithinThreshold = false;
					this.UpdateCustomizeCursor( mousePosition );

					PopupToolBase popupTool = this.draggedTool.PopupTool;

					if ( popupTool != null && popupTool.IsOpen )
						popupTool.SetDropDownOpen( false );
				}

				return;
			}

			if ( this.draggedTool != null && this.draggedTool.IsVisibleOnMenus )
			{
				// Hovering a closed popup menu tool first closes other popups, by clearing
				// overrides on standard toolbars and closing open popups elsewhere, then opens the
				// menu.
				PopupMenuTool menuTool = this.ToolDragPointInfo.VToolUnderDragPoint == null ? null : this.ToolDragPointInfo.VToolUnderDragPoint.Tool as PopupMenuTool;

				if ( menuTool != null && !menuTool.IsOpen )
				{
					if ( menuTool.OwnerIsToolbar )
					{
						// A standard toolbar clears toolbar overrides; other toolbar types only close
						// their open popups.
						if ( menuTool.OwningToolbar.ToolbarType == ToolbarItemState.Standard )
							this.ClearToolbarOverrides();
						else
							menuTool.OwningToolbar.CloseOpenPopups( null );
					}
					else if ( menuTool.OwnerIsMenu )
					{
						menuTool.OwningMenu.MenuAgent.SetSelectedItem( null, false );
					}

					IPopupElement popupElement = menuTool.UIElement as IPopupElement;

					if ( menuTool.OwnerIsToolbar && menuTool.OwningToolbar != null && menuTool.OwningToolbar.SettingsResolved.AllowCustomizeResolved )
					{
						if ( popupElement != null && menuTool.OwnerIsToolbar )
						{
							// Only open the menu when the mouse is over its middle third.
							Rectangle toolRect = menuTool.UIElement.Control.RectangleToScreen( menuTool.UIElement.Rect );

							if ( menuTool.OwningToolbar != null && menuTool.OwningToolbar.IsVertical )
								toolRect.Inflate( 0, -( toolRect.Height / 3 ) );
							else
								toolRect.Inflate( -( toolRect.Width / 3 ), 0 );

							if ( toolRect.Contains( mousePosition ) )
								popupElement.ShowDropdown( false );
						}
					}
					else if ( menuTool.OwnerIsMenu )
					{
						popupElement.ShowDropdown( false );
					}
				}

				// Hovering a tool that is not a menu closes popups in its owner in the same way,
				// so no stale menu stays open.
				if ( menuTool == null && this.ToolDragPointInfo.VToolUnderDragPoint != null )
				{
					if ( this.ToolDragPointInfo.VToolUnderDragPoint.OwnerIsToolbar )
					{
						if ( this.ToolDragPointInfo.VToolUnderDragPoint.OwningToolbar.ToolbarType == ToolbarItemState.Standard )
							this.ClearToolbarOverrides();
						else
							this.ToolDragPointInfo.VToolUnderDragPoint.OwningToolbar.CloseOpenPopups( null );
					}
					else if ( this.ToolDragPointInfo.VToolUnderDragPoint.OwnerIsMenu )
					{
						this.ToolDragPointInfo.VToolUnderDragPoint.OwningMenu.MenuAgent.SetSelectedItem( null, false );
					}
				}
			}

			this.UpdateCustomizeCursor( mousePosition );
		}

		/// <summary>
		/// Nothing changes when the drop is on the dragged tool itself or the drag was cancelled.
		/// Design mode writes InstanceProps and run time writes Customized values. The cleanup at
		/// the end always runs and needs customizeDialog to still be set.
		/// </summary>
		internal void EndToolDrag()
		{
			Cursor.Current = Cursors.Default;

			if ( !this.ToolDragPointInfo.IsOverToolBeingDragged && !this.ToolDragPointInfo.DragCancelled )
			{
				// Holding down Ctrl copies the tool instead of moving it.
				bool move = ( Control.ModifierKeys & Keys.Control ) != Keys.Control;
				ToolsCollectionBase sourceCollection = this.draggedTool.IsRootTool ? null : this.draggedTool.ParentCollection;

				// A moved tool that started a group passes the group start to the sibling after
				// it, so the separator stays put.
				if ( ( base.DesignMode && this.draggedTool.InstanceProps != null && this.draggedTool.InstanceProps.IsFirstInGroup && move ) ||
					( !base.DesignMode && this.draggedTool.IsFirstInGroupResolved && move ) )
				{
					if ( base.DesignMode )
						this.draggedTool.InstanceProps.IsFirstInGroup = false;
					else
						this.draggedTool.CustomizedIsFirstInGroup = DefaultableBoolean.False;

					int index = sourceCollection.IndexOf( this.draggedTool );

					if ( index + 1 < sourceCollection.Count )
					{
						if ( base.DesignMode )
							sourceCollection[ index + 1 ].InstanceProps.IsFirstInGroup = true;
						else
							sourceCollection[ index + 1 ].CustomizedIsFirstInGroup = DefaultableBoolean.True;
					}
				}

				if ( this.ToolDragPointInfo.VToolContainingInsertionPoint != null && !this.ToolDragPointInfo.IsOverNoDropZone )
				{
					bool insertAtFarEnd = this.ToolDragPointInfo.DrawInsertionPointAtFarEnd;
					ToolsCollectionBase targetCollection = this.ToolDragPointInfo.VToolContainingInsertionPoint.ParentCollection;
					// The drop index is the index of the tool holding the insertion point, or 0
					// when it is not a tool. A far-end insertion adds 1.
					int insertIndex = this.ToolDragPointInfo.VToolContainingInsertionPoint.IsTool ? targetCollection.IndexOf( this.ToolDragPointInfo.VToolContainingInsertionPoint.Tool ) : 0;

					if ( insertAtFarEnd )
						insertIndex++;

					if ( targetCollection != null )
					{
						if ( sourceCollection == targetCollection )
						{
							int oldIndex = sourceCollection.IndexOf( this.draggedTool );
							// Moving forward in the same collection shifts later items down once
							// the tool is taken out. Example: old index 1, insert index 4, new
							// index 3.
							int newIndex = move && oldIndex < insertIndex ? insertIndex - 1 : insertIndex;

							if ( move )
								sourceCollection.MoveTool( this.draggedTool, insertIndex );
							else
								targetCollection.InsertAt( this.draggedTool, insertIndex, false );

							// Dropping before a tool that starts a group hands that group start to
							// the dropped tool.
							if ( this.ToolDragPointInfo.VToolContainingInsertionPoint.IsTool && !this.ToolDragPointInfo.DrawInsertionPointAtFarEnd && this.ToolDragPointInfo.VToolContainingInsertionPoint.Tool.IsFirstInGroupResolved )
							{
								if ( base.DesignMode )
								{
									targetCollection[ newIndex ].InstanceProps.IsFirstInGroup = true;
									this.ToolDragPointInfo.VToolContainingInsertionPoint.Tool.InstanceProps.IsFirstInGroup = false;
								}
								else
								{
									targetCollection[ newIndex ].CustomizedIsFirstInGroup = DefaultableBoolean.True;
									this.ToolDragPointInfo.VToolContainingInsertionPoint.Tool.CustomizedIsFirstInGroup = DefaultableBoolean.False;
								}
							}

							this.OnToolsCollectionChanged( sourceCollection );
							this.ToolBeingCustomized = targetCollection[ newIndex ];
						}
						else
						{
							bool inserted = true;

							// A failed insert shows the exception message in a warning box. The
							// collections are then left as they were.
							try
							{
								targetCollection.InsertAt( this.draggedTool, insertIndex, false );
							}
							catch ( Exception ex )
							{
								inserted = false;
								MessageBox.Show( ex.Message, Infragistics.Shared.ResourceStrings.GetString( "DragToolErrorTitle" ), MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
							}

							if ( inserted )
							{
								if ( this.ToolDragPointInfo.VToolContainingInsertionPoint.IsTool && !this.ToolDragPointInfo.DrawInsertionPointAtFarEnd && this.ToolDragPointInfo.VToolContainingInsertionPoint.Tool.IsFirstInGroupResolved )
								{
									if ( base.DesignMode )
									{
										targetCollection[ insertIndex ].InstanceProps.IsFirstInGroup = true;
										this.ToolDragPointInfo.VToolContainingInsertionPoint.Tool.InstanceProps.IsFirstInGroup = false;
									}
									else
									{
										targetCollection[ insertIndex ].CustomizedIsFirstInGroup = DefaultableBoolean.True;
										this.ToolDragPointInfo.VToolContainingInsertionPoint.Tool.CustomizedIsFirstInGroup = DefaultableBoolean.False;
									}
								}

								this.OnToolsCollectionChanged( targetCollection );
								this.ToolBeingCustomized = targetCollection[ insertIndex ];

								// A move removes the original from its source only when the tool
								// allows multiple instances; otherwise the source collection is
								// left as it is here.
								if ( move && sourceCollection != null && this.draggedTool.AllowMultipleInstancesResolved )
								{
									sourceCollection.RemoveTool( this.draggedTool, false );
									this.OnToolsCollectionChanged( sourceCollection );
								}
							}
						}
					}
				}
				else if ( !this.toolDragWithinThreshold && sourceCollection != null )
				{
					// Dropped outside any toolbar or menu: remove the tool.
					sourceCollection.RemoveTool( this.draggedTool, false );
					this.OnToolsCollectionChanged( sourceCollection );
				}
			}

			// Resets the drag state, releases capture, restores the dialog buttons and repaints,
			// whether or not anything was dropped.
			this.draggedTool = null;
			this.toolDragPointInfo = null;
			this.SetToolbarCapture( false );
			this.customizeDialog.RestoreDialogButtons();
			this.DirtyChildElements();
		}

		#endregion // Tool dragging

		#region Toolbar dragging

		/// <summary>
		/// Ignored when the manager is disabled at run time, though design mode always proceeds.
		/// Records the grab offset and start point and whether the drag began docked. It prepares
		/// any floating window and shows the move cursor. dockRowPosition is -1 for a floating
		/// toolbar.
		/// </summary>
		internal void BeginToolbarDrag( UltraToolbar toolbar, Point offset )
		{
			if ( !base.Enabled && !base.DesignMode )
				return;

			this.toolbarWithCapture = null;
			this.ActivateOwnerForm();
			this.ActivateTool( null, true, true );
			this.dragOffset = offset;
			this.toolbarBeingDragged = toolbar;
			this.dragStartPoint = Control.MousePosition;
			this.lastDragPosition = this.dragStartPoint;
			this.dragCurrentPoint = this.dragStartPoint;
			this.isAutoSizing = true;

			if ( toolbar.DockedPosition != DockedPosition.Floating )
				this.isDockedDrag = true;
			else
				this.isDockedDrag = false;

			this.hasDragMoved = false;
			this.floatingWindow = this.FindFloatingWindow( toolbar );

			if ( this.Customizing && this.customizeDialog != null )
				this.SetToolbarCapture( true );

			if ( this.floatingWindow != null )
				this.floatingWindow.PrepareForDrag();

			Cursor.Current = Cursors.SizeAll;

			UltraToolbarsDockArea dockArea = this.GetDockAreaForToolbar( toolbar );

			if ( dockArea != null )
				dockArea.SetToolContainers( toolbar, true );

			if ( toolbar.DockedPosition != DockedPosition.Floating )
				this.dockRowPosition = toolbar.TargetPositionInDockedRow;
			else
				this.dockRowPosition = -1;
		}

		/// <summary>
		/// Puts the dragged toolbar alone in a new first row. Every other toolbar's DockedRow goes
		/// up by one, and the dragged toolbar leaves its old row, which stays even if empty.
		/// Example: rows [A,B],[C] with A dragged become [A],[B],[C]. Returns whether the toolbar
		/// is now docked in this area.
		/// </summary>
		private bool MoveToolbarToNewRow( UltraToolbarsDockArea dockArea )
		{
			foreach ( DockRow row in dockArea.DockRows )
			{
				bool containsToolbar = false;

				foreach ( UltraToolbar toolbar in row.Toolbars )
				{
					if ( toolbar == this.toolbarBeingDragged )
						containsToolbar = true;
					else
						toolbar.SetDockedRowValue( toolbar.DockedRow + 1, false );
				}

				if ( containsToolbar )
					row.Toolbars.Remove( this.toolbarBeingDragged );
			}

			DockRow newRow = new DockRow( dockArea );
			dockArea.DockRows.Insert( 0, newRow );
			newRow.Toolbars.Add( this.toolbarBeingDragged );
			this.toolbarBeingDragged.SetDockedRowValue( 0, false );
			this.toolbarBeingDragged.SetDockedColumnValue( 0, false );
			dockArea.RefreshDockLayout();
			dockArea.Update();

			return this.toolbarBeingDragged.DockedPosition == dockArea.DockedPosition;
		}

		/// <summary>
		/// Merges a first row that holds only the dragged toolbar into the next row at the given
		/// column, moving every other row up by one. Refused with fewer than two rows or when a
		/// fill-entire-row toolbar is involved. Example: [A],[B,C] with A dragged become [A,B,C] in
		/// row 0. Returns whether the toolbar is docked here.
		/// </summary>
		private bool MoveToolbarOutOfFirstRow( UltraToolbarsDockArea dockArea, int column )
		{
			if ( dockArea.DockRows.Count < 2 || ((DockRow)dockArea.DockRows[0]).Toolbars.Count > 1 || ((DockRow)dockArea.DockRows[0]).Toolbars[0] != (object)this.toolbarBeingDragged )
				return false;

			if ( dockArea.DockRows.Count > 1 && ((DockRow)dockArea.DockRows[1]).Toolbars.Count == 1 && ((UltraToolbar)((DockRow)dockArea.DockRows[1]).Toolbars[0]).SettingsResolved.FillEntireRowResolved )
				return false;

			if ( this.toolbarBeingDragged.SettingsResolved.FillEntireRowResolved )
				return false;

			if ( ((DockRow)dockArea.DockRows[0]).Toolbars.Count == 1 && ((UltraToolbar)((DockRow)dockArea.DockRows[0]).Toolbars[0]).SettingsResolved.FillEntireRowResolved )
				return false;

			for ( int i = 1; i < dockArea.DockRows.Count; i++ )
			{
				DockRow row = dockArea.DockRows[i] as DockRow;

				foreach ( UltraToolbar toolbar in row.Toolbars )
					toolbar.SetDockedRowValue( toolbar.DockedRow - 1, false );
			}

			dockArea.DockRows.RemoveAt( 0 );
			this.toolbarBeingDragged.SetDockedRowValue( 0, false );
			this.toolbarBeingDragged.SetDockedColumnValue( column, false );
			dockArea.RefreshDockLayout();
			dockArea.Update();

			return this.toolbarBeingDragged.DockedPosition == dockArea.DockedPosition;
		}

		#endregion // Toolbar dragging
	}

	#endregion // UltraToolbarsManager

}
