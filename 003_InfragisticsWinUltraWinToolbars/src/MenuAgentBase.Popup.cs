using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Showing, closing, layout, item activation, keyboard handling and timers of a menu agent. The popup control
	/// of the agent is shown through the <see cref="DropDownManager"/>, keyed by the control it drops down from,
	/// and registered with the manager's popup coordinator while it is open.
	/// </summary>
	internal abstract partial class MenuAgentBase
	{
		#region Private Members

		/// <summary>
		/// True from the moment the popup is shown until its close-up has been processed.
		/// </summary>
		private bool						isPopupShown			= false;

		/// <summary>
		/// True while <see cref="ClosePopup(bool)"/> runs, so the closings it sets off (e.g. the manager's
		/// toolbar capture being released) do not close the same popup again.
		/// </summary>
		private bool						isClosing				= false;
		private bool						scrollUp				= false;

		#endregion // Private Members

		#region Virtual Members

		/// <summary>
		/// Called before the popup drops down, e.g. to close other menus.
		/// </summary>
		protected internal virtual void PrepareDropDown()
		{
		}

		/// <summary>
		/// Called before the popup drops down; setting <paramref name="cancel"/> keeps it closed.
		/// </summary>
		protected internal virtual void OnBeforeToolDropdown( ref bool cancel )
		{
		}

		/// <summary>
		/// Called before the popup drops down, after <see cref="OnBeforeToolDropdown"/>; setting <paramref name="cancel"/> keeps it closed.
		/// </summary>
		protected internal virtual void OnBeforeDropdown( ref bool cancel )
		{
		}

		/// <summary>
		/// Called right before the popup is shown: registers it with the manager's popup coordinator.
		/// </summary>
		protected virtual void OnPopupOpening()
		{
			this.ToolbarsManager.PopupManager.OpenPopup( this, this.PopupTool );
		}

		/// <summary>
		/// Called once the popup control is made, before it drops down: the other menus that an override
		/// closes then (as the toolbar picker does) leave this one to open.
		/// </summary>
		protected internal virtual void OnPopupOpened( object sender, EventArgs e )
		{
		}

		/// <summary>
		/// Called after the popup has dropped down.
		/// </summary>
		protected internal virtual void OnAfterToolDropdown()
		{
		}

		/// <summary>
		/// Called last when the popup has dropped down.
		/// </summary>
		protected internal virtual void OnDropdownCompleted()
		{
		}

		/// <summary>
		/// Called before the popup is closed by the agent; setting <paramref name="cancel"/> keeps it open.
		/// </summary>
		protected internal virtual void OnClosingPopup( ref bool cancel )
		{
		}

		/// <summary>
		/// Called right before the agent closes the popup.
		/// </summary>
		protected virtual void OnPopupClosing()
		{
		}

		/// <summary>
		/// Called once the popup has closed, however it was closed.
		/// </summary>
		protected internal virtual void OnPopupCloseup( object sender, EventArgs e )
		{
		}

		/// <summary>
		/// Called after the popup was dismissed (Escape or <see cref="Dismiss"/>).
		/// </summary>
		protected internal virtual void OnDismissed()
		{
		}

		/// <summary>
		/// Closes the popup on request (Escape key). Returns true if it was closed.
		/// </summary>
		protected internal virtual bool TryClose()
		{
			this.ClosePopup( false );
			return !this.isPopupShown;
		}

		/// <summary>
		/// Closes this submenu and goes back to the menu it was opened from (Left key). Returns true if it did.
		/// </summary>
		protected internal virtual bool CloseOwningMenu()
		{
			return false;
		}

		/// <summary>
		/// Resolves the appearance of the popup.
		/// </summary>
		protected internal virtual void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags flags )
		{
			this.ToolbarsManager.ResolvePopupAppearance( this.PopupTool, ref appearance, ref flags );
		}

		/// <summary>
		/// Resolves the appearance of the side strip; only menus with a side strip have one to resolve.
		/// </summary>
		protected internal virtual void ResolveSideStripAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.ResolveAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Resizes and lays out the open popup again after its items changed.
		/// </summary>
		protected internal virtual void RefreshPopupControl()
		{
			if ( null == this.popupControl )
				return;

			this.SetPopupSize( this.GetResolvedMinMenuSize() );
			this.PositionChildElements();
			this.popupControl.Invalidate();
		}

		/// <summary>
		/// Returns the size the popup needs to show its items: the widest item, the items' heights, the chevron of
		/// hidden items, the tearaway strip and the borders.
		/// </summary>
		internal virtual Size GetResolvedMinMenuSize()
		{
			ToolbarLayoutMetrics metrics = this.Metrics;
			int width = 0;
			int height = 0;

			MenuItemCollection2.MenuItemEnumerator enumerator = this.MenuItems.GetItemEnumerator();

			while ( enumerator.MoveNext() )
			{
				MenuItemBase item = enumerator.Current;

				if ( !this.ShowsItem( item ) )
					continue;

				Size size = item.Size;
				width = Math.Max( width, size.Width );
				height += size.Height;
			}

			if ( this.HasHiddenItems )
				height += metrics.MoreItemsChevronHeight;

			width += 2 * ( metrics.PaddingAroundMenuitem + metrics.MenuBorderThickness );
			height += 2 * ( metrics.PaddingAroundMenuitem + metrics.MenuBorderThickness );

			if ( this.AllowTearaway )
				height += metrics.TearawayStripHeight + metrics.PaddingAroundMenuitem;

			return new Size( width, height );
		}

		#endregion // Virtual Members

		#region Showing

		/// <summary>
		/// Drops the popup down from <paramref name="owner"/> at the screen <paramref name="location"/>, on the
		/// side given by <paramref name="position"/> and outside <paramref name="exclusionRect"/> when possible.
		/// </summary>
		internal void ShowPopup( Control owner, Point location, Rectangle exclusionRect, DropDownPosition position,
			bool selectFirstItem, bool fromKeyboard, bool isCascaded, bool userInitiated )
		{
			if ( this.isPopupShown || null == owner )
				return;

			this.PrepareDropDown();

			bool cancel = false;
			this.OnBeforeToolDropdown( ref cancel );

			if ( !cancel )
				this.OnBeforeDropdown( ref cancel );

			if ( cancel || !this.OkToDropDown )
				return;

			this.isShowFullMenuTimerExpired = false;
			this.isShowFullMenuTimerStarted = false;
			this.firstItemIndex = 0;
			this.isDropDownHidden = false;
			this.menuItemsActivated = fromKeyboard;
			this.SetSelectedItem( null, false );

			this.DisposePopupControl();
			this.owningControlForDropDown = owner;
			this.popupControl = this.CreatePopupControl();

			if ( null == this.popupControl )
				return;

			Rectangle workingArea = Screen.FromPoint( location ).WorkingArea;
			Size size = this.popupControl.Size;

			// A menu taller than the screen scrolls its items.
			if ( size.Height > workingArea.Height )
			{
				size.Height = workingArea.Height;
				this.popupControl.Size = size;
			}

			Point popupLocation = CalculatePopupLocation( location, exclusionRect, position, size, workingArea );

			// Only one menu drops down from a control: the one shown from it is closed before this one is registered.
			if ( DropDownManager.IsDroppedDown( owner ) )
				DropDownManager.CloseDropDown( owner );

			this.OnPopupOpened( this, EventArgs.Empty );

			this.isPopupShown = true;
			this.OnPopupOpening();

			// The menu closes when the mouse is pressed outside it, Escape is left to the manager; a focus that the
			// popup's window took goes back to the owner when it closes.
			DropDownManager.DropDown( owner, this.popupControl, null, this.CloseUpEventHandler, exclusionRect,
				size, popupLocation, true, false, true, true, GetDropDownManagerPosition( position ) );

			this.PositionChildElements();

			this.OnAfterToolDropdown();
			this.OnDropdownCompleted();

			if ( selectFirstItem )
			{
				MenuItemBase firstItem = this.MenuItems.FindNextItem( null, true, !this.ShowsAllItems, false );

				if ( null != firstItem )
					firstItem.ActivateFromKeyboard();
			}
		}

		/// <summary>
		/// Moves the open popup to the given screen location.
		/// </summary>
		internal void RepositionSubMenu( Point location, Rectangle exclusionRect )
		{
			if ( !this.isPopupShown || null == this.popupControl )
				return;

			// The popup follows the element it was dropped from: nothing to do when that element has not
			// moved, and a popup shown elsewhere (ShowPopup at a point, whose exclusion rectangle is not the
			// element's) stays where it was shown.
			Rectangle current = this.ExclusionRect;

			if ( current == exclusionRect || current.Size != exclusionRect.Size )
				return;

			Control host = this.PopupHost;
			Rectangle workingArea = Screen.FromPoint( location ).WorkingArea;
			Point popupLocation = CalculatePopupLocation( location, exclusionRect, DropDownPosition.PopupRightBottom, host.Size, workingArea );

			this.ExclusionRect = exclusionRect;

			if ( host.Parent != null )
				popupLocation = host.Parent.PointToClient( popupLocation );

			host.Location = popupLocation;
		}

		/// <summary>
		/// Returns the side of the exclusion rectangle the drop down manager keeps the popup on.
		/// </summary>
		private static Infragistics.Win.DropDownPosition GetDropDownManagerPosition( DropDownPosition position )
		{
			switch ( position )
			{
				case DropDownPosition.HorizontalRight:
				case DropDownPosition.PopupRightBottom:
					return Infragistics.Win.DropDownPosition.RightOfExclusionRect;

				case DropDownPosition.HorizontalLeft:
				case DropDownPosition.BottomRight:
					return Infragistics.Win.DropDownPosition.LeftOfExclusionRect;

				default:
					return Infragistics.Win.DropDownPosition.BelowExclusionRect;
			}
		}

		/// <summary>
		/// Returns the screen location of the popup's top left corner. The popup opens from the requested side
		/// of the exclusion rectangle, flips to the other side when there is no room, and is kept on the screen.
		/// </summary>
		private static Point CalculatePopupLocation( Point location, Rectangle exclusionRect, DropDownPosition position, Size size, Rectangle workingArea )
		{
			Rectangle exclusion = exclusionRect.IsEmpty ? new Rectangle( location, Size.Empty ) : exclusionRect;
			Point point = location;

			switch ( position )
			{
				case DropDownPosition.HorizontalRight:
				case DropDownPosition.PopupRightBottom:
					if ( point.X + size.Width > workingArea.Right )
						point.X = exclusion.Left - size.Width;
					break;

				case DropDownPosition.HorizontalLeft:
					point.X = location.X - size.Width;
					if ( point.X < workingArea.Left )
						point.X = exclusion.Right;
					break;

				case DropDownPosition.BottomRight:
					point.X = location.X - size.Width;
					break;

				case DropDownPosition.VerticalDown:
				case DropDownPosition.ToolLowerLeft:
					if ( point.Y + size.Height > workingArea.Bottom && exclusion.Top - size.Height >= workingArea.Top )
						point.Y = exclusion.Top - size.Height;
					break;
			}

			point.X = Math.Max( workingArea.Left, Math.Min( point.X, workingArea.Right - size.Width ) );

			if ( point.Y + size.Height > workingArea.Bottom )
				point.Y = exclusion.Top - size.Height;

			point.Y = Math.Max( workingArea.Top, Math.Min( point.Y, workingArea.Bottom - size.Height ) );

			return point;
		}

		#endregion // Showing

		#region Closing

		/// <summary>
		/// Closes the popup, the menus opened from it first.
		/// </summary>
		internal void ClosePopup()
		{
			this.ClosePopup( false );
		}

		/// <summary>
		/// Closes the popup, the menus opened from it first.
		/// </summary>
		internal void ClosePopup( bool showAnimations )
		{
			if ( !this.isPopupShown || this.isClosing )
				return;

			bool cancel = false;
			this.OnClosingPopup( ref cancel );

			if ( cancel )
				return;

			this.isClosing = true;

			try
			{
				this.OnPopupClosing();

				if ( null != this.owningControlForDropDown && DropDownManager.IsDroppedDown( this.owningControlForDropDown ) )
					DropDownManager.CloseDropDown( this.owningControlForDropDown );

				// The close-up runs here if the drop down manager did not report it.
				this.OnMenuToolCloseUp( this, EventArgs.Empty );
			}
			finally
			{
				this.isClosing = false;
			}
		}

		internal void Close()
		{
			this.ClosePopup( false );
		}

		internal void Close( bool showAnimations )
		{
			this.ClosePopup( showAnimations );
		}

		internal void CancelPopup( bool showAnimations )
		{
			this.ClosePopup( showAnimations );
		}

		/// <summary>
		/// Closes the popup as the end user dismissed it (Escape).
		/// </summary>
		internal void Dismiss( bool showAnimations )
		{
			bool wasOpen = this.isPopupShown;

			this.ClosePopup( showAnimations );

			if ( wasOpen && !this.isPopupShown )
				this.OnDismissed();
		}

		internal void DismissMenu( bool showAnimations )
		{
			this.Dismiss( showAnimations );
		}

		/// <summary>
		/// Closes every open popup of the manager, e.g. before the customize dialog opens.
		/// </summary>
		internal void RaiseCloseDropDown( bool showAnimations )
		{
			this.ToolbarsManager.PopupManager.CloseUpAll();
		}

		/// <summary>
		/// Deactivates the active item; with <paramref name="close"/> the popup is closed as well.
		/// </summary>
		internal void DeactivateAgent( bool close )
		{
			this.SetSelectedItem( null, false );

			if ( close )
				this.ClosePopup( false );
		}

		/// <summary>
		/// Closes the menus that were opened from this one.
		/// </summary>
		internal void PopDownSubMenu( bool showAnimations )
		{
			if ( null == this.popupControl )
				return;

			ArrayList popups = this.ToolbarsManager.PopupControls;
			int index = popups.IndexOf( this.popupControl );

			if ( index >= 0 )
				PopupControlCoordinator.ClosePopupsAbove( popups, index + 1, showAnimations );
		}

		/// <summary>
		/// Called on the parent menu once a submenu has closed: the menu is redrawn without the open submenu.
		/// </summary>
		internal void StartPopDownPhase()
		{
			this.DirtyChildElements();
		}

		/// <summary>
		/// True while the popup is shown. Setting it to false closes the popup and the menus opened from it.
		/// </summary>
		internal bool VisiblePhase
		{
			get { return this.isPopupShown; }
			set
			{
				if ( !value )
					this.ClosePopup( false );
			}
		}

		/// <summary>
		/// Hides the open popup while its tearaway toolbar is dragged.
		/// </summary>
		internal void HideDropDown()
		{
			if ( null == this.popupControl || this.isDropDownHidden )
				return;

			this.isDropDownHidden = true;
			this.PopupHost.Visible = false;
		}

		/// <summary>
		/// Shows the popup hidden by <see cref="HideDropDown"/> again.
		/// </summary>
		internal void RestoreDropDown()
		{
			if ( null == this.popupControl || !this.isDropDownHidden )
				return;

			this.isDropDownHidden = false;
			this.PopupHost.Visible = true;
		}

		/// <summary>
		/// The close-up handler of the drop down: closes the submenus, stops the timers, deactivates the active
		/// item, unregisters the popup and disposes its control.
		/// </summary>
		private void OnMenuToolCloseUp( object sender, EventArgs e )
		{
			if ( !this.isPopupShown )
				return;

			this.isPopupShown = false;

			this.PopDownSubMenu( false );
			this.CancelShowFullMenuTimer();
			this.StopScrolling();
			this.SetSelectedItem( null, false );

			if ( null != this.popupControl )
				this.ToolbarsManager.PopupManager.ClosePopup( this, this.PopupTool );

			this.OnPopupCloseup( sender, e );

			this.DisposePopupControl();
		}

		private void DisposePopupControl()
		{
			PopupControlBase control = this.popupControl;
			this.popupControl = null;

			if ( null != control && !control.IsDisposed )
				control.Dispose();
		}

		/// <summary>
		/// The top level window that shows the popup control, or the control itself.
		/// </summary>
		private Control PopupHost
		{
			get
			{
				Form form = this.popupControl.FindForm();

				if ( null != form && null != this.owningControlForDropDown && form != this.owningControlForDropDown.FindForm() )
					return form;

				return this.popupControl;
			}
		}

		#endregion // Closing

		#region Layout

		internal Size CalculatePopupSize()
		{
			return this.GetResolvedMinMenuSize();
		}

		internal Size GetMinPopupControlSize()
		{
			return this.GetResolvedMinMenuSize();
		}

		/// <summary>
		/// Resizes the popup control and the window that shows it.
		/// </summary>
		internal void SetPopupSize( Size size )
		{
			if ( null == this.popupControl )
				return;

			this.popupControl.Size = size;

			Control host = this.PopupHost;

			if ( host != this.popupControl )
				host.ClientSize = size;
		}

		/// <summary>
		/// Lays out the popup's elements and its menu items again.
		/// </summary>
		internal void PositionChildElements()
		{
			if ( null == this.popupControl )
				return;

			UIElement controlElement = this.popupControl.ControlElement;

			// The layout is made at once, before the first paint, so the item elements exist as soon as the menu is shown.
			if ( controlElement.Rect != this.popupControl.ClientRectangle )
				controlElement.Rect = this.popupControl.ClientRectangle;

			controlElement.DirtyChildElements( true );
			controlElement.VerifyChildElements();
		}

		/// <summary>
		/// Creates the elements of the shown menu items in the item area, from <see cref="FirstItemIndex"/>,
		/// with a separator before each item that starts a group, scroll elements when the items do not fit and
		/// a chevron when items are hidden as not recently used.
		/// </summary>
		internal void PositionMenuItems( UIElement itemArea )
		{
			UIElementsCollection children = itemArea.ChildElements;
			ArrayList oldElements = new ArrayList( children );
			children.Clear();

			ToolbarLayoutMetrics metrics = this.Metrics;
			Rectangle rect = itemArea.RectInsideBorders;
			int padding = metrics.PaddingAroundMenuitem;
			int top = rect.Top + padding;
			int bottom = rect.Bottom - padding;
			bool hasHiddenItems = this.HasHiddenItems;

			if ( hasHiddenItems )
				bottom -= metrics.MoreItemsChevronHeight;

			int itemsHeight = 0;

			foreach ( MenuItemBase item in this.MenuItems )
			{
				if ( this.ShowsItem( item ) )
					itemsHeight += item.Size.Height;
			}

			bool scrolls = itemsHeight > bottom - top;

			if ( scrolls )
			{
				top += metrics.MinimumScrollItemHeight;
				bottom -= metrics.MinimumScrollItemHeight;
			}
			else
				this.firstItemIndex = 0;

			MenuItemBase firstShownItem = this.MenuItems.FindNextItem( null, false, this.HideNonRecentlyUsedItems, false );
			int y = top;

			for ( int i = this.firstItemIndex; i < this.MenuItems.Count; i++ )
			{
				MenuItemBase item = this.MenuItems[ i ];

				if ( !this.ShowsItem( item ) )
					continue;

				Size size = item.Size;

				if ( y + size.Height > bottom && y > top )
					break;

				int separatorHeight = item.IsFirstInGroup && item != firstShownItem ? metrics.MenuitemSeparatorHeight : 0;

				if ( separatorHeight > 0 )
				{
					UIElement separator = TakeElement( oldElements, typeof( PopupMenuSeparatorItemUIElement ) );

					if ( null == separator )
						separator = new PopupMenuSeparatorItemUIElement( itemArea );

					separator.Rect = new Rectangle( rect.X + padding, y, rect.Width - 2 * padding, separatorHeight );
					children.Add( separator );
				}

				UIElement existing = item.UIElement;

				if ( null != existing && oldElements.Contains( existing ) )
					oldElements.Remove( existing );
				else
					existing = null;

				UIElement element = item.CreateUIElement( itemArea, existing );
				element.Rect = new Rectangle( rect.X + padding, y + separatorHeight, rect.Width - 2 * padding, size.Height - separatorHeight );
				children.Add( element );

				y += size.Height;
			}

			if ( scrolls )
			{
				this.AddScrollElement( itemArea, oldElements, true, new Rectangle( rect.X, top - metrics.MinimumScrollItemHeight, rect.Width, metrics.MinimumScrollItemHeight ) );
				this.AddScrollElement( itemArea, oldElements, false, new Rectangle( rect.X, bottom, rect.Width, metrics.MinimumScrollItemHeight ) );
			}

			if ( hasHiddenItems )
			{
				UIElement chevron = TakeElement( oldElements, typeof( PopupMenuChevronItemUIElement ) );

				if ( null == chevron )
					chevron = new PopupMenuChevronItemUIElement( itemArea );

				chevron.Rect = new Rectangle( rect.X + padding, rect.Bottom - padding - metrics.MoreItemsChevronHeight, rect.Width - 2 * padding, metrics.MoreItemsChevronHeight );
				children.Add( chevron );
			}

			foreach ( UIElement oldElement in oldElements )
			{
				if ( null != oldElement && !children.Contains( oldElement ) )
					oldElement.Dispose();
			}
		}

		/// <summary>
		/// Removes from <paramref name="oldElements"/> and returns the first element of exactly the given type, or null.
		/// </summary>
		private static UIElement TakeElement( ArrayList oldElements, Type type )
		{
			foreach ( UIElement element in oldElements )
			{
				if ( null != element && element.GetType() == type )
				{
					oldElements.Remove( element );
					return element;
				}
			}

			return null;
		}

		private void AddScrollElement( UIElement itemArea, ArrayList oldElements, bool scrollsUp, Rectangle rect )
		{
			PopupMenuScrollItemUIElement element = null;

			foreach ( UIElement oldElement in oldElements )
			{
				PopupMenuScrollItemUIElement scrollElement = oldElement as PopupMenuScrollItemUIElement;

				if ( null != scrollElement && scrollElement.ScrollsUp == scrollsUp )
				{
					element = scrollElement;
					break;
				}
			}

			if ( null == element )
				element = new PopupMenuScrollItemUIElement( itemArea, scrollsUp );
			else
				oldElements.Remove( element );

			element.Rect = rect;
			itemArea.ChildElements.Add( element );
		}

		/// <summary>
		/// Returns the column at the left of the element that holds the images and check marks.
		/// </summary>
		internal Rectangle GetImageArea( UIElement element, bool includePadding )
		{
			Rectangle rect = element.RectInsideBorders;
			int width = 0;

			if ( this.ShowImages )
				width += this.ImageSize.Width + ( includePadding ? 2 * this.Metrics.MenuitemImagePaddingLeftRight : 0 );

			if ( this.ShowAddRemoveCheckColumn )
				width += this.ToolbarsManager.CheckMarkElementSize.Width + 1;

			rect.Width = width;

			return rect;
		}

		/// <summary>
		/// Marks the elements of the popup for a new layout.
		/// </summary>
		internal void DirtyChildElements()
		{
			if ( null != this.popupControl )
				this.popupControl.ControlElement.DirtyChildElements( true );
		}

		/// <summary>
		/// Called after each paint of the popup: the first paint of a menu that hides the items not recently used
		/// starts the timer that shows them.
		/// </summary>
		internal void PostPaint()
		{
			if ( this.isShowFullMenuTimerStarted || !this.HideNonRecentlyUsedItems )
				return;

			this.isShowFullMenuTimerStarted = true;
			this.StartShowFullMenuTimer( this.ShowFullMenuDelayLong );
		}

		private bool ShowsAllItems
		{
			get { return !this.HideNonRecentlyUsedItems || this.isShowFullMenuTimerExpired; }
		}

		private bool ShowsItem( MenuItemBase item )
		{
			return this.ShowsAllItems || item.RecentlyUsed;
		}

		private bool HasHiddenItems
		{
			get
			{
				if ( this.ShowsAllItems )
					return false;

				foreach ( MenuItemBase item in this.MenuItems )
				{
					if ( !item.RecentlyUsed )
						return true;
				}

				return false;
			}
		}

		#endregion // Layout

		#region Items and Activation

		/// <summary>
		/// Makes <paramref name="item"/> the active item of the menu, or deactivates the active item when null.
		/// </summary>
		internal void SetSelectedItem( MenuItemBase item, bool fromKeyboard )
		{
			if ( fromKeyboard )
				this.menuItemsActivated = true;

			if ( item == this.activeMenuItem )
				return;

			MenuItemBase previousItem = this.activeMenuItem;
			this.activeMenuItem = item;

			if ( null != previousItem )
				previousItem.OnDeactivate();

			if ( null != item )
				item.OnActivate();
		}

		internal void HandleActivateMenuItem( MenuItemBase item, bool fromMouse )
		{
			this.SetSelectedItem( item, !fromMouse );
		}

		/// <summary>
		/// Called by the element of an item that became active, or inactive, under the mouse.
		/// </summary>
		internal void NotifyActiveDropDownElement( MenuItemBase item, bool active )
		{
			if ( active )
				this.SetSelectedItem( item, false );
			else if ( item == this.activeMenuItem )
				this.SetSelectedItem( null, false );
		}

		/// <summary>
		/// Returns the item that shows the given tool, or null.
		/// </summary>
		internal MenuItemBase FindMenuItem( ToolBase tool )
		{
			foreach ( MenuItemBase item in this.MenuItems )
			{
				if ( item.Tool == tool )
					return item;
			}

			return null;
		}

		/// <summary>
		/// Forgets the active item when it is no longer one of the menu's items.
		/// </summary>
		internal void Verify()
		{
			if ( null != this.activeMenuItem && this.MenuItems.IndexOf( this.activeMenuItem ) < 0 )
				this.activeMenuItem = null;
		}

		/// <summary>
		/// Removes the items, which are rebuilt before the menu is shown again.
		/// </summary>
		internal void DirtyMenuItems()
		{
			this.SetSelectedItem( null, false );
			this.MenuItems.Clear();
		}

		#endregion // Items and Activation

		#region Keyboard

		/// <summary>
		/// Handles the navigation keys while the menu is the topmost popup. Returns true if the key was used.
		/// </summary>
		internal bool ProcessKeyDown( Keys keyData )
		{
			MenuItemBase item = this.activeMenuItem;

			switch ( keyData & Keys.KeyCode )
			{
				case Keys.Down:
					item = this.MenuItems.FindNextItem( item, true, !this.ShowsAllItems, true );
					break;

				case Keys.Up:
					item = this.MenuItems.FindPreviousItem( item, true, !this.ShowsAllItems, true );
					break;

				case Keys.Right:
					if ( null == item || !item.IsPopup || !item.Enabled )
						return false;

					item.PerformClick();
					return true;

				case Keys.Left:
					return this.CloseOwningMenu();

				case Keys.Return:
					if ( null == item )
						return false;

					item.ExecuteAction( true );
					return true;

				case Keys.Escape:
					return this.TryClose();

				default:
					return false;
			}

			if ( null != item )
			{
				item.ActivateFromKeyboard();
				this.ScrollIntoView( item );
			}

			return true;
		}

		private void ScrollIntoView( MenuItemBase item )
		{
			int index = this.MenuItems.IndexOf( item );

			if ( index < this.firstItemIndex || ( null == item.UIElement && index > this.firstItemIndex ) )
			{
				this.firstItemIndex = index < this.firstItemIndex ? index : this.firstItemIndex + 1;
				this.PositionChildElements();
			}
		}

		#endregion // Keyboard

		#region Timers

		/// <summary>
		/// Starts the timer that shows the items hidden as not recently used.
		/// </summary>
		internal void StartShowFullMenuTimer( int delay )
		{
			if ( this.ShowsAllItems )
				return;

			this.ShowFullMenusTimer.Interval = Math.Max( 1, delay );
			this.ShowFullMenusTimer.Enabled = true;
		}

		internal void CancelShowFullMenuTimer()
		{
			if ( null != this.showFullMenusTimer )
				this.showFullMenusTimer.Enabled = false;
		}

		internal void SetShowFullMenuTimerTimeout( int delay )
		{
			this.CancelShowFullMenuTimer();
			this.StartShowFullMenuTimer( delay );
		}

		/// <summary>
		/// Shows the hidden items after <paramref name="delay"/> milliseconds, at once for 0.
		/// </summary>
		internal void ShowFullMenuDelay( int delay )
		{
			if ( delay <= 0 )
				this.ShowFullMenu();
			else
				this.SetShowFullMenuTimerTimeout( delay );
		}

		/// <summary>
		/// Keeps the expansion going after the mouse left the chevron.
		/// </summary>
		internal void StartUseShowFullMenuTickCountTimer()
		{
			if ( null == this.showFullMenusTimer || !this.showFullMenusTimer.Enabled )
				this.StartShowFullMenuTimer( this.ShowFullMenuDelayShort );
		}

		/// <summary>
		/// Lays the items out again after their recently used state changed.
		/// </summary>
		internal void RefreshMenuItemRecentlyUsedValues()
		{
			if ( this.isPopupShown )
				this.RefreshPopupControl();
		}

		internal void StopTooltipTimer()
		{
			this.ToolbarsManager.HideToolTip();
		}

		/// <summary>
		/// Called when the mouse enters a part of the menu that is not an item: the submenus close.
		/// </summary>
		internal void StartActivateMenuItemTimer()
		{
			this.PopDownSubMenu( false );
		}

		private void OnShowFullMenusTimerTick( object sender, EventArgs e )
		{
			this.CancelShowFullMenuTimer();
			this.ShowFullMenu();
		}

		private void ShowFullMenu()
		{
			if ( this.isShowFullMenuTimerExpired )
				return;

			this.isShowFullMenuTimerExpired = true;

			if ( this.isPopupShown )
				this.RefreshPopupControl();
		}

		internal void StartScrolling( bool up )
		{
			this.scrollUp = up;
			this.ScrollTimer.Interval = ScrollTimerInterval;
			this.ScrollTimer.Enabled = true;
		}

		internal void StopScrolling()
		{
			if ( null != this.scrollTimer )
				this.scrollTimer.Enabled = false;
		}

		private void OnScrollTimerTick( object sender, EventArgs e )
		{
			if ( !this.isPopupShown )
			{
				this.StopScrolling();
				return;
			}

			if ( this.scrollUp && this.firstItemIndex > 0 )
				this.firstItemIndex--;
			else if ( !this.scrollUp && this.LastItemIndex < this.MenuItems.Count - 1 )
				this.firstItemIndex++;
			else
			{
				this.StopScrolling();
				return;
			}

			this.PositionChildElements();
		}

		#endregion // Timers
	}
}
