using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// UIELEMENT FOR THE SQUARE AT THE INTERSECTION OF A LEFTRIGHT AND UPDOWN SPLITTER UI ELEMENT
	/// </summary>
	public class SplitterIntersectionUIElement : AdjustableUIElement	
	{
		/// <summary>
		/// Both splitters must be non-null before any member other than the constructor runs; every
		/// positioning, range and cursor method dereferences them without a check.
		/// </summary>
		private SplitterUIElement leftRightAdjustmentSplitter;	
		private SplitterUIElement upDownAdjustmentSplitter;	

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent of the element</param>
		/// <param name="leftRightAdjustmentSplitter">Splitter that does the left right adjustment</param>
		/// <param name="upDownAdjustmentSplitter">Splitter for up down adjustment</param>
		public SplitterIntersectionUIElement( UIElement parent, SplitterUIElement leftRightAdjustmentSplitter, SplitterUIElement upDownAdjustmentSplitter ) : base( parent, true, true )
		{
			// Sanity check
			//
			if ( null == parent )
				throw new ArgumentNullException();

			// Initialize is public, so the element can be re-pointed at a different pair of
			// splitters after construction.
			this.Initialize( leftRightAdjustmentSplitter, upDownAdjustmentSplitter );
		}

		/// <summary>
		/// Throws InvalidOperationException when the two splitters share no ancestor. The check
		/// runs before any state changes, so on failure the old splitters stay hooked.
		/// </summary>
		public void Initialize( SplitterUIElement leftRightAdjustmentSplitter, SplitterUIElement upDownAdjustmentSplitter )
		{
			// Sanity check - make sure the two splitters share a common ancestor
			//
			UIElement parent = UIElement.GetCommonAncestor( leftRightAdjustmentSplitter, upDownAdjustmentSplitter );
			if ( null == parent )
				throw new InvalidOperationException();

			// Unhook old splitters
			//
			if ( null != this.leftRightAdjustmentSplitter )
				this.leftRightAdjustmentSplitter.ElementAdjusted -= new UIElementAdjustedEventHandler( this.OnElementAdjusted );

			// The old handlers are removed before the fields are overwritten; otherwise the old
			// splitters would keep this element alive and keep repositioning it.
			if ( null != this.upDownAdjustmentSplitter )
				this.upDownAdjustmentSplitter.ElementAdjusted -= new UIElementAdjustedEventHandler( this.OnElementAdjusted );

			// Save splitters
			//
			this.leftRightAdjustmentSplitter = leftRightAdjustmentSplitter;
			this.upDownAdjustmentSplitter = upDownAdjustmentSplitter;

			// Initial rect setup
			//
			this.PositionRect();

			// Hook adjusted event
			//
			this.leftRightAdjustmentSplitter.ElementAdjusted += new UIElementAdjustedEventHandler( this.OnElementAdjusted );
			// Hooking happens after PositionRect, so the first placement does not depend on an
			// adjustment event.
			this.upDownAdjustmentSplitter.ElementAdjusted += new UIElementAdjustedEventHandler( this.OnElementAdjusted );
		}


		public void OnElementAdjusted( object sender, UIElementAdjustedEventArgs e )
		{
			// Any move of either splitter re-derives this square, so it tracks the crossing point
			// without its own layout pass.
			this.PositionRect();
		}

		/// <summary>
		/// The X extent comes from the left-right splitter and the Y extent from the up-down
		/// splitter. For example, if one is at (100, 0, 4, 300) and the other at (0, 150, 400, 4),
		/// the square is (100, 150, 4, 4).
		/// </summary>
		private void PositionRect()
		{
			// Set the rect to take the left + width of the leftright adjustment splitter,
			// and the top + height of the updown adjustment splitter
			//
			this.Rect = new Rectangle( this.leftRightAdjustmentSplitter.Rect.Left,
				this.upDownAdjustmentSplitter.Rect.Top,
				this.leftRightAdjustmentSplitter.Rect.Width,
				this.upDownAdjustmentSplitter.Rect.Height );
		}

		/// <summary>
		/// Ask the element to apply the proposed adjustment delta
		/// </summary>
		/// <param name="delta">Amount the mouse has traveled (left,right) since the adjustment started</param>
		public override void ApplyAdjustment( Point delta )
		{
			// Apply deltas along corresponding axis
			//
			Point vertical = new Point( delta.X, 0 );
			Point horizontal = new Point( 0, delta.Y );

			// Each splitter gets only its own axis of the drag, so a diagonal drag moves both
			// splitters independently.
			this.leftRightAdjustmentSplitter.ApplyAdjustment( vertical );
			this.upDownAdjustmentSplitter.ApplyAdjustment( horizontal );

			// The adjusted notifications fire after both splitters have applied their deltas. This
			// element's OnElementAdjusted handler then reads final splitter rects.
			this.leftRightAdjustmentSplitter.OnElementAdjusted( vertical );
			this.upDownAdjustmentSplitter.OnElementAdjusted( horizontal );
		}

		/// <summary>
		/// Sets the elements appearance 
		/// </summary>
		/// <param name="appearance">Appearance to be initialized (passed by reference)</param>
		/// <param name="requestedProps"> Flags for the requested properties. If a property is set the enum
		/// value for that property will be turned off in this param</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// GET THE BACKCOLOR IF REQUESTED
			//
			if ( 0 != ( AppearancePropFlags.BackColor & requestedProps ) )
			{
				appearance.BackColor = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}


		/// <summary>
		/// Tests the given mouse point to see if this element can be vertically (up/down) adjusted
		/// </summary>
		/// <param name="point">Point of interests</param>
		/// <returns>True if vertical adjustment supported</returns>
		public override bool SupportsUpDownAdjustmentsFromPoint( System.Drawing.Point point )
		{
			// y-axis of the parent is the only axis that can be adjusted at this point
			//
			return this.upDownAdjustmentSplitter.SupportsUpDownAdjustmentsFromPoint( point );
		}

		/// <summary>
		/// Tests the given mouse point to see if this element can be horizontally (left/right) adjusted
		/// </summary>
		/// <param name="point">Point of interests</param>
		/// <returns>True if left/right adjustment supported</returns>
		public override bool SupportsLeftRightAdjustmentsFromPoint( System.Drawing.Point point )
		{
			// x-axis of the parent is the only axis that can be adjusted at this point
			//
			return this.leftRightAdjustmentSplitter.SupportsLeftRightAdjustmentsFromPoint( point );
		}

		/// <summary>
		/// For the adjustment beginning at the give point, return params that describe the adjustment range
		/// on each axis is appropiate
		/// </summary>
		/// <param name="point">Point of interest</param>
		/// <param name="range">Output variable that is set to the correct params</param>
		public override void GetAdjustmentRange( System.Drawing.Point point, out UIElementAdjustmentRangeParams range )
		{
			// The left-right splitter supplies the horizontal limits. Only the up-down fields are
			// then overwritten from the second splitter, so the result merges both axes.
			this.leftRightAdjustmentSplitter.GetAdjustmentRange( point, out range );

			UIElementAdjustmentRangeParams r2;
			this.upDownAdjustmentSplitter.GetAdjustmentRange( point, out r2 );

			range.maxDeltaUp = r2.maxDeltaUp;
			range.maxDeltaDown = r2.maxDeltaDown;
			range.upDownAdjustmentBar = r2.upDownAdjustmentBar;
		}

		/// <summary>
		/// Tests the given mouse point to see if it is in this elements adjustable area, which is the Rect of this element.
		/// </summary>
		/// <param name="point">Point to test, in contol coords</param>
		/// <returns>True if the point is in the element</returns>
		public override bool PointInAdjustableArea( System.Drawing.Point point )
		{
			return this.PointInElement( point );
		}

		public override Border3DSide BorderSides
		{
			get
			{
				return Border3DSide.All;
			}
		}
		
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			Rectangle r = this.Rect;

			// Flat mode draws one-pixel borders and other modes draw two. Each corner patch is
			// twice that size, centered on a corner of Rect, so it is 2x2 or 4x4.
			int borderThickness = drawParams.ControlElement.UltraControl.IsFlatMode ? 1 : 2;
			int borderSize      = 2 * borderThickness;

			// Top - Left
			//
			drawParams.DrawBorders( UIElementBorderStyle.Inset,
				Border3DSide.Right | Border3DSide.Bottom,
				drawParams.AppearanceData.BorderColor,				 
				new Rectangle( r.Left - borderThickness,  r.Top - borderThickness, borderSize, borderSize), 
				r );			
			
			// Top - Right
			//
			drawParams.DrawBorders( UIElementBorderStyle.Inset,
				Border3DSide.Left | Border3DSide.Bottom,
				drawParams.AppearanceData.BorderColor,				 
				new Rectangle( r.Right - borderThickness,   r.Top - borderThickness, borderSize, borderSize), 
				r );			

			// Bottom - Right
			//
			drawParams.DrawBorders( UIElementBorderStyle.Inset,
				Border3DSide.Left | Border3DSide.Top,
				drawParams.AppearanceData.BorderColor,				 
				new Rectangle( r.Right - borderThickness,   r.Bottom - borderThickness, borderSize, borderSize), 
				r );			

			// Bottom - Left
			//
			drawParams.DrawBorders( UIElementBorderStyle.Inset,
				Border3DSide.Top | Border3DSide.Right,
				drawParams.AppearanceData.BorderColor,				 
				new Rectangle( r.Left - borderThickness,    r.Bottom - borderThickness, borderSize, borderSize), 
				r );
		}

		public override Cursor GetAdjustableCursor( Point point )
		{
			// Both axes give SizeAll, X alone gives VSplit and Y alone gives HSplit. A null return
			// means neither splitter accepts the point.
			if ( this.leftRightAdjustmentSplitter.SupportsLeftRightAdjustmentsFromPoint( point ) )
			{
				if ( this.upDownAdjustmentSplitter.SupportsUpDownAdjustmentsFromPoint( point ) )
					return Cursors.SizeAll;

				return Cursors.VSplit;
			}

			if ( this.upDownAdjustmentSplitter.SupportsUpDownAdjustmentsFromPoint( point ) )
				return Cursors.HSplit;

			return null;
		}
	}
}
