/*
 * Lays out and drives a scroll bar element. PositionChildElements sizes the arrow and min/max
 * buttons from the system scroll bar metrics, places them at one or both ends through
 * AddUpDownArrows and AddDownUpArrows, and gives what is left of the rectangle to a cached track
 * element. Arrows and min/max buttons from the previous layout are reused when one of the same
 * kind is found, only newly created ones get the shared click handler, and leftover arrows are
 * unwired after the layout. Clicks go to OnScrollUIElementClick, which calls into the
 * ScrollBarInfo. OnScrollBarPropChange listens to that same ScrollBarInfo and relays out,
 * invalidates or repaints depending on which property changed, and Reset moves that subscription
 * to another ScrollBarInfo or drops it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinScrollBar
{	
	/// <summary>
	/// Summary description for ScrollBarUIElement.
	/// </summary>
	public class ScrollBarUIElement : UIElement
	{
		/// <summary>
		/// Track element created on the first layout and kept across layouts; unlike the buttons,
		/// it is not taken from the old child collection.
		/// </summary>
		private ScrollTrackUIElement		scrollTrackElement		= null;
		/// <summary>
		/// One cached delegate, built lazily by UIElementHandler, used both to wire new arrows and
		/// min/max buttons and to unwire leftovers.
		/// </summary>
		private	UIElementEventHandler		uiElementHandler		= null;
		private ScrollBarInfo				scrollInfo				= null;
		/// <summary>
		/// Cached delegate for the SubObjectPropChanged subscription, so Reset removes the same
		/// handler instance it added.
		/// </summary>
		private SubObjectPropChangeEventHandler subObjectPropHandler = null;

		/// <summary>
		/// Constructor.
		/// </summary>
        public ScrollBarUIElement( UIElement parent, ScrollBarInfo scrollInfo )
            : base( parent )
		{
			// A null ScrollBarInfo is rejected at construction, though the rest of the class still
			// copes with scrollInfo becoming null after Reset(null) during disposal.
			if ( scrollInfo == null )
			{
				throw new System.ArgumentNullException();
			}

			this.scrollInfo = scrollInfo;
			// The subscription stays until Reset replaces or clears scrollInfo; OnDispose calls
			// Reset(null) to remove it.
			this.scrollInfo.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

        internal ScrollBarInfo ScrollInfo
		{
			get
			{
                return this.scrollInfo;
			}
		}

		/// <summary>
		/// Null when no ScrollBarInfo is attached; PositionChildElements and InitAppearance return
		/// early in that case.
		/// </summary>
		internal ScrollBarLook ScrollLook
		{
			get
			{
                if (this.scrollInfo != null)
                {
                    return this.scrollInfo.ScrollBarLook;
                }

                return null;
			}
		}

		public override bool Enabled
        {
			get
			{
				// A disabled base element wins; otherwise the ScrollBarInfo's resolved enabled
				// state decides, and with no ScrollBarInfo the element counts as enabled.
				if ( !base.Enabled )
					return false;

                ScrollBarInfo scrollBarInfo = this.ScrollInfo;
				
				if ( scrollBarInfo == null ) 
					return true;
				
				return scrollBarInfo.EnabledResolved;
			}
			set
			{
				// The setter only writes the base value, so setting true can still read back false
				// when EnabledResolved is false.
				base.Enabled = value;
			}
		}

		public Orientation Orientation
		{
			get
			{
				ScrollBarInfo scrollInfo = this.ScrollInfo;
				// Falls back to horizontal when no ScrollBarInfo is attached, as after disposal.
				if ( scrollInfo == null ) 
					return System.Windows.Forms.Orientation.Horizontal;

				return scrollInfo.Orientation;
			}
		}

		private SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( null == this.subObjectPropHandler )
					this.subObjectPropHandler = new SubObjectPropChangeEventHandler( this.OnScrollBarPropChange );

				return this.subObjectPropHandler;
			}
		}

		protected override void OnDispose()
		{
			// Detaches the property-change listener before base disposal runs.
			this.Reset( null );

			base.OnDispose ();
		}

		protected override void PositionChildElements()
		{
			// clear out the child elements collection
			UIElementsCollection oldElements = this.ChildElements;

			// Dropping the field leaves the previous children reachable only through oldElements,
			// from which the Extract methods take elements to reuse and which UnWireClickHandler
			// walks at the end.
			this.childElementsCollection = null;

			// With no ScrollBarInfo or look, the element is left with no children.
			if ( this.Disposed ||
                 null == this.scrollInfo ||
				 null == ScrollLook )
				return;

			// get the border-area rectangle
			Rectangle scrollRect = this.RectInsideBorders;

            // Metrics are initialized before any button or track rectangle is computed.
            this.scrollInfo.InitializeMetrics();

			// With ScrollBarArrowStyle.None no buttons are placed and the whole inner rectangle
			// goes to the track.
			if ( ScrollLook.ScrollBarArrowStyle != ScrollBarArrowStyle.None )
			{
				// size of one arrow or min/max button
				Size buttonSize = new Size( SystemInformation.VerticalScrollBarWidth, 
					SystemInformation.HorizontalScrollBarHeight );

				// number of buttons
                int numButtons = (ScrollLook.ScrollBarArrowStyle == ScrollBarArrowStyle.BothAtEachEnd) ? 4 : 2;
				
				// add min max button
				bool	minMaxVisible = ScrollLook.MinMaxButtonsVisible;
				
				// Each arrow gets a min/max partner, doubling the count: BothAtEachEnd gives 4
				// arrows or 8 buttons with min/max, the other styles 2 or 4.
				if ( minMaxVisible )
					numButtons *= 2;

                if (this.ScrollInfo.Orientation == System.Windows.Forms.Orientation.Horizontal)
				{
					// Buttons fill the bar's thickness; only their length along the bar may
					// shrink.
					buttonSize.Height = scrollRect.Height;

					int totalButtonWidth = buttonSize.Width * numButtons;

					if ( totalButtonWidth > scrollRect.Width )
					{
						// When the buttons overflow, min/max are dropped only if the overflow is
						// fewer pixels than half the button count; otherwise all are kept and
						// shrunk. With 17-pixel buttons and 8 buttons (136): a 133-pixel bar
						// overflows by 3, under 4, so min/max go and 4 buttons of min(17,
						// 133/4=33)=17 remain; a 100-pixel bar overflows by 36, so 8 buttons of
						// min(17, 100/8=12)=12 are placed.
						if (minMaxVisible 
							&& (totalButtonWidth - scrollRect.Width < (numButtons / 2)) // RFE : NAS9.1 Enhanced Scrollbars. Enhance the logic to draw the buttons on scrollbars 
							)
						{
							//if scrollrect.width is less than  the total width of buttons, we should hide min/max button to be innormal style
							minMaxVisible = false;
							numButtons /= 2;
							totalButtonWidth /= 2;
						}

						// Integer division, so shrunk buttons can leave a few pixels for the
						// track.
						buttonSize.Width = Math.Min( buttonSize.Width, scrollRect.Width/numButtons );
					}
				}
				else
				{
					buttonSize.Width = scrollRect.Width;

					int totalButtonHeight = buttonSize.Height * numButtons;

					if ( totalButtonHeight > scrollRect.Height )
					{
						// Same rule as the horizontal branch, applied to heights.
						if (minMaxVisible 
							&& (totalButtonHeight - scrollRect.Height < (numButtons / 2)) // RFE : NAS9.1 Enhanced Scrollbars. Enhance the logic to draw the buttons on scrollbars 
							)
						{
							//if scrollrect.width is less than  the total width of buttons, we should hide min/max button to be innormal style
							minMaxVisible = false;
							numButtons /= 2;
							totalButtonHeight /= 2;
						}
						
						buttonSize.Height = Math.Min( buttonSize.Height, scrollRect.Height/numButtons );
					}
						 
				}
	
				// Each helper shrinks scrollRect by the space it used, so afterwards scrollRect
				// holds only the track area; minMaxVisible may have been switched off above.
				switch ( ScrollLook.ScrollBarArrowStyle )
				{
					case ScrollBarArrowStyle.BothAtEachEnd:

						// Add up and min first arrow at the left 
						this.AddUpDownArrows( true, ref scrollRect, buttonSize, oldElements, minMaxVisible );

						// Add down and max first arrow at the right.
						this.AddDownUpArrows( true, ref scrollRect, buttonSize, oldElements, minMaxVisible );

						break;
					
					case ScrollBarArrowStyle.BothAtLeftTop:

						this.AddUpDownArrows( true, ref scrollRect, buttonSize, oldElements, minMaxVisible );
						
						break;

					case ScrollBarArrowStyle.BothAtRightBottom:

						this.AddDownUpArrows( true, ref scrollRect, buttonSize, oldElements, minMaxVisible );
						
						break;

					case ScrollBarArrowStyle.OneAtEachEnd:

						// Add one up arrow and one down arrow
						this.AddUpDownArrows( false, ref scrollRect, buttonSize, oldElements, minMaxVisible );
						this.AddDownUpArrows( false, ref scrollRect, buttonSize, oldElements, minMaxVisible );

						break;
				}

			}
			// Buttons can use more than the bar's length and leave a negative size, in which case
			// no track is added.
			if (scrollRect.Height>=0 && scrollRect.Width>=0)
			{
				// add the track
				if ( null == this.scrollTrackElement )
					this.scrollTrackElement = new ScrollTrackUIElement( this );
				this.scrollTrackElement.Rect = scrollRect;
				this.ChildElements.Add( this.scrollTrackElement );
			}

			// unwire the click event handlers
			this.UnWireClickHandler( oldElements );
		}

		
		/// <summary>
		/// Add up and down arrow button
		/// </summary>
		/// <param name="bothArrows">if we need to add both up and down arrows</param>
		/// <param name="scrollRect">The overall scroll bar rectangle</param>
		/// <param name="buttonSize">size of one arrow or min/max button</param>
		/// <param name="oldElements">Old element collection</param>
		/// <param name="minMaxVisible">Add min/max button</param>
		private void AddUpDownArrows( bool bothArrows, ref Rectangle scrollRect, Size buttonSize, UIElementsCollection oldElements, bool minMaxVisible )
		{
            // Places buttons from the start edge toward the far end, moving scrollRect's start
            // past each one. Vertical order is min/max (Min), up arrow, then with both arrows the
            // down arrow and min/max (Down); from Y=0 with 17-pixel buttons they sit at 0, 17, 34
            // and 51, leaving scrollRect at Y=68 with its height reduced by 68.
            ScrollBarInfo scrollBarInfo = this.ScrollInfo;

            if (scrollBarInfo == null)
                return;

			ScrollArrowUIElement ui = null;
			MinMaxButtonUIElement	minMaxButtonElement = null;

            if (scrollBarInfo.Orientation == Orientation.Vertical)
			{
				if ( minMaxVisible )
				{
					minMaxButtonElement = this.ExtractMinMaxButtonElement( System.Windows.Forms.ScrollButton.Min, oldElements);
					minMaxButtonElement.Rect = new Rectangle( scrollRect.Location, buttonSize );
					scrollRect.Y += buttonSize.Height;
					scrollRect.Height -= buttonSize.Height;
					this.ChildElements.Add( minMaxButtonElement );
				}
				ui = this.ExtractArrowUIElement( System.Windows.Forms.ScrollButton.Min, oldElements);
				ui.Rect = new Rectangle( scrollRect.Location, buttonSize );
				scrollRect.Y += buttonSize.Height;
				scrollRect.Height -= buttonSize.Height;
				this.ChildElements.Add( ui );

				// One-arrow styles stop after the decrement arrow and the min/max button placed
				// before it.
				if ( ! bothArrows )
					return;
				ui = this.ExtractArrowUIElement( System.Windows.Forms.ScrollButton.Down, oldElements);
				ui.Rect = new Rectangle( scrollRect.Location, buttonSize );
				scrollRect.Y += buttonSize.Height;
				scrollRect.Height -= buttonSize.Height;
				this.ChildElements.Add( ui );
				if ( minMaxVisible )
				{
					minMaxButtonElement = this.ExtractMinMaxButtonElement( System.Windows.Forms.ScrollButton.Down, oldElements);
					minMaxButtonElement.Rect = new Rectangle( scrollRect.Location, buttonSize );
					scrollRect.Y += buttonSize.Height;
					scrollRect.Height -= buttonSize.Height;
					this.ChildElements.Add( minMaxButtonElement );
				}
			}

			else
			{
				// Horizontal mirrors the vertical branch using Left/Right and X/Width.
				if ( minMaxVisible )
				{
					minMaxButtonElement = this.ExtractMinMaxButtonElement( System.Windows.Forms.ScrollButton.Left, oldElements);
					minMaxButtonElement.Rect = new Rectangle( scrollRect.Location, buttonSize );
					scrollRect.X += buttonSize.Width;
					scrollRect.Width -= buttonSize.Width;
					this.ChildElements.Add( minMaxButtonElement );
				}
				ui = this.ExtractArrowUIElement( System.Windows.Forms.ScrollButton.Left, oldElements);
				ui.Rect = new Rectangle( scrollRect.Location, buttonSize );
				scrollRect.X += buttonSize.Width;
				scrollRect.Width -= buttonSize.Width;
				this.ChildElements.Add( ui );

				if ( ! bothArrows )
					return;
				ui = this.ExtractArrowUIElement( System.Windows.Forms.ScrollButton.Right, oldElements);
				ui.Rect = new Rectangle( scrollRect.Location, buttonSize );
				scrollRect.X += buttonSize.Width;
				scrollRect.Width -= buttonSize.Width;
				this.ChildElements.Add( ui );
				if ( minMaxVisible )
				{
					minMaxButtonElement = this.ExtractMinMaxButtonElement( System.Windows.Forms.ScrollButton.Right, oldElements);
					minMaxButtonElement.Rect = new Rectangle( scrollRect.Location, buttonSize );
					scrollRect.X += buttonSize.Width;
					scrollRect.Width -= buttonSize.Width;
					this.ChildElements.Add( minMaxButtonElement );
				}
			}		
		}
		
		/// <summary>
		/// Add down and up arrow button
		/// </summary>
		/// <param name="bothArrows">if we need o add both down and up arrows</param>
		/// <param name="scrollRect">The overall scroll bar rectangle</param>
		/// <param name="buttonSize">size of one arrow or min/max button</param>
		/// <param name="oldElements">Old element collection</param>
		/// <param name="minMaxVisible">Add min/max button</param>
		private void AddDownUpArrows( bool bothArrows, ref Rectangle scrollRect, Size buttonSize, UIElementsCollection oldElements, bool minMaxVisible ) 
		{
			// Places buttons from the far edge inward, only shrinking scrollRect's length while p
			// holds each button's start. It reads ScrollInfo without a null check;
			// PositionChildElements calls it only after checking scrollInfo.
			ScrollArrowUIElement	ui = null;
			MinMaxButtonUIElement	minMaxButtonElement = null;
			Point p = scrollRect.Location;

			if ( this.ScrollInfo.Orientation == System.Windows.Forms.Orientation.Vertical )
			{
				if ( minMaxVisible)
				{
					// Allocate max button rect
					minMaxButtonElement = this.ExtractMinMaxButtonElement( System.Windows.Forms.ScrollButton.Down, oldElements);
					
					// With Y=0, height 100 and 17-pixel buttons, the max button lands at 83, the
					// down arrow at 66, the up arrow at 49 and the min button at 32, so this end
					// reads min, up, down, max from the inside out, like the start end.
					p.Y = scrollRect.Bottom - buttonSize.Height;
					minMaxButtonElement.Rect = new Rectangle( p, buttonSize );
					scrollRect.Height -= buttonSize.Height;
					this.ChildElements.Add( minMaxButtonElement );

				}
				// Allocate down button rect
				ui = this.ExtractArrowUIElement( System.Windows.Forms.ScrollButton.Down, oldElements);
								
				p.Y = scrollRect.Bottom - buttonSize.Height;
				ui.Rect = new Rectangle( p, buttonSize );
				scrollRect.Height -= buttonSize.Height;
				this.ChildElements.Add( ui );

				// One-arrow styles place only the increment arrow and its min/max partner here.
				if ( ! bothArrows )
					return;

				p.Y = scrollRect.Bottom - buttonSize.Height;
				ui = this.ExtractArrowUIElement( System.Windows.Forms.ScrollButton.Min, oldElements);
				ui.Rect = new Rectangle( p, buttonSize );
				scrollRect.Height -= buttonSize.Height;
				this.ChildElements.Add( ui );

				if ( minMaxVisible)
				{
					// Allocate min button rect
					minMaxButtonElement = this.ExtractMinMaxButtonElement( System.Windows.Forms.ScrollButton.Min, oldElements);
					p.Y = scrollRect.Bottom - buttonSize.Height;
					minMaxButtonElement.Rect = new Rectangle( p, buttonSize );
					scrollRect.Height -= buttonSize.Height;
					this.ChildElements.Add( minMaxButtonElement );
				}
			}
			else
			{
				if ( minMaxVisible)
				{
					// Allocate max button rect
					minMaxButtonElement = this.ExtractMinMaxButtonElement( System.Windows.Forms.ScrollButton.Right, oldElements );
					
					p.X = scrollRect.Right - buttonSize.Width;
					minMaxButtonElement.Rect = new Rectangle( p, buttonSize );
					scrollRect.Width -= buttonSize.Width;
					this.ChildElements.Add( minMaxButtonElement );

				}
				// Allocate right button rect
				ui = this.ExtractArrowUIElement( System.Windows.Forms.ScrollButton.Right, oldElements);
								
				p.X = scrollRect.Right - buttonSize.Width;
				ui.Rect = new Rectangle( p, buttonSize );
				scrollRect.Width -= buttonSize.Width;
				this.ChildElements.Add( ui );

				if ( ! bothArrows )
					return;

				p.X = scrollRect.Right - buttonSize.Width;
				ui = this.ExtractArrowUIElement( System.Windows.Forms.ScrollButton.Left, oldElements);
				ui.Rect = new Rectangle( p, buttonSize );
				scrollRect.Width -= buttonSize.Width;
				this.ChildElements.Add( ui );

				if ( minMaxVisible)
				{
					// Allocate min button rect
					minMaxButtonElement = this.ExtractMinMaxButtonElement( System.Windows.Forms.ScrollButton.Left, oldElements );
					p.X = scrollRect.Right - buttonSize.Width;
					minMaxButtonElement.Rect = new Rectangle( p, buttonSize );
					scrollRect.Width -= buttonSize.Width;
					this.ChildElements.Add( minMaxButtonElement );
				}
			}
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Appearance comes entirely from the look; with no look nothing is resolved.
			ScrollBarLook look = this.ScrollLook;

			if ( null == look )
				return;

			look.ResolveAppearance(  ref appearance, ref requestedProps );
		}

		protected void Reset( ScrollBarInfo scrollInfo )
		{
			// Moves the SubObjectPropChanged subscription from the current ScrollBarInfo to the
			// given one; null detaches without re-attaching.
			if ( null != this.scrollInfo )
				this.scrollInfo.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.scrollInfo = scrollInfo;

			if ( null != this.scrollInfo )
				this.scrollInfo.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		/// <summary>
		/// Handler for click event from one ui element
		/// </summary>
		private UIElementEventHandler UIElementHandler
		{
			get
			{
				if ( null == this.uiElementHandler )
					this.uiElementHandler = new UIElementEventHandler( this.OnScrollUIElementClick );

				return this.uiElementHandler;
			}
		}

		/// <summary>
		/// Perform the actual action according to the kind of UI element
		/// </summary>
		private void OnScrollUIElementClick( object sender, UIElementEventArgs e )
		{
			ScrollBarInfo scrollInfo = this.ScrollInfo;

			if ( null == scrollInfo )
				return;

			// Min/Max Button
			if ( e.Element is MinMaxButtonUIElement )
			{
				scrollInfo.ScrollToEnd( ( ( MinMaxButtonUIElement ) e.Element ).Direction );

				scrollInfo.EndScroll( );
			}
				// Small change button
			else if ( e.Element is ScrollArrowUIElement )
			{
				scrollInfo.SmallScroll( ( ( ScrollArrowUIElement ) e.Element ).Direction );
			}
		}

		/// <summary>
		/// Fetch the min/max button to reset its kind, or creates a new one if none can be found.
		/// </summary>
		private MinMaxButtonUIElement ExtractMinMaxButtonElement( System.Windows.Forms.ScrollButton direction, UIElementsCollection array )
		{
			// Any MinMaxButtonUIElement is accepted regardless of direction; the reused one gets
			// the requested direction through Reset and is not rewired.
			MinMaxButtonUIElement minMaxButton = 
				(MinMaxButtonUIElement)UIElement.ExtractExistingElement( array, typeof( MinMaxButtonUIElement ), true );

			if ( minMaxButton != null )
			{
				minMaxButton.Reset( direction );
				return minMaxButton;
			}

			// Only newly created buttons get the click handler.
			minMaxButton = new MinMaxButtonUIElement( this, direction );
            minMaxButton.ElementClick += this.UIElementHandler;

			return minMaxButton;
		}
		
		/// <summary>
		/// Fetch the scroll arrow to reset its kind, or creates a new one if none can be found.
		/// </summary>
		private ScrollArrowUIElement ExtractArrowUIElement( System.Windows.Forms.ScrollButton direction, UIElementsCollection array )
		{
			if ( array != null )
			{
				// Takes the first arrow with the requested direction that is not disposed.
				for( int i=0; i<array.Count; i++ )
				{
					ScrollArrowUIElement scrollArrow = array[i] as ScrollArrowUIElement;
					if ( scrollArrow != null )
					{
						if ( scrollArrow.Direction == direction && !(scrollArrow.Disposed) )
						{
							// Clearing the slot stops a second request from taking the same arrow
							// and keeps UnWireClickHandler from removing its click handler.
							array[i] = null;

							if (null != this.ScrollInfo)
							{
								// Repeat settings are copied on every layout, so ScrollBarInfo
								// changes reach reused arrows too.
								scrollArrow.AutoRepeatDelay = this.ScrollInfo.AutoRepeatDelay;
								scrollArrow.PriorityScrolling = this.ScrollInfo.PriorityScrolling; 
							}

							return scrollArrow;
						}
					}
				}
			}

			ScrollArrowUIElement newScrollArrow = new ScrollArrowUIElement( this, direction );

			if (null != this.ScrollInfo)
			{
				newScrollArrow.AutoRepeatDelay = this.ScrollInfo.AutoRepeatDelay;
				newScrollArrow.PriorityScrolling = this.ScrollInfo.PriorityScrolling; 
			}

			// wire the ui element click handler
			newScrollArrow.ElementClick += this.UIElementHandler;

			return newScrollArrow;
		}
		
		/// <summary>
		/// Unwire the click event from ui elements in this collection
		/// </summary>
		private void UnWireClickHandler( UIElementsCollection array )
		{
			if ( null == array )
				return;

			for ( int i = 0; i < array.Count; i++ )
			{
				// Null entries are slots emptied when an arrow was reused.
				if ( null == array[i] )
					continue;

				if ( array[i] is ScrollArrowUIElement )
                    ((ScrollArrowUIElement)array[i]).ElementClick -= this.UIElementHandler;

				else if ( array[i] is MinMaxButtonUIElement )
                    ((MinMaxButtonUIElement)array[i]).ElementClick -= this.UIElementHandler;
			}
		}

		/// <summary>
		/// Property change listener
		/// </summary>
        private void OnScrollBarPropChange(PropChangeInfo propChange)
		{
			if ( this.scrollInfo == null)
			{	
				return;
			}
			// Only notifications raised by the attached ScrollBarInfo with a ScrollBarPropertyIds
			// id are handled; anything else is ignored.
			if ( propChange.Source == this.scrollInfo &&
				 propChange.PropId is ScrollBarPropertyIds)
			{
				ScrollBarPropertyIds propid = (ScrollBarPropertyIds)propChange.PropId;

				// When a ScrollBarLook change has a trigger whose id is a ScrollBarPropertyIds
				// value, that id is dispatched instead, so a change inside the look is handled
				// like a direct change of that property.
				if ( ScrollBarPropertyIds.ScrollBarLook == propid &&
					 null != propChange.Trigger &&
					 propChange.Trigger.PropId is ScrollBarPropertyIds )
				{
					propid = (ScrollBarPropertyIds)propChange.Trigger.PropId;
				}


				// Most cases call DirtyChildElements with !IsDrawing, so the argument is false
				// when the change arrives while this element is drawing.
				switch ( propid )
				{
					
						// changes that affect the redraw of inner UI controls
					case ScrollBarPropertyIds.AutoRepeatDelay:
						this.DirtyChildElements( !this.IsDrawing );
						break;

					case ScrollBarPropertyIds.CancelScroll:
					{
						// Ends whatever mouse capture the control element holds.
						if ( null != this.ControlElement )
							this.ControlElement.TerminateCapture();

						break;
					}

					case ScrollBarPropertyIds.ThumbReposition:
					{
						// Relays out only when the thumb's current rectangle differs from the one
						// CalcThumbRect gives for the track; a missing thumb or track, or an
						// unchanged rectangle, returns from the whole handler.
						ScrollThumbUIElement thumbUIElem = this.GetDescendant( typeof( ScrollThumbUIElement ) ) as ScrollThumbUIElement;
						if ( null == thumbUIElem || null == this.scrollTrackElement )
							return;
						Rectangle r1 = thumbUIElem.Rect;
						
						Rectangle r2 = this.scrollInfo.CalcThumbRect( this.scrollTrackElement.Rect );
						if (r1 == r2)
							return;

						this.scrollTrackElement.DirtyChildElements( !this.IsDrawing );

						// Outside painting, Control.Update paints the invalidated area at once
						// instead of waiting for the next paint message.
						if ( !this.IsDrawing )
							this.ControlElement.Control.Update( );
					}
						break;

					case ScrollBarPropertyIds.Visible:
						// Visibility changes the parent's layout; the argument is also true during
						// drawing when the bar has just become hidden.
						if ( null != this.Parent )
							this.Parent.DirtyChildElements( !this.IsDrawing || ( null != this.scrollInfo && ! this.scrollInfo.Visible ) );
						
						break;

					case ScrollBarPropertyIds.Appearance:
					case ScrollBarPropertyIds.ThumbAppearance:
					case ScrollBarPropertyIds.ButtonAppearance:
					case ScrollBarPropertyIds.TrackAppearance:

						// Appearance changes repaint without relayout, skipped while drawing or
						// when the change includes FontData.
						if ( !this.IsDrawing )
						{
							if ( null == propChange.FindPropId( AppearancePropIds.FontData ) )
							{
								this.Invalidate();								
							}
						}

						break;

					// These value and state changes relay out the children, the same as the
					// default case.
					case ScrollBarPropertyIds.Minimum:
					case ScrollBarPropertyIds.Maximum:
					case ScrollBarPropertyIds.Value:
					case ScrollBarPropertyIds.LargeChange:
					case ScrollBarPropertyIds.Enabled:
					case ScrollBarPropertyIds.ShowsFocus:
                    case ScrollBarPropertyIds.AutoDisable:
						
						this.DirtyChildElements( !this.IsDrawing );
						break;

						// Any change which is not detailed above, causes a complete 
						// re-layout of this element.
					default:
						this.DirtyChildElements( !this.IsDrawing );
						break;
				} // switch
			}
		}
	}
}
