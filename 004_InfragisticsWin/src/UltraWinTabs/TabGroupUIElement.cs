using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// Element for a group of tabs with its buttons and tab row.
	/// </summary>
	public class TabGroupUIElement : UIElement	
	{
		/// <summary>
		/// Backing field for tab info.
		/// </summary>
		private TabInfo tabInfo                                               = null;
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent of the element</param>
		/// <param name="tabInfo">Tab info of the group</param>
		public TabGroupUIElement( UIElement parent, TabInfo tabInfo ) : base( parent )
		{
			this.TabInfo = tabInfo;
		}

		/// <summary>
		/// Handler for sub object property changes of the tab info.
		/// </summary>
		private SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( null == this.subObjChangeHandler )
					this.subObjChangeHandler = new SubObjectPropChangeEventHandler( this.HandleSubObjectPropChange );

				return this.subObjChangeHandler;
			}
		}
		
		/// <summary>
		/// Tab info of the group.
		/// </summary>
		[Browsable(false)]
		public TabInfo TabInfo
		{
			get
			{
				return this.tabInfo;
			}
			set
			{
				if ( this.tabInfo == value )
					return;

				if ( null != this.tabInfo )
					this.tabInfo.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				
				this.tabInfo = value;
				// PrimaryContext is kept in step with the field, so child elements resolve this
				// TabInfo through GetContext.
				this.PrimaryContext = value;
				

				if ( null != this.tabInfo )
					this.tabInfo.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				if ( !this.IsDrawing )
					this.DirtyChildElements();
			}
		}

		/// <summary>
		/// A settings change can alter the group's own size, so the parent re-lays out its
		/// children, not just this element.
		/// </summary>
		private void HandleSubObjectPropChange( PropChangeInfo propChange )
		{
			if ( this.IsDrawing )
				return;

			if ( this.Parent != null )
				this.Parent.DirtyChildElements();
		}

		/// <summary>
		/// Buttons are carved off the end of workingRect, and the remainder is returned for the tab
		/// row. The close button is taken first, so it sits at the outer edge, with the scroll
		/// button inside it.
		/// </summary>
		private Rectangle PositionButtonElement( TabInfo tab, UIElementsCollection childCollection, Rectangle workingRect )
		{
			bool showCloseButton       = tab.Settings.ShowCloseButton;
			bool isScrollButtonNeeded  = tab.IsScrollButtonNeeded( );

			// EARLY RETURN IF NEITHER BUTTON NEEDED
			//
			if ( !showCloseButton && !isScrollButtonNeeded )
				return workingRect;

			Size  buttonSize       = tab.ButtonSize;

			TabLocation tabLocation = tab.Settings.TabLocation;

			// POSITION THE CLOSE BUTTON
			// The Rect won't be calculated until Draw.Prepare
			//
			if ( showCloseButton )
			{			
				TabCloseButtonUIElement button = UIElement.ExtractExistingElement( childCollection, typeof( TabCloseButtonUIElement ), true ) as TabCloseButtonUIElement;

				if ( null == button )
					button = new TabCloseButtonUIElement( this );

				// SET THE ORIGINAL RECT TAKING THE TAB LOCATION INTO ACCOUNT
				//
				switch ( tabLocation )
				{
					case TabLocation.Top:
						// For top tabs the buttons hug the bottom-right, next to the content. Only
						// the width shrinks.
						button.Rect = new Rectangle( workingRect.Right - buttonSize.Width, workingRect.Bottom - buttonSize.Height, buttonSize.Width, buttonSize.Height );
						workingRect.Width -= buttonSize.Width;
						break;

					case TabLocation.Bottom:
						button.Rect = new Rectangle( workingRect.Right - buttonSize.Width, workingRect.Y, buttonSize.Width, buttonSize.Height );
						workingRect.Width -= buttonSize.Width;
						break;

					case TabLocation.Left:
						button.Rect = new Rectangle( workingRect.Right - buttonSize.Width, workingRect.Y, buttonSize.Width, buttonSize.Height );
						// For left tabs the buttons stack from the top, so the remaining area is
						// pushed down as well as shortened.
						workingRect.Y += buttonSize.Height;
						workingRect.Height -= buttonSize.Height;
						break;

					case TabLocation.Right:
						button.Rect = new Rectangle( workingRect.X, workingRect.Bottom - buttonSize.Height, buttonSize.Width, buttonSize.Height );
						workingRect.Height -= buttonSize.Height;
						break;
				}

				// ADD THE CHILD ELEMENT
				//
				this.ChildElements.Add( button );
			}

			if ( isScrollButtonNeeded )
			{
				TabScrollButtonUIElement scrollButtonEA = UIElement.ExtractExistingElement( childCollection, typeof( TabScrollButtonUIElement ), true ) as TabScrollButtonUIElement;

				bool isVertical                  = tab.Settings.IsVerticalTab;
				Orientation scrollButtonLocation = isVertical ? Orientation.Vertical : Orientation.Horizontal;

				if ( null == scrollButtonEA )
				{
					// Create the scroll button
					//
					scrollButtonEA = new TabScrollButtonUIElement( scrollButtonLocation, this );
				}
				else
				{
					// A reused scroll button gets its orientation refreshed, since IsVerticalTab
					// may have changed since it was created.
					scrollButtonEA.SetContext( scrollButtonLocation );
				}


				// Adjust the width/height of the element by 2x, since we are showing both arrows in the capsule
				//
				if ( isVertical )
					buttonSize.Height *= 2;
				else
					buttonSize.Width *= 2;


				// SET THE ORIGINAL RECT TAKING THE TAB LOCATION INTO ACCOUNT
				//
				switch ( tabLocation )
				{
					case TabLocation.Top:
						scrollButtonEA.Rect = new Rectangle( workingRect.Right - buttonSize.Width, workingRect.Bottom - buttonSize.Height, buttonSize.Width, buttonSize.Height );
						workingRect.Width -= buttonSize.Width;
						break;

					case TabLocation.Bottom:
						scrollButtonEA.Rect = new Rectangle( workingRect.Right - buttonSize.Width, workingRect.Y, buttonSize.Width, buttonSize.Height );
						workingRect.Width -= buttonSize.Width;
						break;

					case TabLocation.Left:
						scrollButtonEA.Rect = new Rectangle( workingRect.Right - buttonSize.Width, workingRect.Y, buttonSize.Width, buttonSize.Height );
						workingRect.Height -= buttonSize.Height;
						workingRect.Y += buttonSize.Height;
						break;

					case TabLocation.Right:
						scrollButtonEA.Rect = new Rectangle( workingRect.X, workingRect.Bottom - buttonSize.Height, buttonSize.Width, buttonSize.Height );
						workingRect.Height -= buttonSize.Height;
						break;
				}

				// ADD THE CHILD ELEMENT
				//
				this.ChildElements.Add( scrollButtonEA );
			}

			return workingRect;
		}
		
		/// <summary>
		/// Positions the button and tab row elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Cache off the children BEFORE we clear the collection
			//
			UIElementsCollection childCollection = this.ChildElements;
			// Nulling the backing collection makes ChildElements start empty. Existing children
			// survive only through childCollection and ExtractExistingElement, so unused ones are
			// dropped.
			this.childElementsCollection = null;		// Not valid to use anymore

			// Early bail
			//
			TabInfo tab        = this.TabInfo;
			Rectangle workingRect = this.RectInsideBorders;

			// Every early return leaves the group with no children, because the collection has
			// already been cleared.
			if ( workingRect.Width <= 0 || workingRect.Height <= 0 )
				return;

			if ( null == tab )
				return;

			// Prime the available size that will be used during draw prep
			//
			tab.AvailableSize = this.Rect.Size;

			TabItemsCollection tabItems = tab.Tabs;

			if ( null == tabItems || tabItems.Count == 0 )
				return;


			// The row receives only what remains after the buttons are placed. If the buttons
			// consume everything, no row is shown.
			workingRect = this.PositionButtonElement( tab, childCollection, workingRect );

			// EARLY RETURN IF NO SPACE LEFT
			//
 			if ( workingRect.Width <= 0 || workingRect.Height <= 0 )
			{
				return;
			}
			

			// Attempt to reuse row element if there was one previously there.
			//
			TabRowUIElement tabRowElement = UIElement.ExtractExistingElement( childCollection, typeof( TabRowUIElement ), true ) as TabRowUIElement;

			if ( null == tabRowElement )
				tabRowElement = new TabRowUIElement( this );

			tabRowElement.Rect = workingRect;
			
			this.ChildElements.Add( tabRowElement );
		}

		/// <summary>
		/// Initializes the apperance for the TabGroup element.
		/// </summary>
		/// <param name="appearance">Appearance to be initialized (passed by reference)</param>
		/// <param name="requestedProps"> Flags for the requested properties.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Get the info
			//
			TabInfo tab = this.TabInfo;

			if (tab != null)
				tab.ResolveTabItemAreaAppearance(ref appearance, ref requestedProps);

			// Default 'transparency of theme' to transparent
			//
			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.ThemedElementAlpha ) && 0 != ( requestedProps & AppearancePropFlags.ThemedElementAlpha ) )
			{
				// ThemedElementAlpha defaults to transparent only when the tab info did not set it
				// and it is still requested, so an explicit value wins.
				appearance.ThemedElementAlpha = Alpha.Transparent;
				requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
			}

			// Do the base impl
			//
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#region Private Variables

		private Infragistics.Shared.SubObjectPropChangeEventHandler subObjChangeHandler = null;

		#endregion //Private Variables
	}
}
