#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion // Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// SplitterUIElement is an adjustable bar that can be dragged within its parent element
	/// to resize the areas on either side of it.
	/// </summary>
	public class SplitterUIElement : AdjustableUIElement
	{
		/// <summary>
		/// Constructs a new instance of a <see cref="SplitterUIElement"/>
		/// </summary>
		/// <param name="parent">The parent element within which the splitter can be adjusted.</param>
		/// <param name="vertical"><b>True</b> if the bar is vertical<b>False</b> if it is horizontal</param>
		public SplitterUIElement( UIElement parent, bool vertical )
			: base( parent, vertical, !vertical ) 
		{
		}

		/// <summary>
		/// Returns true if the element can be adjusted at the specified point for up/down adjustments.
		/// </summary>
		/// <param name="point">The point in question</param>
		/// <returns>A boolean indicating whether the point is in the adjustable area of the element for up/down adjustments.</returns>
		public override bool SupportsUpDownAdjustmentsFromPoint( Point point ) 
		{
			return this.SupportsUpDownAdjustments && this.PointInElement( point, false );
		}

		/// <summary>
		/// Returns true if the element can be adjusted at the specified point for left/right adjustments.
		/// </summary>
		/// <param name="point">The point in question</param>
		/// <returns>A boolean indicating whether the point is in the adjustable area of the element for left/right adjustments.</returns>
		public override bool SupportsLeftRightAdjustmentsFromPoint( Point point ) 
		{
			return this.SupportsLeftRightAdjustments && this.PointInElement( point, false );
		}

		/// <summary>
		/// Returns the element's BorderStyle for the element
		/// </summary>
		public override UIElementBorderStyle BorderStyle { get { return UIElementBorderStyle.Raised; } }

		/// <summary>
		/// Returns the 3d border sides that should be drawn for the element.
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get 
			{ 
				if ( this.SupportsLeftRightAdjustments )
				{
					if ( this.SupportsUpDownAdjustments )
						return Border3DSide.Top | Border3DSide.Bottom | Border3DSide.Left | Border3DSide.Right |  Border3DSide.All;
					else
						return Border3DSide.Left | Border3DSide.Right;
				}
				else
					return Border3DSide.Top | Border3DSide.Bottom;
			}
		}

		/// <summary>
		/// Returns that adjustment ranges for the element. Note that ranges that are not applicable will be 0
		/// </summary>
		/// <param name="point">The point of the mouse</param>
		/// <param name="range">An <see cref="UIElementAdjustmentRangeParams"/> used to return the ranges.</param>
		public override void GetAdjustmentRange( Point point, out UIElementAdjustmentRangeParams range ) 
		{
			range = new UIElementAdjustmentRangeParams();

			Rectangle splitterRect  = this.Rect;
			Rectangle containerRect = this.Parent.Rect;

			if ( this.SupportsUpDownAdjustmentsFromPoint( point ) )
			{
				// Up and left maxima are zero or negative: the distance back to the container's
				// edge. For a container top of 0 and a splitter top of 80, maxDeltaUp is -80.
				range.maxDeltaUp   = containerRect.Top - splitterRect.Top;
				range.maxDeltaDown = containerRect.Bottom - splitterRect.Bottom;

				range.upDownAdjustmentBar.Width = containerRect.Width;
				// The drag bar is the splitter thickness minus 3, inset by 1. For the default
				// thickness of 7, that is a 4-pixel bar starting at Top+1.
				range.upDownAdjustmentBar.Height = splitterRect.Height - 3;

				range.upDownAdjustmentBar.Offset( containerRect.Left, splitterRect.Top + 1 );
			}
			if ( this.SupportsLeftRightAdjustmentsFromPoint( point ) )
			{
				range.maxDeltaLeft = containerRect.Left - splitterRect.Left;
				range.maxDeltaRight = containerRect.Right - splitterRect.Right;

				range.leftRightAdjustmentBar.Height = containerRect.Height;
				range.leftRightAdjustmentBar.Width = splitterRect.Width - 3;

				// The left/right bar also shifts down by 1, while its height stays the full
				// container height.
				range.leftRightAdjustmentBar.Offset( splitterRect.Left + 1, containerRect.Top + 1 );
			}
		}

		/// <summary>
		/// Returns true if the point is within the adjustable portion of the element.
		/// </summary>
		/// <param name="point">The point being checked.</param>
		/// <returns>A boolean indicating whether the point is within the adjustable portion of the element</returns>
		public override bool PointInAdjustableArea( System.Drawing.Point point ) 
		{ 
			return this.PointInElement( point, false );
		}

		/// <summary>
		/// Sets the rect of the element.
		/// </summary>
		/// <exception cref="InvalidOperationException">Thrown whenever attempting to set a rect that is not contained by
		/// the rect of the parent element.</exception>
		public override Rectangle Rect 
		{
			get 
			{ 
				return rectValue; 
			}
			set 
			{ 
				// The delta is measured against the old rect before base.Rect replaces it, so
				// listeners get the actual move.
				Point delta = new Point( value.Left - this.Rect.Left, value.Top - this.Rect.Top );

				base.Rect = value;
				this.OnElementAdjusted( delta );			
			}
		}

		/// <summary>
		/// Returns a cursor to use when over an adjustable area of a UIElement
		/// </summary>
		/// <param name="point">The point of the mouse.</param>
		/// <returns>A split <see cref="Cursor"/> matching the direction of adjustment, or null if the point is not adjustable.</returns>
		public override System.Windows.Forms.Cursor GetAdjustableCursor( System.Drawing.Point point ) 
		{
			if ( this.SupportsLeftRightAdjustmentsFromPoint( point ) )
				return Cursors.VSplit;
			else if ( this.SupportsUpDownAdjustmentsFromPoint( point ) )
				return Cursors.HSplit;

			return null;
		}

		/// <summary>
		/// Called to adjust the element.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This method is called after we've verified that the <see cref="Delta"/> is valid.
		/// </p>
		/// </remarks>
		/// <param name="delta">The change to the element's <see cref="Rect"/></param>
		/// <exception cref="InvalidOperationException">Thrown when the delta results in a rect which cannot be applied
		/// to the element.</exception>
		public override void ApplyAdjustment( Point delta ) 
		{ 
			Rectangle rect = this.Rect;
			rect.Offset( delta );
			// The backing field is written directly instead of through Rect, so an applied
			// adjustment does not raise OnElementAdjusted again.
			this.rectValue = rect;

			// All our siblings need to be invalidated as we cannot differntiate between those which
			// should (e.g. the items immediately before and after this splitter) and those which have a fixed size
			// The risk here is of a marginal flicker which we accept in exchange for avoiding complex heuristic
			//
			this.Parent.Invalidate( /* invalidateChildren = */ false );
		}

		/// <summary>
		/// Initializes the Appearance of ther splitter element itself.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// You should override this method if there is a need to initialize the new element with specific appearance settings.
		/// </p>
		/// </remarks>
		/// <param name="appearance">An <see cref="AppearanceData"/> object whose properties you should set if you want</param>
		/// <param name="requestedProps">A bitflag that indicates which properties were requested.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps ) 
		{
			// BackColor is forced whenever it is requested, even if it was already set. Only
			// BackColor is resolved here.
			if ( (AppearancePropFlags.BackColor & requestedProps ) != 0 )
			{
				appearance.BackColor = SystemColors.Control;
				requestedProps &= ~ AppearancePropFlags.BackColor;
			}
		}

		/// <summary>
		/// Returns the default thinkness of the element.
		/// </summary>
		public virtual int DefaultThickness { get { return 7; } }
	}
}
