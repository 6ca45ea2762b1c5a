using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinProgressBar
{
	public partial class ProgressBarFillUIElement
	{
		/// <summary>
		/// Splits the rectangle into the fill segments: one rectangle for the continuous style, otherwise
		/// segments of the segment width from the start of the fill (the left edge, or the bottom edge of
		/// a vertical bar), each ending with a gap, and the last one cut off at the end of the rectangle.
		/// </summary>
		internal static Rectangle[] GetRectangles( Orientation orientation, Rectangle rect, ProgressBarStyle style, IProgressBarInfo info )
		{
			if ( style == ProgressBarStyle.Continuous )
				return new Rectangle[] { rect };

			bool vertical = orientation == Orientation.Vertical;
			int length = vertical ? rect.Height : rect.Width;
			int breadth = vertical ? rect.Width : rect.Height;

			if ( length <= 0 || breadth <= 0 )
				return new Rectangle[0];

			// The same segment width as the clipping of the fill uses.
			int segmentWidth = Math.Min( Math.Max( length * 1 / 5, 1 ), breadth * 2 / 3 );
			if ( info != null && info.SegmentWidth != UltraProgressBar.DefaultSegmentWidth )
				segmentWidth = info.SegmentWidth;

			segmentWidth = Math.Max( segmentWidth, 1 );

			int gap = segmentWidth > 2 ? 2 : 0;
			int count = ( length + segmentWidth - 1 ) / segmentWidth;
			Rectangle[] rects = new Rectangle[ count ];

			for ( int i = 0; i < count; i++ )
			{
				int start = i * segmentWidth;
				int extent = Math.Max( Math.Min( segmentWidth - gap, length - start ), 0 );

				if ( vertical )
					rects[ i ] = new Rectangle( rect.X, rect.Bottom - start - extent, rect.Width, extent );
				else
					rects[ i ] = new Rectangle( rect.X + start, rect.Y, extent, rect.Height );
			}

			return rects;
		}
	}
}
