using System;
using System.Drawing;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Hit testing of the sizing edges of a tool element while customizing.
	/// </summary>
	public partial class UltraToolbarsManager
	{
		/// <summary>
		/// Width in pixels of the band along an edge of a tool element in which the mouse resizes the tool.
		/// </summary>
		private const int SizeBorderWidth = 3;

		/// <summary>
		/// Returns true if the point lies within the sizing band along one of the given edges (Left, Right, Top,
		/// Bottom) of a tool element's rectangle.
		/// </summary>
		internal static bool PointInAdjustableArea( ToolOptions edges, Rectangle rect, Point pt )
		{
			foreach ( ToolOptions edge in new ToolOptions[] { ToolOptions.Left, ToolOptions.Right, ToolOptions.Top, ToolOptions.Bottom } )
			{
				if ( ( edges & edge ) != 0 && HitTestSizeBorder( edge, rect, pt ) )
					return true;
			}

			return false;
		}

		/// <summary>
		/// Returns true if the point lies within the sizing band along the given edge of the rectangle.
		/// </summary>
		private static bool HitTestSizeBorder( ToolOptions edge, Rectangle rect, Point pt )
		{
			if ( !rect.Contains( pt ) )
				return false;

			switch ( edge )
			{
				case ToolOptions.Left:
					return pt.X < rect.Left + SizeBorderWidth;
				case ToolOptions.Right:
					return pt.X >= rect.Right - SizeBorderWidth;
				case ToolOptions.Top:
					return pt.Y < rect.Top + SizeBorderWidth;
				case ToolOptions.Bottom:
					return pt.Y >= rect.Bottom - SizeBorderWidth;
				default:
					return false;
			}
		}
	}
}
