/*
 * Draws the completed part of a progress bar. Each member finds the ProgressBarUIElement ancestor
 * to reach its IProgressBarInfo and Percent. ClipRectChildren turns that percent into the covered
 * rectangle: horizontal bars grow from the left and vertical bars from the bottom, and the
 * segmented style rounds down to whole segments. Region builds its shape from that rectangle, and
 * segmented styles XOR their per-segment rectangles together. InitAppearance resolves the fill
 * appearance and copies the ancestor's text and orientation onto a lazily created text child,
 * which PositionChildElements lays over the inner area.
 */
using System.Collections;
using System;

namespace Infragistics.Win.UltraWinProgressBar
{
	/// <summary>
	/// Drawing the progress bar's fill.
	/// </summary>
	public partial class ProgressBarFillUIElement : UIElement
	{
		/// <summary>
		/// Created on first use and reused across layouts, so the fill keeps one text child.
		/// </summary>
		private TextUIElement textElem = null;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">The parent <see cref="ProgressBarUIElement"/> object.</param>
		public ProgressBarFillUIElement(ProgressBarUIElement parent) : base(parent)
		{
		}

		private TextUIElement TextElement
		{
			get
			{
				// A ProgressFillTextUIElement is used so that label drawing inside the fill gets
				// that class's clip handling for non-continuous styles.
				if ( this.textElem == null )
					this.textElem = new ProgressFillTextUIElement( this, string.Empty );

				return this.textElem;
			}
		}

		/// <summary>
		/// Overridden method to set the appearance for this element.
		/// </summary>
		/// <param name="appearance">The appearance reference.</param>
		/// <param name="requestedProps">The requested properties.</param>
		protected override void InitAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps)
		{
			// Without a ProgressBarUIElement ancestor, the appearance is left unresolved and the
			// text child is not updated.
			ProgressBarUIElement element = this.GetAncestor(typeof(ProgressBarUIElement)) as ProgressBarUIElement;
			if ( element == null )
				return;

			if ( element.ProgressInfo != null )
				element.ProgressInfo.ResolveFillAppearance ( ref appearance, ref requestedProps );
					

			// Alignment is copied after resolution, so the label follows the alignment resolved
			// for the fill area.
			this.TextElement.TextHAlign = appearance.TextHAlign;
			this.TextElement.TextVAlign = appearance.TextVAlign;

			// Mirrors the background element's label text, so the text drawn over the fill matches
			// the text drawn beneath it.
			this.TextElement.Text = element.Text;
			this.TextElement.Vertical = element.ProgressInfo.Orientation == System.Windows.Forms.Orientation.Vertical;
		}

		/// <summary>
		/// Position child elements of this element.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Clearing first leaves the text element as the only child after every layout pass.
			this.ChildElements.Clear( );
			this.TextElement.Rect = this.RectInsideBorders;
			this.ChildElements.Add( this.TextElement );
		}

        /// <summary>
        /// <see cref="UIElement.DrawTheme"/>
        /// </summary>
        protected override bool DrawTheme( ref UIElementDrawParams drawParams )
        {
            // Returning false without an ancestor lets the non-themed drawing path handle the
            // element.
            ProgressBarUIElement element = this.GetAncestor(typeof(ProgressBarUIElement)) as ProgressBarUIElement;
            if( element == null )
                return false;

			return XPThemes.ProgressBar.DrawProgressBarFill(
				element.ProgressInfo.Orientation, 
				ref drawParams, 
				this.Rect, 
				drawParams.InvalidRect, element.Percent, true );
		}

        #region Region

        /// <summary>
        /// Returns null when no progress info is reachable; callers treat null as having no
        /// rectangles.
        /// </summary>
        private System.Drawing.Rectangle[] GetRectangles( System.Drawing.Rectangle rect )
        {
            IProgressBarInfo prog = this.ProgressInfo;
            if( prog == null )
                return null;

            return ProgressBarFillUIElement.GetRectangles( prog.Orientation, rect, prog.Style, prog );
        }

        /// <summary>
        /// Compares the rectangles for the full inner area with those for the covered area. For
        /// each index that differs, it keeps only the uncovered remainder, and identical entries
        /// are dropped. Horizontal example: rects[i] has X=0 and W=100, and the covered one has
        /// W=40, which gives W=60 and X=40.
        /// </summary>
        internal System.Drawing.Rectangle[] GetShrinkedRectangles()
        {
            System.Drawing.Rectangle rect = this.RectInsideBorders;
            System.Drawing.Rectangle[] rects = this.GetRectangles( rect );
            if( rects == null || rects.Length <= 0 )
                return null;

            IProgressBarInfo prog = this.ProgressInfo;
            bool isVert = prog != null && prog.Orientation == System.Windows.Forms.Orientation.Vertical;
            System.Drawing.Rectangle[] nonClippedRects = this.GetRectangles( this.ClipRectChildren );
            // With no covered rectangles, every full-area rectangle counts as uncovered.
            if( nonClippedRects == null || nonClippedRects.Length <= 0 )
                return rects;

            System.Collections.ArrayList list = new System.Collections.ArrayList( );
            for( int i = 0; i < rects.Length; i++ )
            {
                // Full-area rectangles with no covered counterpart are kept whole.
                if( i >= nonClippedRects.Length )
                    list.Add( rects[i] );
                else if( ! nonClippedRects[i].Equals( rects[i] ) )
                {
                    System.Drawing.Rectangle r = rects[i];

                    // The fill grows from the bottom, so trimming the height keeps the uncovered
                    // top part.
                    if( isVert )
                        r.Height -= nonClippedRects[i].Height;
                    else
                    {
                        r.Width -= nonClippedRects[i].Width;
                        r.X = rects[i].Right - r.Width;
                    }

                    list.Add( r );
                }
            }
            return (System.Drawing.Rectangle[])list.ToArray( typeof(System.Drawing.Rectangle) );
        }

        /// <summary>
        /// Indicates that the element clips itself.
        /// </summary>
        protected override bool ClipSelf
        {
            get { return true; }
        }        

        /// <summary>
        /// Returns the region covered by the fill.
        /// </summary>
        public override System.Drawing.Region Region
        {
            get
            {
                ProgressBarUIElement element = this.GetAncestor(typeof(ProgressBarUIElement)) as ProgressBarUIElement;
                if( element == null )
                    return base.Region;

                // The covered rectangle from ClipRectChildren, which is empty when nothing is
                // filled.
                System.Drawing.Rectangle rect = this.ClipRectChildren;
                if( element.ProgressInfo.Style == ProgressBarStyle.Continuous )
                    return new System.Drawing.Region( rect );

                System.Drawing.Rectangle[] rects = ProgressBarFillUIElement.GetRectangles( element.ProgressInfo.Orientation, rect, element.ProgressInfo.Style, element.ProgressInfo );
                // A zero-sized first rectangle yields an empty region, so nothing is painted.
                if( rects == null || rects.Length <= 0 || rects[0].Width == 0 || rects[0].Height == 0 )
                    return new System.Drawing.Region( System.Drawing.Rectangle.Empty );

                // XOR combines the per-segment rectangles into one region.
                System.Drawing.Region r = new System.Drawing.Region( rects[0] );
                for( int i = 1; i < rects.Length; i++ )
                    r.Xor( rects[i] );

                return r;
            }
        }

        #endregion Region

        #region ClipChildren

        /// <summary>
        /// Indicates that the child elements are clipped.
        /// </summary>
        protected override bool ClipChildren
        {
            // Children are clipped to ClipRectChildren, so the label over the fill shows only
            // inside the covered part.
            get { return true; }
        }

        private IProgressBarInfo ProgressInfo
        {
            get
            {
                ProgressBarUIElement element = this.GetAncestor(typeof(ProgressBarUIElement)) as ProgressBarUIElement;
                if( element == null )
                    return null;

                return element.ProgressInfo;
            }
        }

        /// <summary>
        /// Returns the part of the element covered by the current progress.
        /// </summary>
        protected override System.Drawing.Rectangle ClipRectChildren
        {
            get
            {
                ProgressBarUIElement element = this.GetAncestor(typeof(ProgressBarUIElement)) as ProgressBarUIElement;
                if( element == null || element.ProgressInfo == null )
                    return base.ClipRectChildren;

                System.Drawing.Rectangle bounds = this.RectInsideBorders;
                // At exactly 100 the whole inner area is returned, skipping the segment rounding.
                if( element.Percent == 100 )
                    return bounds;

                float ratio = element.Percent / 100.0f;
                IProgressBarInfo prog = element.ProgressInfo;

                if( element.ProgressInfo.Orientation == System.Windows.Forms.Orientation.Horizontal )
                {
                    if( element.ProgressInfo.Style == ProgressBarStyle.Segmented
						// don't crop the segments once the ratio reaches 1
						// 
						&& ratio < 1 )
                    {
                        // The default segment width is min(max(width/5, 1), height*2/3). Example:
                        // bounds 200x18 give min(40, 12) = 12. At a ratio of 0.5, 200*0.5/12 =
                        // 8.33, which truncates to 8 segments, so the width is 96.
                        int unpaddedSegmentWidth = bounds.Height;
                        int segmentWidth = Math.Min( Math.Max( bounds.Width * 1 / 5, 1 ), unpaddedSegmentWidth * 2 / 3 );
                        // A SegmentWidth that differs from the default replaces the computed
                        // width.
                        if( prog != null && prog.SegmentWidth != UltraProgressBar.DefaultSegmentWidth )
                            segmentWidth = prog.SegmentWidth;

                        // Keeps the divisor at least 1, even when the computed or configured width
                        // is zero or negative.
                        segmentWidth = Math.Max( segmentWidth, 1 );
                        int t = (int)( ( (float)bounds.Width * ratio ) / segmentWidth );
                        bounds.Width = t * segmentWidth;
                    }
                    else
                        bounds.Width = (int)( bounds.Width * ratio );
                }
                else
                {
					// don't crop the segments once the ratio reaches 1
					// 
					if( element.ProgressInfo.Style == ProgressBarStyle.Segmented && ratio < 1 )
					{
						// Same rule with the axes swapped. Example: height 100 and width 15 give
						// min(20, 10) = 10. At a ratio of 0.3, that is 3 segments, so the height
						// is 30 with Y = Bottom - 30.
						int unpaddedSegmentWidth = bounds.Width;
						int segmentWidth = Math.Min( Math.Max( bounds.Height * 1 / 5, 1 ), unpaddedSegmentWidth * 2 / 3 );
						if ( prog != null && prog.SegmentWidth != UltraProgressBar.DefaultSegmentWidth )
							segmentWidth = prog.SegmentWidth;

						segmentWidth = Math.Max( segmentWidth, 1 );
						int t = (int)( ( (float)bounds.Height * ratio ) / segmentWidth );

						segmentWidth = segmentWidth * t;

						// Anchors the covered part to the bottom edge, so vertical progress grows
						// upward.
						bounds.Y = bounds.Bottom - segmentWidth;
						bounds.Height = segmentWidth;
					}
                    else
					{
						// Continuous vertical fill is truncated to whole pixels and also anchored
						// to the bottom.
						int num = (int)( bounds.Height * ratio );
						bounds.Y = bounds.Bottom - num;
						bounds.Height = num;
					}
                }

                // Zero width or height returns Rectangle.Empty. Examples are 0% or less than one
                // full segment.
                if( bounds.Width == 0 || bounds.Height == 0 )
                    return System.Drawing.Rectangle.Empty;

                return bounds;
            }
        }

        #endregion ClipChildren
	}
}
