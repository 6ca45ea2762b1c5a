using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	internal abstract partial class MenuAgentBase : SubObjectBase
	{
		#region Private Members

		private UltraToolbarsManager				toolbarsManager				= null;
		private Control								owningControlForDropDown	= null;
		private PopupControlBase					popupControl				= null;
		private MenuItemCollection2					menuItems					= null;
		private MenuItemBase						activeMenuItem				= null;
		private EventHandler						closeUpEventHandler			= null;
		private ShadowManager						shadowManager				= null;
		private ShadowManager						supplementalShadowManager	= null;

		#region Scrolling

		private System.Windows.Forms.Timer			scrollTimer				= null;
		private System.Windows.Forms.Timer			showFullMenusTimer		= null;
		private ToolbarListMode						scrollDirection;
		private int									firstItemIndex			= 0;

		#endregion Scrolling

		private bool								isShowFullMenuTimerStarted	= false;

		private bool								isShowFullMenuTimerExpired	= false;

		private bool								menuItemsActivated			= false;

		private bool								isDropDownHidden			= false;

		#endregion Private Members

		#region Constants

		internal static readonly	int				DefaultShowFullMenuDelay	= 500;
		internal static readonly	int				ScrollTimerInterval			= 100;
		internal static readonly	int				ScrollStepDelay				= 50;

		#endregion Constants

		#region Constructor

		/// <summary>
		/// Keeps only the manager reference; the item collection, timers and popup control are all
		/// built on demand.
		/// </summary>
		internal MenuAgentBase( UltraToolbarsManager toolbarsManager )
		{
			this.toolbarsManager = toolbarsManager;
        }

		#endregion Constructor

		#region CreatePopupControl

		/// <summary>
		/// Creates the control that displays this agent's menu.
		/// </summary>
		protected internal abstract PopupControlBase CreatePopupControl();

		#endregion CreatePopupControl

		#region SubObject Overrides
	
		/// <summary>
		/// Called when the derived object is disposed to release unmanaged resources.
		/// </summary>
		protected override void OnDispose()		
		{
			base.OnDispose();
			// Closes the popup before the timers are disposed, so no pending tick fires on a menu
			// that is being torn down.
			this.ClosePopup();	

			if (this.scrollTimer != null)
			{
				this.scrollTimer.Enabled = false;
				// Unhooks the Tick handler before disposing so the timer no longer holds a
				// reference back to this agent.
				this.scrollTimer.Tick -= new EventHandler(OnScrollTimerTick);
				this.scrollTimer.Dispose();
				this.scrollTimer = null;
			}

			if (this.showFullMenusTimer != null)
			{
				this.showFullMenusTimer.Enabled = false;
				this.showFullMenusTimer.Tick -= new EventHandler(OnShowFullMenusTimerTick);
				this.showFullMenusTimer.Dispose();
				this.showFullMenusTimer = null;
			}
		}

		#endregion SubObject Overrides

		#region MenuItems

		/// <summary>
		/// Created on first access and hooked to SubObjectPropChangeHandler, so property changes on
		/// the items reach the agent.
		/// </summary>
		internal MenuItemCollection2 MenuItems
		{
			get
			{
				if ( this.menuItems == null )
				{
					this.menuItems = new MenuItemCollection2( this );			
					this.menuItems.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}
				return this.menuItems;
			}
		}
		#endregion MenuItems

		#region ActiveMenuItem

		internal MenuItemBase ActiveMenuItem
		{
			get { return this.activeMenuItem; }
		}
		#endregion ActiveMenuItem

		#region CloseUpEventHandler

		/// <summary>
		/// Cached so the same delegate instance is used each time; removing a handler only works
		/// when it matches the one that was added.
		/// </summary>
		internal EventHandler CloseUpEventHandler
		{
			get
			{
				if ( this.closeUpEventHandler == null )
					this.closeUpEventHandler = new EventHandler( this.OnMenuToolCloseUp );

				return this.closeUpEventHandler;
			}
		}
		#endregion CloseUpEventHandler

		#region DropDownRect

		internal Rectangle DropDownRect
		{
			get { return DropDownManager.GetDropDownScreenRect( this.OwningControlForDropDown ); }
		}
		#endregion DropDownRect

		#region FirstItemIndex

		internal int FirstItemIndex
		{
			get { return this.firstItemIndex; }
			set { this.firstItemIndex = value; }
		}
		#endregion FirstItemIndex

		#region ImageSize

		/// <summary>
		/// Office2000 style adds 2 pixels each way, so a 16x16 base image yields an 18x18 image
		/// area.
		/// </summary>
		internal Size ImageSize
		{
			get
			{
				Size imageSize = this.ImageBaseSize;

				if ( this.ToolbarsManager.Style == ToolbarStyle.Office2000 )
				{
					imageSize.Width += 2;
					imageSize.Height += 2;
				}

				return imageSize;
			}
		}
		#endregion ImageSize

		#region IsDropDownHidden

		internal bool IsDropDownHidden
		{
			get { return this.isDropDownHidden; }
		}
		#endregion IsDropDownHidden

		#region IsOpen

		internal bool IsOpen
		{
			// Reports false until a popup control exists, even if the owning control is registered
			// with the drop down manager.
			get { return this.popupControl != null ? DropDownManager.IsDroppedDown( this.OwningControlForDropDown ) : false; }
		}
		#endregion IsOpen
		
		#region IsShowFullMenuTimerExpired

		internal bool IsShowFullMenuTimerExpired
		{
			get { return this.isShowFullMenuTimerExpired; }
		}
		#endregion IsShowFullMenuTimerExpired

		#region ItemScrollControlTimer

		/// <summary>
		/// The timer is created disabled; the caller must set Interval and enable it once its state
		/// is ready.
		/// </summary>
		private System.Windows.Forms.Timer ScrollTimer
		{
			get
			{
				if ( this.scrollTimer == null )
				{
					this.scrollTimer = new System.Windows.Forms.Timer();

					// By default the timer is enabled in the constructor. You should
					// set this property to true to start the timer after all of your
					// inits are complete.
					this.scrollTimer.Enabled = false;
					
					// Hook up timer callback
					this.scrollTimer.Tick += new System.EventHandler( this.OnScrollTimerTick );
				}

				return this.scrollTimer;
			}
		}
		#endregion ItemScrollControlTimer

		#region LastItemIndex

		internal int LastItemIndex
		{
			get
			{
				// If the scroll position lies past the end of the items, the indexer result is
				// checked for null before its element is used.
				MenuItemBase firstVisibleMenuItem = this.MenuItems[ this.firstItemIndex ];

				// With no element laid out for the first visible item, the count of visible items
				// minus one is returned instead.
				if ( firstVisibleMenuItem == null || firstVisibleMenuItem.UIElement == null )
					/* No elements visible, index is last valid menu item (note that in theory a scroll
					 * element should be visible at the bottom, but there is no visible indication of
					 * any sort, hence my assumption below) */
					return this.VisibleMenuItemCount - 1;

				UIElementsCollection childElements = firstVisibleMenuItem.UIElement.Parent.ChildElements;

				if ( childElements != null )
				{
					// Walks child elements from the bottom up, skipping chevron, scroll and
					// separator elements, so the first real item found is the lowest one on
					// screen.
					for ( int ie = childElements.Count - 1; ie >= 0; ie-- )
					{
						if ( !( childElements[ ie ] is PopupMenuChevronItemUIElement ) &&
							 !( childElements[ ie ] is PopupMenuScrollItemUIElement ) &&
							 !( childElements[ ie ] is PopupMenuSeparatorItemUIElement ) )
						{
							// Only indexes at or above firstItemIndex are searched, because items
							// scrolled off the top have no element among these children.
							for ( int im = this.MenuItems.Count - 1; im >= this.firstItemIndex; im-- )
							{			
								if ( childElements[ ie ] == this.MenuItems[ im ].UIElement )
									return im;
							}
						}
					}
				}

				// Falls back to the last index in the collection when no child element matches any
				// item.
				return this.MenuItems.Count - 1;
			}
		}
		#endregion LastItemIndex

		#region MenuItemsActivated

		/// <summary>
		/// Gets/Sets a flag determining if the menu item has been 'activated,' meaning that mouse events should
		/// not be used to open popups and submenus.  This is used when the menu agent is invoked from the
		/// keyboard, in which case mouse functionality is supressed with respect to opening popups.
		/// </summary>
		internal bool MenuItemsActivated
		{
			get { return this.menuItemsActivated; }
			set { this.menuItemsActivated = value; }
		}
		#endregion MenuItemsActivated

		#region Metrics

		internal ToolbarLayoutMetrics Metrics
		{
			get { return this.ToolbarsManager.Metrics; }
		}
		#endregion Metrics

		#region OwningControlForDropDown

		internal Control OwningControlForDropDown
		{
			get { return this.owningControlForDropDown; }
			set { this.owningControlForDropDown = value; }
		}
		#endregion OwningControlForDropDown

		#region PopupControl

		protected internal PopupControlBase PopupControl
		{
			get { return this.popupControl; }
			set { this.popupControl = value; }
		}
		#endregion PopupControl

		#region ScrollDirection

		internal ToolbarListMode ScrollDirection
		{
			get { return this.scrollDirection; }
			set { this.scrollDirection = value; }
		}
		#endregion ScrollDirection

		#region ShowFullMenuDelayShort

		internal int ShowFullMenuDelayShort
		{
			get { return	this.ToolbarsManager.ShowFullMenusDelay; }
		}
		#endregion ShowFullMenuDelayShort

		#region ShowFullMenuDelayLong

		internal int ShowFullMenuDelayLong
		{
			// The long delay is always ten times the manager's setting, so a 500 ms short delay
			// gives 5000 ms.
			get { return	this.ShowFullMenuDelayShort * 10; }
		}
		#endregion ShowFullMenuDelayLong

		#region ShowFullMenusTimer

		private System.Windows.Forms.Timer ShowFullMenusTimer
		{
			get
			{
				if ( this.showFullMenusTimer == null )
				{
					this.showFullMenusTimer = new System.Windows.Forms.Timer();

					// By default the timer is enabled in the constructor. You should
					// set this property to true to start the timer after all of your
					// inits are complete.
					this.showFullMenusTimer.Enabled = false;

					// Hook up timer callback
					this.showFullMenusTimer.Tick += new System.EventHandler( this.OnShowFullMenusTimerTick );
				}

				return this.showFullMenusTimer;
			}
		}
		#endregion ShowFullMenusTimer

		#region ToolbarsManager

		internal UltraToolbarsManager ToolbarsManager
		{
			get { return this.toolbarsManager; }
		}
		#endregion ToolbarsManager
		#region VisibleMenuItemCount

		/// <summary>
		/// Calculates the count of items on the menu which are currently visible
		/// </summary>
		internal int VisibleMenuItemCount
		{
			get
			{
				// When recently-used filtering is off, every item is counted; otherwise only items
				// whose RecentlyUsed is true are counted.
				int visibleCount = 0;

				MenuItemCollection2.MenuItemEnumerator enumerator = this.MenuItems.GetItemEnumerator();

				while ( enumerator.MoveNext() )
				{
					MenuItemBase menuItem = enumerator.Current;

					if ( !this.HideNonRecentlyUsedItems || menuItem.RecentlyUsed )
						visibleCount++;
				}

				return visibleCount;
			}
		}
		#endregion VisibleMenuItemCount


		#region Base Class Overrides

		#region AllowTearaway

		/// <summary>
		/// Implementation of property that each agent can override
		/// </summary>
		/// <value>Always returns false</value>
		protected internal virtual bool AllowTearaway
		{
			get { return	false; }
		}
		#endregion AllowTearaway

		#region BumpedToolsToolbar

		protected internal virtual UltraToolbar BumpedToolsToolbar
		{
			get{ return	null; }
		}
		#endregion BumpedToolsToolbar

		#region CanResize

		/// <summary>
		/// Returns whether the popup can be resized.
		/// </summary>
		/// <value>Always returns true</value>
		protected internal virtual bool CanResize
		{
			get { return	true; }
		}
		#endregion CanResize

		#region ContainedControl

		protected internal virtual Control ContainedControl
		{
			get{ return null; }
		}
		#endregion ContainedControl

		#region DrawInterruptedBorders

		/// <summary>
		/// Used by the popping control to determine whether the interrupted border metaphor is in effect
		/// </summary>
		/// <value>Always returns false</value>
		protected internal virtual bool DrawInterruptedBorders
		{
			get { return	false; }
		}
		#endregion DrawInterruptedBorders

		#region EnforceIsVisibleOnMenus

		/// <summary>
		/// Implementation of property that each agent can override
		/// </summary>
		/// <value>Always returns true</value>
		protected internal virtual bool EnforceIsVisibleOnMenus
		{
			get { return	true; }
		}
		#endregion EnforceIsVisibleOnMenus

		#region ExclusionRect

		protected internal virtual Rectangle ExclusionRect
		{
			get { return	DropDownManager.GetExclusionScreenRect(this.OwningControlForDropDown); }
			set { DropDownManager.SetExclusionScreenRect(this.OwningControlForDropDown, value); }
		}
		#endregion ExclusionRect

		#region HideNonRecentlyUsedItems

		/// <summary>
		/// returns whether the MenuAgent should show full menus or dynamic menus
		/// </summary>
		/// <value>Always returns HideNonRecentlyUsedItems property from ToolbarsManager</value>
		internal protected virtual bool HideNonRecentlyUsedItems
		{
			get { return		ToolbarsManager.HideNonRecentlyUsedItems; }
		}
		#endregion HideNonRecentlyUsedItems

		#region ImageList

		/// <summary>
		/// implementation of image list property
		/// </summary>
		/// <value>Always returns null</value>
		protected internal virtual ImageList ImageList
		{
			get { return	null; }
		}
		#endregion ImageList

		#region ImageBaseSize

		protected internal virtual Size ImageBaseSize
		{
			get 
			{
				if ( this.ShowImages )
					return ToolbarsManager.ImageSizeMenuResolved;
				else
					return ToolbarsManager.ImageSizeSmall;
			}
		}
		#endregion ImageBaseSize

		#region IsControlContainer

		/// <summary>
		/// Returns whether the popup hosts controls.
		/// </summary>
		/// <value>Always returns false</value>
		protected internal virtual bool IsControlContainer
		{
			get { return	false; }
		}
		#endregion IsControlContainer

		#region IsMenuAnimationActive

		/// <summary>
		/// Implementation of property that each agent can override
		/// </summary>
		/// <value>Always returns true</value>
		protected internal virtual bool IsMenuAnimationActive
		{
			get 
			{
				return true; 
			}
			set{}
		}
		#endregion IsMenuAnimationActive

		#region IsSideStripVisible
		
		/// <summary>
		/// Used by menu item implementations to determin if the proper width should be
		/// allocated for the side strip area
		/// </summary>
		/// <value>Always returns false</value>
		protected internal virtual bool IsSideStripVisible
		{
			get { return false; }
		}
		#endregion IsSideStripVisible

		#region OkToDropDown

		/// <summary>
		/// Determines whether it is ok for the MenuAgent to display a popup
		/// </summary>
		/// <value>Returns true when at least one menu item is visible</value>
		protected internal virtual bool OkToDropDown
		{
			get {
				// An empty menu, or one where filtering hides every item, is never dropped down.
				return this.VisibleMenuItemCount != 0 ;
			}
		}
		#endregion OkToDropDown

		#region PopupStyle

		/// <summary>
		/// Returns the style of popup displayed by this agent.
		/// </summary>
		protected internal virtual PopupStyle PopupStyle
		{
			get { return PopupStyle.Menu; }
		}
		#endregion PopupStyle

		#region PopupTool

		protected internal virtual PopupToolBase PopupTool
		{
			get{ return	null; }
		}
		#endregion PopupTool

		#region ProcessMnemonic
		/// <summary>
		/// Called when a mnemonic key ('alt + key') event is received
		/// </summary>
		/// <param name="charCode">keypress character code</param>
		/// <returns>True if a menu item matched the mnemonic</returns>
		internal protected virtual bool ProcessMnemonic( char charCode )
		{
			// A mnemonic typed before the full-menu timer expires refreshes the recently-used
			// flags and restarts the timer with the long delay.
			if ( this.HideNonRecentlyUsedItems && !this.IsShowFullMenuTimerExpired )
			{
				this.RefreshMenuItemRecentlyUsedValues();
				this.SetShowFullMenuTimerTimeout( this.ShowFullMenuDelayLong );
			}


			if ( this.menuItems != null && this.menuItems.Count > 0 )
			{
				System.Collections.ArrayList matchList = new System.Collections.ArrayList();
				MenuItemCollection2.MenuItemEnumerator enumerator = this.MenuItems.GetItemEnumerator();

				while ( enumerator.MoveNext() )
				{
					MenuItemBase menuItem = enumerator.Current;

					// Every item is tested, including ones hidden as not recently used, so a
					// mnemonic can reach a hidden item.
					if ( menuItem.IsMatch( charCode ) )
						matchList.Add( menuItem );
				}
				if ( matchList.Count > 0 )
				{
					if ( matchList.Count == 1 )
					{
						// if there is only one item, just call PerformClick
						((MenuItemBase)matchList[0]).PerformClick();
						return true;
					}
					else
					{
						// otherwise, compare it to the currently active item
						int offset = 0;
						if ( this.activeMenuItem != null )
						{
							// The last match is left out of the search, so when the active item is
							// the last match the offset stays 0 and the selection wraps to the
							// first match.
							for ( int i = 0; i < matchList.Count - 1; i++ )
							{
								if ( matchList[i] == this.activeMenuItem )
								{
									// Moves on to the match after the active item, so pressing the
									// same key repeatedly cycles through items that share a
									// mnemonic.
									offset = i +1;
									break;
								}
							}
						}
						MenuItemBase matchingMenuItem = (MenuItemBase) matchList[ offset ];

						// Nothing is clicked when several items match; the chosen one is only
						// activated from the keyboard.
						if ( this.activeMenuItem != matchingMenuItem )
						{
							if ( this.activeMenuItem != null )
								this.activeMenuItem.DeactivateFromKeyboard();
							matchingMenuItem.ActivateFromKeyboard();
						}
						return true;
					}

				}
			}

			return false;
		}
		#endregion ProcessMnemonic

		#region ShowAddRemoveCheckColumn

		/// <summary>
		/// Check to see if the agent uses the add remove buttons column
		/// </summary>
		/// <value>Always returns false</value>
		protected internal virtual bool ShowAddRemoveCheckColumn
		{
			get { return false; }
		}
		#endregion ShowAddRemoveCheckColumn

		#region ShowDropShadows

		/// <summary>
		/// Returns whether drop shadows are shown on this menu
		/// </summary>
		protected virtual bool ShowDropShadows
		{
			get { return this.ToolbarsManager.ShowMenuShadowsResolved; }
		}
		#endregion ShowDropShadows

		#region ShowImages
		
		/// <summary>
		/// Used by implementation menu items to know if images should be drawn on these
		/// menus
		/// </summary>
		/// <value>Always returns true</value>
		protected internal virtual bool ShowImages
		{
			get { return	true; }
		}
		#endregion ShowImages

		#region ShowSupplementalDropShadows

		/// <summary>
		/// Returns whether drop shadows are shown on this menu's supplemental menu (i.e. CV menu for Add-Remove button menu)
		/// </summary>
		protected virtual bool ShowSupplementalDropShadows
		{
			get { return this.ShowDropShadows; }
		}
		#endregion ShowSupplementalDropShadows

		#region SideStripText

		protected internal virtual string SideStripText
		{
			get { return string.Empty; }
		}
		#endregion SideStripText

		#region SideStripWidth

		/// <summary>
		/// Used by the menu itesm to calculate the correct widths for their objects
		/// </summary>
		/// <value>Always returns 0</value>
		protected internal virtual int SideStripWidth
		{
			get { return 0; }
		}
		#endregion SideStripWidth

		#region TearawayTool

		protected internal virtual TearawayToolBase TearawayTool
		{
			get { return null; }
		}
		#endregion TearawayTool

		#endregion Base Class Overrides
    }
}
