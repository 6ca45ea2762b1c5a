namespace Infragistics.Win.UltraWinScrollBar
{
	#region Using Directives
	
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;

	using Infragistics.Win;

	#endregion Using Directives

    /// <summary>
    /// Summary description for ScrollTrackUIElement.
    /// </summary>
    public class ScrollTrackUIElement : UIElement
	{
		#region Member Variables

		/// <summary>
		/// The thumb and both track sub-areas are created once and reused on every layout pass;
		/// only their rects and settings change.
		/// </summary>
		private ScrollThumbUIElement		thumbElement	= null;
		private ScrollTrackSubAreaUIElement upDownTrackElement	= null;
		private ScrollTrackSubAreaUIElement downRightTrackElement	= null;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="ScrollTrackUIElement"/>
		/// </summary>
		/// <param name="parent">The parent <see cref="UIElement"/></param>
		public ScrollTrackUIElement(ScrollBarUIElement parent) : base( parent )
		{
		}

		#endregion Constructor

		#region PositionChildElements

		/// <summary>
		/// Positions any child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Children are rebuilt from scratch each pass, so an element that is not added again
			// below stops being shown or hit-tested.
			ChildElements.Clear();

			Rectangle rectInsideBorders	= this.RectInsideBorders;
			ScrollBarInfo	scrollInfo		= this.ScrollInfo;

			// Also verify that the bar is enabled.
			// 
			if ( ! this.Enabled || this.Disposed || null == scrollInfo )
				return;

			// Return if the track height is too small to fit the thumb.
			// 
			if ( Orientation.Vertical == scrollInfo.Orientation )
			{
				// Below 8 pixels the track shows no thumb and no page areas, so it simply paints
				// as a bare track.
				if ( this.RectInsideBorders.Height < ScrollBarInfo.MinimumThumbSize )
					return;
			}

			// Return if the track width is too small to fit the thumb.
			// 
			if ( Orientation.Horizontal == scrollInfo.Orientation )
			{
				if ( this.RectInsideBorders.Width < ScrollBarInfo.MinimumThumbSize )
					return;
			}

			// Create and position the thumb element.
			if ( null == this.thumbElement )
				this.thumbElement = new ScrollThumbUIElement( this );

			// The sub-area rects below are derived from this thumb rect, so it must be computed
			// first.
			Rectangle thumbRect = scrollInfo.CalcThumbRect( rectInsideBorders );
			this.thumbElement.Rect = thumbRect;
			
			// Always add and position the thumb element so when drag scrolling
			// beyond the scorlltip, the thumb element sill shows up.
			this.ChildElements.Add( this.thumbElement );

			// If the scroll bar is showing focus, draw the focus area around the thumb.
			//
			if ( scrollInfo.ShowsFocus )
			{
				// The focus state is reapplied on every layout so that it follows changes to
				// ShowsFocus.
				thumbElement.DrawFocusRectAroundScrollbar( );
			}
			else
			{
				thumbElement.ClearFocusRect( );
			}

			// Create and position the up/down track element.
			Orientation orientation = this.ScrollInfo.Orientation;
			bool		vertical	= (Orientation.Vertical == orientation);

			ScrollButton	scrollSubArea;
			if ( vertical )
			{
				scrollSubArea = ScrollButton.Up;
			}
			else
			{
				scrollSubArea = ScrollButton.Left;
			}

			if ( null == this.upDownTrackElement )
			{
				// The sub-area before the thumb (up or left) is created with true; the one after
				// it gets false.
				this.upDownTrackElement = new ScrollTrackSubAreaUIElement( this, scrollSubArea, true );
			}
			else
			{
				// On reuse the direction is set again because the orientation may have changed
				// since the element was created.
				this.upDownTrackElement.InitializeSubArea( scrollSubArea, true );
			}

			this.upDownTrackElement.AutoRepeatDelay	= scrollInfo.AutoRepeatDelay;
			this.upDownTrackElement.PriorityScrolling = this.ScrollInfo.PriorityScrolling;

			if ( vertical )
			{
				// The up area is added only when there is space above the thumb. For example, with
				// the track top at 10 and the thumb top at 40, it is 30 pixels high and starts at
				// 10.
				if ( thumbRect.Top > rectInsideBorders.Top )
				{
					Size size = new Size( rectInsideBorders.Width, thumbRect.Top - rectInsideBorders.Top );
					this.upDownTrackElement.Rect = new Rectangle( rectInsideBorders.Location, size );
					this.ChildElements.Add( this.upDownTrackElement );
				}
			}
			else
			{
				// The left area spans from the track's left edge to the thumb's left edge and is
				// skipped when the thumb touches that edge.
				if ( thumbRect.Left > rectInsideBorders.Left )
				{
					Size size = new Size( thumbRect.Left - rectInsideBorders.Left, rectInsideBorders.Height );
					this.upDownTrackElement.Rect = new Rectangle( rectInsideBorders.Location, size );
					this.ChildElements.Add( this.upDownTrackElement );
				}
			}

			// Create and position the down/right track element.
			if ( vertical )
			{
				scrollSubArea = ScrollButton.Down;
			}
			else
			{
				scrollSubArea = ScrollButton.Right;
			}

			if ( null == this.downRightTrackElement )
			{
				this.downRightTrackElement = new ScrollTrackSubAreaUIElement( this, scrollSubArea, false );
			}
			else
			{
				this.downRightTrackElement.InitializeSubArea( scrollSubArea, false );
			}

			this.downRightTrackElement.AutoRepeatDelay	= scrollInfo.AutoRepeatDelay;
			this.downRightTrackElement.PriorityScrolling = this.ScrollInfo.PriorityScrolling;

			if ( vertical )
			{
				// The down area starts at the thumb's bottom. For example, with the thumb bottom
				// at 60 and the track bottom at 100, it is 40 pixels high.
				if ( thumbRect.Bottom < rectInsideBorders.Bottom )
				{
					Size size = new Size( rectInsideBorders.Width, rectInsideBorders.Bottom - thumbRect.Bottom );
					Point topLeft = new Point( rectInsideBorders.Left, thumbRect.Bottom );
					this.downRightTrackElement.Rect = new Rectangle( topLeft, size );
					this.ChildElements.Add( this.downRightTrackElement );
				}
			}
			else
			{
				// The right area runs from the thumb's right edge to the track's right edge and is
				// left out when there is no gap.
				if ( thumbRect.Right < rectInsideBorders.Right )
				{
					Size size = new Size( rectInsideBorders.Right - thumbRect.Right, rectInsideBorders.Height );
					Point topLeft = new Point( thumbRect.Right, rectInsideBorders.Top );
					this.downRightTrackElement.Rect = new Rectangle( topLeft, size );
					this.ChildElements.Add( this.downRightTrackElement );
				}
			}
		}

		#endregion PositionChildElements

		#region InitAppearance
		/// <summary>
		/// Invoked when we resolve the appearance during the draw process.
        /// </summary>
		/// <param name="appearance">Supplies the Appearance object to fill with any non-default settings</param>
		/// <param name="requestedProps">Specifies which properties we need to resolve.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			ScrollBarLook scrollLook = this.ScrollLook;

			if ( null != scrollLook )
			{
				// Get the appearance for scroll track.
				scrollLook.ResolveScrollTrackAppearance( ref appearance, ref requestedProps );
			}
		}

		#endregion InitAppearance

		#region DrawBackColor
		/// <summary>
		/// Draws the back color.
		/// </summary>
		/// <param name="drawParams">Structure used to pass parameters when drawing UIElement objects</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{		
			// A hatch fill is used only for a flat, non-gradient control-colored back; anything
			// else goes to the base fill.
			GradientStyle		gradStyle		= drawParams.AppearanceData.BackGradientStyle;

			// If the back color is not gradiated e.g. no gradient style or no second back
			// color specified, and the back color is the control color, fill the track
			// with a hatch brush the way the native scroll bar does. Otherwise call the
			// base class's version of DrawBackColor.
			//
			if ( GradientStyle.None == gradStyle || 0 == (int)gradStyle || ! drawParams.AppearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
			{
				Color backColor = drawParams.AppearanceData.GetBackColor( this.Enabled );

				if ( Color.Empty != backColor )
				{
					// The colors are compared by ARGB value because a named system color and an
					// equal literal color are not equal as Color values.
					if ( backColor.ToArgb( ) == SystemColors.Control.ToArgb( ) )
					{
						// Make a hatch brush over the scroll track back color.
						//                
						HatchBrush hatchBrush = new HatchBrush( HatchStyle.Percent50, SystemColors.ControlLightLight, backColor );
                
						// Fill the area with the hatch brush.
						//
						drawParams.Graphics.FillRectangle( hatchBrush, this.RectInsideBorders );

						// The brush is disposed here after the fill; base.DrawBackColor is skipped
						// by the return.
						hatchBrush.Dispose( );

						return;
					}
				}
			}
			
			// Fill the background as usual.
			//
            base.DrawBackColor( ref drawParams );
		}
		#endregion DrawBackColor

		#region DrawTheme
		/// <summary>
		/// Lets the element draw it's theme.
		/// </summary>
		/// <param name="drawParams">Information about what is being drawn.</param>
		/// <returns>True to indicate that we drew the theme false otherwise</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			// While enabled with children, returning false leaves theme drawing to the child
			// elements, so the track itself draws no theme.
			if ( this.Enabled && this.HasChildElements )
				// Will draw themes as background only if there are child elements. In a sense this 
				// is consistent with what native scrollbar control does, because clicking on the 
				// track will scroll to where clicked insteadd of doing a page up or page down. The
				// UltraScrollBar will always have the trackelements as the child elements as long
				// as the scrollbar is enabled.
				return false;

			ScrollBarInfo scrollInfo = this.ScrollInfo;
			if ( null == scrollInfo )
				return false;

			// The track is themed as a single inactive piece, clipped to the invalid rect.
			return XPThemes.ScrollBar.DrawScrollTrack( scrollInfo.Orientation, 
				true, ref drawParams, this.Rect, drawParams.InvalidRect, UIElementButtonState.Inactive );
		}

		#endregion DrawTheme

		#region ScrollInfo

		private ScrollBarInfo ScrollInfo
		{
			get
			{
				// This assumes the track always sits under a ScrollBarUIElement; if there is none,
				// the cast yields null and the next line throws.
				ScrollBarUIElement scrollBarElement = (ScrollBarUIElement)this.GetAncestor( typeof( ScrollBarUIElement ) );
				return scrollBarElement.ScrollInfo;
			}
		}

		#endregion ScrollInfo

		#region ScrollLook

		private ScrollBarLook ScrollLook
		{
			get
			{
				// Same ancestor lookup as ScrollInfo; it is done on every access and not cached.
				ScrollBarUIElement scrollBarElement = (ScrollBarUIElement)this.GetAncestor( typeof( ScrollBarUIElement ) );
				return scrollBarElement.ScrollLook;
			}
		}

		#endregion ScrollLook
	}
}
