using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	#region PopupMenuItemUIElement Class

	/// <summary>
	/// The UIElement that represents a MenuItemBase object on a PopupMenuControl.
	/// </summary>
	public class PopupMenuItemUIElement : UIElement, IPopupElement, IProvideToolElementResizeInfo
	{	
		// system menu command ids whose images are drawn in the control text color
		private const int MinimizeCommandId = 0xF020;
		private const int CloseCommandId = 0xF060;
		private const int RestoreCommandId = 0xF120;

		private DateTime lastClickAt  = System.DateTime.MinValue;
		private bool gotMouseDown = false;

		#region Constructor

		internal PopupMenuItemUIElement( UIElement parent, MenuItemBase menuItem ) : base( parent )
		{
			this.PrimaryContext = menuItem;
		}

		#endregion //Constructor

		#region Base Class Overrides

			#region BorderSides

		/// <summary>
		/// Returns the Border3DSide flags which determine which of the element's borders are 3D (drawn with a sunken or raised appearance).
		/// Default implementation calls GetBorder3DSide method of the UIRole passed into the constructor.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				if( this.MenuItem.IsBeingCustomized )
					return Border3DSide.All;
				else if( ! this.MenuItem.RecentlyUsed && ! this.ToolbarsManager.AlwaysShowFullMenus && this.ToolbarsManager.Style == ToolbarStyle.Office2000 )
				{
					Border3DSide theBorders = 0;

					if ( this.ShouldDrawBotomBorder( true ) )
						theBorders |= Border3DSide.Top;

					if ( this.ShouldDrawBotomBorder( false ) )
						theBorders |= Border3DSide.Bottom;
					
					return theBorders;
				}
				else if( this.MenuItem.DrawAsActive && this.ToolbarsManager.Style == ToolbarStyle.Office2003 )
					return Border3DSide.All;
				else
					return 0;
			}
		}

			#endregion //BorderSides

			#region BorderStyle

		/// <summary>
		/// Gets the style of the element's border.
		/// Default implementation returns UIRole's BorderStyle.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				if ( this.MenuItem.DrawAsActive )
				{
					if (this.ToolbarsManager.Style == ToolbarStyle.Office2003)
						return UIElementBorderStyle.RaisedSoft;
					
					return UIElementBorderStyle.Solid;
				}
				else if ( ! this.MenuItem.RecentlyUsed && this.ToolbarsManager.Style == ToolbarStyle.Office2000)
					return UIElementBorderStyle.RaisedSoftFill;
				
				return UIElementBorderStyle.Solid;
			}
		}
			#endregion //BorderStyle
		
			#region Cursor
		/// <summary>
		/// Gets the cursor to use when the mouse is over the element.
		/// Default implementation returns UIRole's Cursor.
		/// </summary>

		public override System.Windows.Forms.Cursor Cursor
		{
			get
			{
                if ( this.ToolbarsManager.Customizing &&
					this.PointInAdjustableArea( this.Control.PointToClient( System.Windows.Forms.Cursor.Position ) ) )
					return this.ToolbarsManager.CustomizeToolResizeCursorEW;

                return base.Cursor;
			}
		}
		#endregion //Cursor

			#region DrawBackgroundChars
		/// <summary>
		/// Draws the backccolor for the element.
		/// </summary>
		/// <param name="drawParams">Object holding parameters used in drawing the Element.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			base.DrawBackColor (ref drawParams);

			if( this.ToolbarsManager.Style == ToolbarStyle.Office2003 &&
				! this.MenuItem.DrawAsActive &&
				( this.MenuAgent.ShowImages || this.MenuAgent.ShowAddRemoveCheckColumn ) )
			{
				int width = 0;
				Rectangle rect = this.Rect;

				if( this.MenuAgent.ShowImages )
				{
					width = this.MenuAgent.ImageSize.Width;
					// The Office2003 icon column spans the image width plus left/right image
					// padding on both sides and the item padding. The check column adds 2 pixels
					// plus the check mark width.
					rect.Width = width + 2 * this.MenuAgent.Metrics.MenuitemImagePaddingLeftRight +
						this.MenuAgent.Metrics.PaddingAroundMenuitem;
				}
				else
					rect.Width	= this.MenuAgent.Metrics.PaddingAroundMenuitem;

				if( this.MenuAgent.ShowAddRemoveCheckColumn )
				{
                    Size checkMarkSize = this.ToolbarsManager.CheckMarkElementSize;
                    rect.Width += 2 + checkMarkSize.Width;
				}

				SolidBrush solidBrush;
			
				// The pressed colour is used only for state shown by pressing, not by a check
				// mark, and only without the check column. Otherwise items not recently used get
				// the expanded-menu shade unless full menus are always shown.
				if( ! this.MenuItem.DrawStateUsingCheckmark && this.MenuItem.DrawAsPressed &&
                    ! this.MenuAgent.ShowAddRemoveCheckColumn )
					solidBrush = new SolidBrush( XPItemColor.HighlightStateToolPressed );
				else if( ! this.MenuItem.RecentlyUsed &&
						! this.ToolbarsManager.AlwaysShowFullMenus )
					solidBrush = new SolidBrush( XPItemColor.MenuIconAreaExpanded );
				else 
					solidBrush = new SolidBrush( XPItemColor.MenuIconArea );

				drawParams.Graphics.FillRectangle( solidBrush, rect );
				solidBrush.Dispose();
			}

			// In Office2000, an active item fills its image area with the image back colour, but
			// only when it really has an image or shows the check column. The fill is inflated by
			// 1 pixel.
			if( this.ToolbarsManager.Style == ToolbarStyle.Office2000 &&
				this.MenuItem.DrawAsActive &&
				( this.MenuAgent.ShowImages || this.MenuAgent.ShowAddRemoveCheckColumn ) )
			{
				// All of this to test whether the image back color is Color.Empty 
				AppearanceData appearance = new AppearanceData();				
				AppearancePropFlags requestedProps = AppearancePropFlags.ImageBackColor | AppearancePropFlags.BackColor;

				// The appearance is resolved with active false here, which differs from
				// InitAppearance.
				this.MenuItem.ResolveItemAppearance( ref appearance, ref requestedProps, false );
				bool drawImageAreaBackColor = false;

				if( this.MenuItem.DisplayImage && appearance.Image != null )
				{
					Image image = appearance.GetImage( this.MenuItem.ImageList );
					if( image != null )
						drawImageAreaBackColor = true;
				}

				if( drawImageAreaBackColor || this.MenuAgent.ShowAddRemoveCheckColumn )
				{
					Rectangle rect = this.RectInsideBorders;

					if( drawImageAreaBackColor )
						rect.Width = this.MenuItem.CalculateImageRect( this ).Width + 2;
					else
						rect.Width = this.ToolbarsManager.CheckMarkElementSize.Width + 2;
				
					Rectangle paintRect = rect;
					paintRect.Inflate( 1, 1 ); 
				
					DrawUtility.DrawBackColor( drawParams.Graphics, ref appearance, rect, paintRect, true );
				}
			}
		}
			#endregion DrawBackgroundChars
		
			#region DrawForeground

		/// <summary>
		/// Invokes the DrawForeground method of the UIElement's BackgroundInfo's ForegroundInfo, if either is non-null.
		/// </summary>
		/// <param name="drawParams">Object holding parameters used in drawing the Element.</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			base.DrawForeground (ref drawParams);

			if ( this.ToolbarsManager.IsToolBeingDragged() &&
				! ReferenceEquals( this.ToolbarsManager.ToolBeingDragged, this.MenuItem.Tool ) )
			{
				DragTarget vti = this.ToolbarsManager.ToolDragPointInfo.VToolContainingInsertionPoint;
				if ( null != vti && ReferenceEquals(vti.UIElement, this) )
					UltraToolbarsManager.DrawGripHandle(false, this.ToolbarsManager.ToolDragPointInfo.DrawInsertionPointAtFarEnd, this, ref drawParams);
			}
		}
			#endregion //DrawForeground

			#region GetContext

		/// <summary>
		/// Gets the context object of the specified type.
		/// </summary>
		/// <param name="type">Type of context being requested.</param>
		/// <param name="checkParentElementContexts">True to check the contexts of parent elements.</param>
		/// <returns>A context object of the specified type or null.</returns>
		/// <remarks>
		/// <para class="body">It is possible to have multiple related context objects. For example, a row UIElement will
		/// have an underlying Row object as its primary context. The row will likely have a related Band object with which
		/// its associated. The GetContext method can be invoked with the Band type to return the row's associated Band object.</para>
		/// </remarks>
		public override object GetContext(Type type, bool checkParentElementContexts)
		{
            // A request for ToolBase or any subclass returns the item's tool when there is one
            // and it is of the requested type.
            if ( null != type && (typeof(ToolBase) == type || type.IsSubclassOf(typeof(ToolBase))) && null != this.MenuItem.Tool && type.IsInstanceOfType(this.MenuItem.Tool))
				return this.MenuItem.Tool;

			return base.GetContext (type, checkParentElementContexts);
		}

			#endregion //GetContext

			#region InitAppearance

		/// <summary>
		/// Initializes an AppearanceData object with resolved values.
		/// </summary>
		/// <param name="appearance">The object to initialize.</param>
		/// <param name="requestedProps">Flags indicated members of the appearance that should be resolved.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.MenuItem.ResolveItemAppearance( ref appearance, ref requestedProps, this.MenuItem.DrawAsActive );
		}
			#endregion //InitAppearance
		
			#region OnClick

		/// <summary>
		/// Called when the element is clicked.
		/// </summary>
		protected override void OnClick( )
		{
			this.ClickHelper( null );
		}
			#endregion //OnClick

			#region OnDoubleClick

		/// <summary>
		/// Called when an element is double clicked.
		/// Default implementation invokes the element's OnClick method.
		/// </summary>
		/// <param name="adjustableArea">True if the double click occurred in the element's adjustable area.</param>
		protected override void OnDoubleClick( bool adjustableArea )
		{
			this.OnClick ();
		}

			#endregion //OnDoubleClick

			#region OnAfterDraw
		/// <summary>
		/// This method is the last thing called in DrawElement method.
		/// </summary>
		/// <param name="drawParams">Object holding parameters used in drawing the Element.</param>
		protected override void OnAfterDraw( ref UIElementDrawParams drawParams )
		{
			if ( this.MenuItem.IsBeingCustomized )
				this.ToolbarsManager.DrawToolBorder( this, ref drawParams );

			if ( this.ToolbarsManager.IsToolBeingDragged() &&
				 !ReferenceEquals( this.ToolbarsManager.ToolBeingDragged, this.MenuItem.Tool ) )
			{
				DragTarget vti = this.ToolbarsManager.ToolDragPointInfo.VToolContainingInsertionPoint;
				if ( null != vti && ReferenceEquals(vti.UIElement, this) )
					UltraToolbarsManager.DrawGripHandle(false, this.ToolbarsManager.ToolDragPointInfo.DrawInsertionPointAtFarEnd, this, ref drawParams);
			}
		}
			#endregion //OnAfterDraw

			#region OnMouseDown

		/// <summary>
		/// Called when the left mouse button is pressed down with the mouse over the element.
		/// </summary>
		/// <param name="e">Mouse event args</param>
		/// <param name="adjustableArea">True if the mouse is over the element's adjustable area.</param>
		/// <param name="captureMouseForElement">Will be set to the element for which the mouse is to be captured. Leave this parameter unchanged to capture the mouse for this element.</param>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			this.ToolbarsManager.LeftButtonDownOnMenuItem = MouseButtons.Left == ( e.Button & MouseButtons.Left );
			this.gotMouseDown = true;

            if ( this.ToolbarsManager.Customizing )
                return true;

			// A press on another item of the menu that owns the tool being edited ends that edit
			// first. It then activates this item and rebuilds the popup's children so the editor
			// is removed.
			if ( this.ToolbarsManager.ToolBeingEdited != null &&
				!object.ReferenceEquals( this.ToolbarsManager.ToolBeingEdited, this.MenuItem.Tool ) &&
				this.ToolbarsManager.ToolBeingEdited.OwnerIsMenu &&
				object.ReferenceEquals( this.ToolbarsManager.ToolBeingEdited.OwningMenu, this.MenuAgent.PopupTool ) )
			{
				this.ToolbarsManager.ExitActiveEditModes();
				if ( !this.MenuItem.DrawAsActive )
				{
					this.MenuItem.EnsureListAndMenuActive();
					if ( this.MenuAgent.PopupControl != null && this.MenuAgent.PopupControl.ControlElement != null )
						this.MenuAgent.PopupControl.ControlElement.DirtyChildElements();
				}
			}

			bool retVal = base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

			// A left press on a popup item opens its submenu at once, without the hover delay.
			// First it closes the topmost popup and stops the full-menu and tooltip timers.
			if ( e.Button == MouseButtons.Left && this.MenuItem.IsPopup )
			{
				if ( !this.MenuItem.DrawAsActive )
					this.MenuItem.EnsureListAndMenuActive();

				if ( this.MenuItem.DrawAsActive )
				{
					this.ToolbarsManager.DropdownCloseupManager.CloseTopMostPopup_Helper();
					this.MenuAgent.CancelShowFullMenuTimer();
					this.MenuAgent.StopTooltipTimer();
					this.ShowSubMenu( false, false );
				}
			}

			return retVal;
		}

			#endregion //OnMouseDown

			#region OnMouseEnter

		/// <summary>
		/// Called when the mouse enters the element.
		/// </summary>
		protected override void OnMouseEnter()
		{
			if( this.ToolbarsManager.Customizing )
				return;
			
			// force the base class to add itself as active
			//
			base.OnMouseEnter();

			// don't make active while editing a sibling item
			if ( this.ToolbarsManager.ToolBeingEdited != null &&
				 this.ToolbarsManager.ToolBeingEdited.OwnerIsMenu &&
				 object.ReferenceEquals( this.ToolbarsManager.ToolBeingEdited.OwningMenu, this.MenuAgent.PopupTool ) )
				return;

			this.MenuItem.EnsureListAndMenuActive( );
			if ( !this.MenuItem.DrawAsActive )
				return;

			// the display state of the mouse over MenuItems now affects
			// the ChildElements, so be sure to dirty them here.
			this.DirtyChildElements( );
			this.Parent.Invalidate( );

			// set the tool as active
			//
			this.MenuAgent.NotifyActiveDropDownElement( this.MenuItem, true );

			this.MenuAgent.CancelShowFullMenuTimer();

			// Other popups close before this menu's and the parent menu's full-menu timers are
			// used.
			this.ToolbarsManager.DropdownCloseupManager.CloseOtherPopupsIfNecessary( this.MenuAgent );

			if ( this.MenuAgent.PopupTool != null && this.MenuAgent.PopupTool.OwnerIsMenu  )
				this.MenuAgent.PopupTool.OwningMenu.MenuAgent.CancelShowFullMenuTimer();

			// If the full-menu timer has not expired, it restarts with the long delay, so hovering
			// keeps postponing the expanded menu.
			if ( !this.MenuAgent.IsShowFullMenuTimerExpired )
			{
				this.MenuAgent.StopTooltipTimer();

				this.MenuAgent.StartShowFullMenuTimer( this.MenuAgent.ShowFullMenuDelayLong );
			}

			// A disabled popup item never opens its submenu on hover.
			if ( this.MenuItem.Enabled && this.MenuItem.IsPopup )
			{
				this.ToolbarsManager.DropdownCloseupManager.CloseOtherPopupsIfNecessary( this.MenuItem.Tool.PopupTool.MenuAgent );
				this.MenuAgent.StopTooltipTimer();

				this.ShowSubMenu( true, false );
			}
		}
			#endregion //OnMouseEnter

			#region OnMouseLeave

		/// <summary>
		/// Called when the mouse leaves the element.
		/// </summary>
		protected override void OnMouseLeave()
		{
			if( this.ToolbarsManager.Customizing )
				return;
			
			base.OnMouseLeave();

			if ( this.MenuAgent.IsOpen )
			{
				this.MenuItem.LoseActiveDropDown();
				this.DirtyChildElements();
			}
		}

		#endregion //OnMouseLeave

			#region OnMouseUp
		/// <summary>
		/// Called when the left mouse button is released while the mouse is over the element.
		/// </summary>
		/// <param name="e">Mouse event args</param>
		/// <returns>True if the event has been consumed.</returns>
		protected override bool OnMouseUp(MouseEventArgs e)
		{
			// A release outside the element is not a click and goes only to the base handler.
			if (!this.Rect.Contains(new System.Drawing.Point(e.X, e.Y)))
				return base.OnMouseUp(e);

			return this.ClickHelper(e);
		}
		#endregion //OnMouseUp

		#region PointInAdjustableArea
		/// <summary>
		/// Return true if the specified point (relative to the element's owner's (not the element) origin) lies in the element's adjustable area
		/// </summary>
		/// <param name="point">Point to check</param>
		/// <returns>True if the point is over the adjustable area</returns>
		public override bool PointInAdjustableArea(System.Drawing.Point point )
		{
			// Resizing is offered only while customizing, for a tool that allows a set width, and
			// only near the element's edge.
			return this.MenuItem.Tool != null &&
				this.MenuItem.Tool.CanSetToolWidth &&
				this.MenuItem.IsBeingCustomized &&
				UltraToolbarsManager.PointInAdjustableArea( ToolOptions.Left | ToolOptions.Right, this.Rect, point );
		}



		#endregion //PointInAdjustableArea

		#endregion //Base Class Overrides

		#region Properties



			#region MenuItem
		internal MenuItemBase MenuItem { get { return this.PrimaryContext as MenuItemBase; } }
			#endregion // MenuItem

			#region MenuAgent

		internal MenuAgentBase MenuAgent { get { return PopupControl.MenuAgent; } }

			#endregion //MenuAgent

			#region PopupControl

		internal PopupControlBase PopupControl { get { return (PopupControlBase)this.Control; } }

			#endregion //PopupControl

			#region ToolbarsManager

		internal Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ToolbarsManager { get { return this.PopupControl.ToolbarsManager; } }

			#endregion // ToolbarsManager

		#endregion //Properties
		
		#region Methods



			#region SetMenuItem

		internal void SetMenuItem( MenuItemBase menuItem )
		{
			this.PrimaryContext = menuItem;
		}

			#endregion //SetMenuItem

            #region ShouldDrawBotomBorder

		/// <summary>
		/// The argument true checks the item above and false the item below. The first item, an
		/// item with no parent collection, and the last item when checking below all return true.
		/// </summary>
		private bool ShouldDrawBotomBorder( bool shouldCheckPrevious )
		{
			int index = this.MenuItem.Index;
			if ( index == 0 )
				return true;

            MenuItemCollection2 parentCollection = this.MenuItem.ParentCollection;
            if ( parentCollection == null )
                return true;

			if( shouldCheckPrevious )
			{
				if ( index > 0 )
					return parentCollection[index - 1].RecentlyUsed; 
			}
			else
			{
				if ( index < parentCollection.Count - 1  )
					return parentCollection[index + 1].RecentlyUsed; 
			}
			
			return true;
		}

            #endregion //ShouldDrawBotomBorder
			
			#region ClickHelper

		private bool ClickHelper( System.Windows.Forms.MouseEventArgs e )
		{
			bool retVal = false;

			DateTime now = System.DateTime.Now;
			DateTime lastClickTime = this.lastClickAt;

			// Only the first release after a left-button press on a menu item acts. The flag is
			// cleared at once, so a second call (click plus mouse up) returns false.
			if( ! this.ToolbarsManager.LeftButtonDownOnMenuItem )
				return retVal;

			this.ToolbarsManager.LeftButtonDownOnMenuItem = false;

			try
			{
				// Without a matching mouse down, a click that comes within the system double-click
				// time of the previous one is dropped. This stops a double click from firing the
				// item twice.
				if ( ! this.gotMouseDown )
				{
					if ( now.Subtract( lastClickTime ).TotalMilliseconds < SystemInformation.DoubleClickTime )
						return retVal;
				}

				if ( this.ToolbarsManager.Customizing )
					return retVal;

				if ( ! this.MenuItem.Enabled )
					return retVal;

				// if the menu item has an attached editor then put it into edit mode
				if ( this.MenuItem.Editor != null )
				{
					this.MenuItem.IsInEditMode = true;
					
					// If entering edit mode failed, then don't
					// try setting the focus on the editor.
					//
					if ( this.MenuItem.IsInEditMode )
						this.MenuItem.Editor.Focus();

					return retVal;
				}

				// A null e means the call came from OnClick. In that case the base click runs
				// instead of the base mouse up, and the return value stays false.
				if ( e != null )
					retVal = base.OnMouseUp( e );
				else
					base.OnClick();

				this.MenuItem.InvalidateToolFromMouseInteraction();

				// Activation may be refused. DrawAsActive is read again below, and the click
				// action runs only on an item that really became active.
				if ( !this.MenuItem.DrawAsActive )
					this.MenuItem.EnsureListAndMenuActive();

				if ( this.MenuItem.DrawAsActive )
				{
					// While the add/remove check column is shown, the menu stays open and only the
					// children are rebuilt, so the check mark updates. Otherwise a non-popup item
					// closes all popups before its click runs.
					if ( this.MenuAgent.ShowAddRemoveCheckColumn )
					{
						this.DirtyChildElements(true);
					}
					else if ( !this.MenuItem.IsPopup )
						this.ToolbarsManager.PopupManager.CloseUpAll();

					this.MenuItem.OnClick();

					// The tool is activated with null only when no popup control is current after
					// the click.
					if ( this.ToolbarsManager.CurrentPopupControl == null )
						this.ToolbarsManager.ActivateTool( null, false, true );
				}
			}
			finally
			{
				this.lastClickAt = DateTime.Now;
				this.gotMouseDown = false;
			}

			return retVal;
		}

			#endregion //ClickHelper		
 
			#region ShowSubMenu

		private void ShowSubMenu( bool ensureShownFromEnter, bool alwaysShow )
		{
			// if it doesn't have a popup menu, return
			if ( !this.MenuItem.IsPopup )
				return;

			// get the popup menu
			System.Windows.Forms.Control popupControl = this.MenuAgent.PopupControl;
			if( popupControl == null )
				return;

			// calculate the location where the popup menu will be displayed
			this.MenuItem.DropDownPopup( popupControl, this.Control.PointToScreen( this.GetSubMenuLocation() ), 
									this.Control.RectangleToScreen( this.GetSubMenuAnchorRect() ),
									DropDownPosition.PopupRightBottom, ensureShownFromEnter,
									alwaysShow, false, true );
		}

			#endregion //ShowSubMenu

			#region GetSubMenuLocation
		private Point GetSubMenuLocation()
		{
			// The submenu opens at the right edge of the anchor, level with this item's top.
			return new Point( this.GetSubMenuAnchorRect().Right, this.Rect.Top );
		}
			#endregion //GetSubMenuLocation

			#region GetSubMenuAnchorRect

		private Rectangle GetSubMenuAnchorRect()
		{
			Rectangle rect;

			// In Office2003 the submenu anchors to the whole popup's rectangle, shrunk by 1 pixel
			// on each side, rather than to the item row. This needs a PopupMenuControlUIElement
			// ancestor; without one the item row is used.
			if ( ToolbarsManager.Style == ToolbarStyle.Office2003 )
			{

				PopupMenuControlUIElement parentElement =
					this.GetAncestor( typeof( PopupMenuControlUIElement ) ) as PopupMenuControlUIElement;

				if ( parentElement != null )
				{
					rect = parentElement.Rect;
					rect.Inflate( -1, -1 );
				}
				else
				{
					rect = this.Rect;
				}
			}
			else
			{
				rect = this.Rect;
			}
			return rect;
		}

			#endregion //GetSubMenuAnchorRect

			#region PositionChildElements
		
		/// <summary>
		/// Lays out the child elements of this element.
		/// </summary>
		protected override void PositionChildElements()
		{
			Rectangle rectInsideBorders = this.RectInsideBorders;
			Rectangle rectForPressedAppearance = this.MenuItem.DrawAsActive ? this.Rect : rectInsideBorders;


			Rectangle textRect = new Rectangle(0, 0, 0, 0);
			Rectangle shortcutRect = new Rectangle(0, 0, 0, 0);
			Rectangle arrowRect = new Rectangle(0, 0, 0, 0);
			Rectangle imageRect = this.MenuItem.CalculateImageRect(this);
			int leftMargin = imageRect.Width;

			// The old children are kept so that existing elements of each type can be pulled out
			// and reused. Clearing the collection then lets the layout rebuild it in order.
			UIElementsCollection oldChildElements = this.ChildElements;


			this.childElementsCollection = null;

			// add checkmarkuielement if we're showing the add remove 
			if (this.MenuAgent.ShowAddRemoveCheckColumn)
			{
                Size checkMarkSize = this.ToolbarsManager.CheckMarkElementSize;
				// The check mark sits 1 pixel in from the left and is centred vertically. With a
				// row 22 high and a mark 16 high, it goes 3 pixels down.
				if (this.MenuItem.IsCheckedAsVisible)
				{
					Rectangle checkMarkRect = this.Rect;
					checkMarkRect.Size = checkMarkSize;
					checkMarkRect.Offset(1, (this.Rect.Height - checkMarkSize.Height) / 2);

					CheckMarkUIElement checkMarkElement = (CheckMarkUIElement)CheckMarkUIElement.ExtractExistingElement(
						oldChildElements,
						typeof(CheckMarkUIElement),
						true);
					if (checkMarkElement == null)
					{
                        checkMarkElement = new CheckMarkUIElement(this, this.ToolbarsManager);

					}
					checkMarkElement.SetDrawAsActive(this.MenuItem.DrawAsActive);
					checkMarkElement.Rect = checkMarkRect;
					this.ChildElements.Add(checkMarkElement);
				}
				// The check column takes its width plus 1 pixel, or plus 2 in Office2003. For
				// example, a 16-wide check mark moves the image right by 18 in Office2003 and
				// shrinks its width by the same amount.
				int width = checkMarkSize.Width + 1;

				if ( ToolbarsManager.Style == ToolbarStyle.Office2003 )
					width++;

                // the check column shifts the image area to the right
                //
                imageRect.X += width;
                imageRect.Width -= width;
			}

			if ( ToolbarsManager.Style == ToolbarStyle.Office2003 && this.MenuItem.DrawStateUsingCheckmark )
			{
				if ( this.MenuItem.DrawAsPressed )
				{
					CheckMarkUIElement checkMarkElement = (CheckMarkUIElement)CheckMarkUIElement.ExtractExistingElement(
						oldChildElements,
						typeof(CheckMarkUIElement),
						true);
					if (checkMarkElement == null)
					{
						checkMarkElement = new CheckMarkUIElement(this, this.ToolbarsManager);

					}

					checkMarkElement.SetDrawAsActive(this.MenuItem.DrawAsActive);
					checkMarkElement.Rect = imageRect;
					this.ChildElements.Add(checkMarkElement);
				}
			}
			else if ( ToolbarsManager.Style == ToolbarStyle.Office2000 && this.MenuItem.DrawStateUsingCheckmark && this.MenuItem.DrawAsPressed )
			{
				PopupMenuItemImageAreaUIElement imageAreaUIElement = (PopupMenuItemImageAreaUIElement)PopupMenuItemImageAreaUIElement.ExtractExistingElement(
					oldChildElements,
					typeof(PopupMenuItemImageAreaUIElement),
					true);

				if (imageAreaUIElement == null)
				{
					imageAreaUIElement = new PopupMenuItemImageAreaUIElement(this);
				}

				imageAreaUIElement.Rect = imageRect;
				this.ChildElements.Add(imageAreaUIElement);
			}
			else if ( this.MenuAgent.ShowImages && this.MenuItem.DisplayImage )
			{
				//child element creation for image
				
				// All of this to test whether the AppearanceData's Image is null. if it isn't just create an
				// image area
				AppearanceData appearance = new AppearanceData();				
				AppearancePropFlags requestedProps = AppearancePropFlags.Image | AppearancePropFlags.ImageBackColor;

				this.MenuItem.ResolveItemAppearance( ref appearance, ref requestedProps, this.MenuItem.DrawAsActive );
				Image image = null;
				if ( appearance.Image != null )
				{
                    image = appearance.GetImage( this.MenuItem.ImageList );
				} 

				if ( image != null )
				{
                    UIElement imageUIElement = null;

                    if (ToolbarsManager.Style == ToolbarStyle.Office2003)
                    {
                        imageUIElement = (ImageAndTextUIElementEx)ImageAndTextUIElementEx.ExtractExistingElement(
                            oldChildElements,
                            typeof(ImageAndTextUIElementEx),
                            true);

                        if (imageUIElement == null)
                        {
                            imageUIElement = new ImageAndTextUIElementEx(this);
                        }

                        ImageAndTextUIElementEx imageAndTextElement = (ImageAndTextUIElementEx)imageUIElement;

                        imageAndTextElement.Image = image;
                        imageAndTextElement.ReserveShadowSpace = true;
                        imageAndTextElement.ShadowImage = this.MenuItem.DrawAsActive;
                        imageAndTextElement.ImageHAlign = HAlign.Center;
                        imageAndTextElement.ImageVAlign = VAlign.Middle;

                        Size largeImageSize = this.MenuAgent.ImageBaseSize;

                        imageAndTextElement.ScaledImageSize = largeImageSize;
                        imageAndTextElement.ScaleImage =
                            ToolbarsManager.IsImageSizeFit(image.Size, largeImageSize)
                            ? ScaleImage.Always
                            : ScaleImage.No;

                        // Special case for the system menu minimize, close and restore tools.
                        // Their images are drawn in the ControlText color.
                        //
                        System.Drawing.Imaging.ColorMap specialCaseColorMap = null;

                        MenuIdentifiedTool menuIdentifiedTool = this.MenuItem.Tool as MenuIdentifiedTool;
                        if (null != menuIdentifiedTool)
                        {
                            // The minimize, close and restore system commands map magenta to the
                            // control text colour. For other tools the manager builds a colour map
                            // from the image.
                            switch (menuIdentifiedTool.MenuID)
                            {
                                case MinimizeCommandId:
                                case CloseCommandId:
                                case RestoreCommandId:
                                {
                                    specialCaseColorMap = new System.Drawing.Imaging.ColorMap();

                                    specialCaseColorMap.NewColor = SystemColors.ControlText;
                                    specialCaseColorMap.OldColor = Color.Magenta;
                                    break;
                                }
                            }

                        }

                        if (null == specialCaseColorMap)
                            specialCaseColorMap = ToolbarsManager.CreateColorMap(appearance.Image, false);

                        if (null != specialCaseColorMap)
                        {
                            System.Drawing.Imaging.ColorMap[] cmArray = new System.Drawing.Imaging.ColorMap[1];
                            cmArray[0] = specialCaseColorMap;

                            ((ImageUIElementBase)imageAndTextElement.ImageElement).ColorMaps = cmArray;
                        }

                        // Draw the menu item pressed when it doesn't have the check column,
                        // since the checkmark box already indicates the check state.
                        //
                        if (this.MenuItem.DrawAsPressed && !this.MenuAgent.ShowAddRemoveCheckColumn)
                        {
                            imageAndTextElement.BorderStyle = UIElementBorderStyle.RaisedSoft;
                            imageRect.Inflate(1, 1);
                        }
                    }
                    else
                    {
                        imageUIElement = (PopupMenuItemImageAreaUIElement)PopupMenuItemImageAreaUIElement.ExtractExistingElement(
                            oldChildElements,
                            typeof(PopupMenuItemImageAreaUIElement),
                            true);

                        if (imageUIElement == null)
                        {
                            imageUIElement = new PopupMenuItemImageAreaUIElement(this);
                        }
                    }

					imageUIElement.Rect = imageRect;
					this.ChildElements.Add(imageUIElement);
				}
			}

			// do the text and description elements
			//
			textRect = rectForPressedAppearance;

			// if we're not drawing a checkmark element or an image element, add a little padding
			leftMargin += this.MenuAgent.ShowAddRemoveCheckColumn && !this.MenuAgent.ShowImages
				? this.MenuAgent.Metrics.MenuitemTextPaddingLeft
				: (2 * this.MenuAgent.Metrics.MenuitemImagePaddingLeftRight + this.MenuAgent.Metrics.MenuitemTextPaddingLeft );

			if (	ToolbarsManager.Style == ToolbarStyle.Office2000 && 
					!this.MenuItem.DrawAsActive && 
					this.MenuAgent.ShowImages && 
					!this.MenuAgent.ShowAddRemoveCheckColumn)
			{
				leftMargin += 2;
			}

			textRect.X		+= leftMargin;
			textRect.Width	-= leftMargin;

			// Don't bother showing the text and other descendent elements for a hidden
			// menu item.
			//
			if ( this.MenuAgent.EnforceIsVisibleOnMenus && this.MenuItem.Tool != null && ! this.MenuItem.Tool.IsVisibleOnMenus )
				return;

				string menuItemText = this.MenuItem.Text;

				TextUIElement textElement = (TextUIElement)TextUIElement.ExtractExistingElement(
					oldChildElements,
					typeof(TextUIElement),
					true);
				if (textElement == null)
				{
					textElement = new TextUIElement(this, menuItemText);
				}
				else
				{
					textElement.Text	= menuItemText;
				}
				textElement.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show; 
				textElement.Rect = textRect;

				this.ChildElements.Add(textElement);

			// if this menu item has an editor embedded in it, add the embeadable ui element from it
			//
			if (this.MenuItem.Editor != null)
			{
				// re-use the old element if it was of the correct type
				EmbeddableUIElementBase embeddableElement = (EmbeddableUIElementBase)EmbeddableUIElementBase.ExtractExistingElement(
					oldChildElements,
					this.MenuItem.Editor.GetEmbeddableElementType(),
					true);
				
				embeddableElement = this.MenuItem.Editor.GetEmbeddableElement(
					this,
					this.ToolbarsManager.EmbeddableEditorOwner,
					this.MenuItem.Tool,
					true,
					true,
					true,
					embeddableElement);

				if (embeddableElement != null)
				{
					// need to adjust the editor's rect by the width of the text element
					if ( null != textElement.Text && textElement.Text.Length > 0 )
					{
                        Size labelSize = this.MenuItem.Tool.GetAppearanceTextSize();

						textRect.X		+= labelSize.Width + ToolbarsManager.Metrics.EditorLabelPadding;
						textRect.Width	-= labelSize.Width + ToolbarsManager.Metrics.EditorLabelPadding;
					}
					if (!textRect.IsEmpty)
					{
						embeddableElement.Rect = textRect;
						this.ChildElements.Add(embeddableElement);
					}
				}

				// An item with an editor returns here, so it never gets a shortcut or a submenu
				// arrow.
				return;
			}
			else if (this.MenuItem.ShortcutText != string.Empty)
			{
				TextUIElement shortcutElement = (TextUIElement)TextUIElement.ExtractExistingElement(
					oldChildElements,
					typeof(TextUIElement),
					true);
				if (shortcutElement == null)
				{
					shortcutElement = new TextUIElement(this, this.MenuItem.ShortcutText);
				}
				else
				{
					shortcutElement.Text = this.MenuItem.ShortcutText;
				}
				shortcutElement.TextHAlign	= Infragistics.Win.HAlign.Left;

				AppearanceData appearance = new AppearanceData();
				AppearancePropFlags requestedProps = AppearancePropFlags.FontData | AppearancePropFlags.TextHAlign;
				
				this.MenuItem.ResolveItemAppearance( ref appearance, ref requestedProps, this.MenuItem.DrawAsActive );

                Size descriptionSize = ToolbarsManager.MeasureTextSize(appearance, null, this.MenuItem.ShortcutText);
							
				shortcutRect = rectForPressedAppearance;
				// The shortcut's left edge is set from its measured width plus the arrow area,
				// counted back from the right. Its width then runs to the inner right edge.
				shortcutRect.X		= shortcutRect.Right - this.MenuAgent.Metrics.MenuitemArrowAreaWidth - descriptionSize.Width;
				shortcutRect.Width	= rectInsideBorders.Right - shortcutRect.Left;
				shortcutElement.Rect= shortcutRect;

				
				this.ChildElements.Add(shortcutElement);
			}

			// popups always get an arrow, whether the item is active or not
			if ( this.MenuItem.IsPopup )
			{
				// get the appearance propflags for the popup menu, using the menu item as the context
				AppearanceData appearance = new AppearanceData();
				AppearancePropFlags requestedProps = AppearancePropFlags.ForeColor | AppearancePropFlags.ForeColorDisabled;
				
				this.MenuItem.ResolveItemAppearance( ref appearance, ref requestedProps, this.MenuItem.DrawAsActive );

				// get or create the arrow ui element
			
				ArrowUIElement arrowElement;
				ArrowUIElement.ArrowOrientation arrowOrientation;
				ArrowUIElement.ArrowSize arrowSize;
				// The add/remove-buttons entry uses a small down arrow. All other popups use a
				// medium right arrow.
				if ( this is AddRemoveButtonsUIElement )
				{
					arrowOrientation	= ArrowUIElement.ArrowOrientation.Down;
					arrowSize			= ArrowUIElement.ArrowSize.Small;
				}
				else
				{
					arrowOrientation	= ArrowUIElement.ArrowOrientation.Right;
					arrowSize			= ArrowUIElement.ArrowSize.Medium;
				}
                arrowElement = (ArrowUIElement)ArrowUIElement.ExtractExistingElement( oldChildElements, typeof(ArrowUIElement), true );
			
				if ( null == arrowElement )
                    arrowElement = new ArrowUIElement(this, this.ToolbarsManager, arrowOrientation, arrowSize );
				else
					arrowElement.Initialize( arrowOrientation, arrowSize );

				// get the size of arrow bitmap
				Size arrowBitmapSize = arrowElement.Image.Size;

				// position it in the arrow area
				arrowRect			= rectForPressedAppearance;
				
				// The arrow's right edge sits half the arrow-area width in from the right. It is
				// centred vertically and shifted down by 1 pixel.
				arrowRect.X			= arrowRect.Right - this.MenuAgent.Metrics.MenuitemArrowAreaWidth / 2 - arrowBitmapSize.Width;
				arrowRect.Width		= arrowBitmapSize.Width;
				arrowRect.Y			+= (arrowRect.Height	- arrowBitmapSize.Height ) / 2 + 1;
				arrowRect.Height	= arrowBitmapSize.Height;
			
				arrowElement.Rect	= arrowRect;
								
				// add it
				this.ChildElements.Add( arrowElement );

				// if the popup is open, re-launch it with the new rect
				// so it positions correctly.
				//
				if (this.MenuItem.IsOpen )
				{
					this.MenuItem.DisplayPopup( this.Control.PointToScreen( this.GetSubMenuLocation() ),
						this.Control.RectangleToScreen( this.GetSubMenuAnchorRect() ) );
				}
			}

			return;
		}


            #endregion //PositionChildElements

        #endregion //Methods

        #region IProvideToolElementResizeInfo Members


        
        #region CanResizeHeight

		

        bool IProvideToolElementResizeInfo.CanResizeHeight
		{
			get
			{
				// This element doesn't support resizing height
				//
				return false;
			}
        } 
        #endregion // CanResizeHeight

        
        #region CanResizeWidth
		
        bool IProvideToolElementResizeInfo.CanResizeWidth
		{
			get
			{
				return this.MenuItem.Tool != null && this.MenuItem.Tool.CanSetToolWidth && this.MenuItem.IsBeingCustomized;
			}
        } 
        #endregion // CanResizeWidth


        #endregion

        #region IPopupElement Members

        /// <summary>
        /// An explicit drop-down request passes alwaysShow true, unlike the hover path.
        /// </summary>
        void IPopupElement.ShowDropdown(bool ensureShownFromEnter)
        {
            if (this.MenuItem.IsPopup)
                this.ShowSubMenu(ensureShownFromEnter, true);
        }

        #endregion
    }
	#endregion //PopupMenuItemUIElement Class

	#region AddRemoveButtonsUIElement

	/// <summary>
	/// A <see cref="PopupMenuItemUIElement"/> used to show the Add Remove Buttons
	/// menu item.
	/// </summary>
	public class AddRemoveButtonsUIElement : PopupMenuItemUIElement
	{
		private bool isMouseOn = false;
        
		internal AddRemoveButtonsUIElement( UIElement parent, AddRemoveButtonsMenuItem menuItem ) : base( parent, menuItem )
		{
		}
		#region BorderSides

        /// <summary>
        /// The border sides to use when drawing the <see cref="PopupMenuItemUIElement"/>.
        /// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get	
			{
				// If the menu is open then leave out the border facing the drop down.
				QuickCustomizeTool2 quickCustomizeTool = this.Toolbar.QuickCustomizeTool;

				// In Office2003, while the add/remove menu is open, the border on the side facing
				// its drop-down is left off.
				if ( null != quickCustomizeTool && this.Toolbar.QuickCustomizeTool.IsAddRemoveButtonsMenuOpen 
					&& quickCustomizeTool.ToolbarsManager.Style == ToolbarStyle.Office2003 )
				{
					switch ( quickCustomizeTool.DropDownLocation )
					{
						case ToolAlignment.Bottom:
							return Border3DSide.Top | Border3DSide.Right | Border3DSide.Left;
                            
						case ToolAlignment.Top:
							return Border3DSide.Left | Border3DSide.Right | Border3DSide.Bottom;
                            
						case ToolAlignment.Left:
							return Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom;
                            
						case ToolAlignment.Right:
							return Border3DSide.Top | Border3DSide.Bottom | Border3DSide.Left;

						default:
							return base.BorderSides;
					}
				}

				return Border3DSide.All;
			}
		}
		#endregion //BorderSides

        #region BorderStyle

        /// <summary>
        /// Returns the border style to use when drawing the element.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                // In Office2000, an open add/remove menu always draws filled and raised. In other
                // styles, an open toolbar picker forces a plain solid border.
                if ( this.ToolbarsManager.Style == ToolbarStyle.Office2000 )
                {
                    if ( this.Toolbar.QuickCustomizeTool.IsAddRemoveButtonsMenuOpen )
                        return UIElementBorderStyle.RaisedSoftFill;
                }
                else if ( this.Toolbar.QuickCustomizeTool.IsToolbarPickerMenuOpen )
                    return UIElementBorderStyle.Solid;

                if ( this.isMouseOn || this.MenuItem.DrawAsActive )
                {
                    if ( this.ToolbarsManager.Style == ToolbarStyle.Office2000 )
                        return UIElementBorderStyle.RaisedSoftFill;

                    return UIElementBorderStyle.RaisedSoft;
                }

                return UIElementBorderStyle.Solid;
            }
        }

        #endregion //BorderStyle

        #region OnDoubleClick

        /// <summary>
        /// Called when the element is double clicked. Overridden to do nothing.
        /// </summary>
        protected override void OnDoubleClick( bool adjustableArea )
        {
        }
        #endregion //OnDoubleClick

		#region OnMouseEnter

		/// <summary>
		/// Called when the mouse enters the element.
		/// </summary>
		protected override void OnMouseEnter()
		{
			base.OnMouseEnter ();
			this.isMouseOn = true;
		}
		#endregion //OnMouseEnter

		#region OnMouseLeave

		/// <summary>
		/// Called when the mouse leaves the element.
		/// </summary>
		protected override void OnMouseLeave()
		{
			base.OnMouseLeave ();
			this.isMouseOn = false;
		}
		#endregion //OnMouseLeave
		#region Toolbar
		
        /// <summary>
        /// Returns the <see cref="UltraToolbar"/> associated with the primary context.
        /// </summary>
		public UltraToolbar Toolbar
		{
			get
			{
				AddRemoveButtonsMenuItem item = this.PrimaryContext as AddRemoveButtonsMenuItem;

				if ( item != null )
					return item.Toolbar;

				return null;
			}
		}
		#endregion //Toolbar	
	}
	#endregion //AddRemoveButtonsUIElement
}
