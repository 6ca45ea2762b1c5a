using System.Diagnostics;
using System.Drawing.Drawing2D;
using Infragistics.Win.UltraWinTabs;
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// A themed element that can be drawn.
	/// </summary>
	public class ThemedTab : ThemeItemBase
	{
		#region Constructor

		internal ThemedTab()
			: base( "TAB" )
		{
		}

		#endregion Constructor

		#region DrawTabPane
		/// <summary>
		/// Draws a tab's pane using a Windows themed element.
		/// </summary>
		/// <param name="drawParams">Information about how to draw the element.</param>
		/// <param name="rect">The bounds of the element, in client coordinates.</param>
		/// <param name="clipRect">The rect into which drawing can occur.</param>
		/// <returns>True if the element was drawn successfully; false, otherwise.</returns>
		public bool DrawTabPane( ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect )
		{
			int partId = 9;

			// The resource does not define different drawing based on the state, so just use zero.
			const int state = 0;

			return this.DrawElement( ref drawParams, partId, state, rect, clipRect );
		}
		#endregion // DrawTabPane

		#region DrawTabBody
		/// <summary>
		/// Draws a tab's body's using a Windows themed element.
		/// </summary>
		/// <param name="drawParams">Information about how to draw the element.</param>
		/// <param name="rect">The bounds of the element, in client coordinates.</param>
		/// <param name="clipRect">The rect into which drawing can occur.</param>
		/// <returns>True if the element was drawn successfully; false, otherwise.</returns>
		public bool DrawTabBody( ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect )
		{		
			int partId = 10;

			// The resource does not define different drawing based on the state, so just use zero.
			const int state = 0;

			return this.DrawElement( ref drawParams, partId, state, rect, clipRect );
		}
		#endregion // DrawTabBody

		#region DrawTabItem

		/// <summary>
		/// Draws a tab item's using a Windows themed element.
		/// </summary>
		/// <param name="leftEdge">Specifies whether the left side of the tab is the left side of the tab pane.</param>
		/// <param name="rightEdge">Specifies whether the right side of the tab is the right side of the tab pane.</param>
		/// <param name="focused">Specifies whether the tab is focused.</param>
		/// <param name="selected">Specifies whether the tab is selected.</param>
		/// <param name="tabState">Specifies the state of the tab.</param>
		/// <param name="drawParams">Information about how to draw the element.</param>
		/// <param name="rect">The bounds of the element, in client coordinates.</param>
		/// <param name="clipRect">The rect into which drawing can occur.</param>
		/// <returns>True if the element was drawn successfully; false, otherwise.</returns>
		public bool DrawTabItem( bool leftEdge, bool rightEdge, bool focused, bool selected, UIElementButtonState tabState,
			ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect )
		{
			// Defaults to Top, which draws directly and skips the bitmap rotation path.
			return this.DrawTabItem( leftEdge, rightEdge, focused, selected, tabState, ref drawParams, rect, clipRect, UltraWinTabs.TabLocation.Top );
		}

		/// <summary>
		/// Draws a tab item's using a Windows themed element.
		/// </summary>
		/// <param name="leftEdge">Specifies whether the left side of the tab is the left side of the tab pane.</param>
		/// <param name="rightEdge">Specifies whether the right side of the tab is the right side of the tab pane.</param>
		/// <param name="focused">Specifies whether the tab is focused.</param>
		/// <param name="selected">Specifies whether the tab is selected.</param>
		/// <param name="tabState">Specifies the state of the tab.</param>
		/// <param name="drawParams">Information about how to draw the element.</param>
		/// <param name="rect">The bounds of the element, in client coordinates.</param>
		/// <param name="clipRect">The rect into which drawing can occur.</param>
		/// <param name="tabLocation">Specifies the location of the tab.</param>
		/// <returns>True if the element was drawn successfully; false, otherwise.</returns>
		public bool DrawTabItem( bool leftEdge, bool rightEdge, bool focused, bool selected, UIElementButtonState tabState,
			ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, UltraWinTabs.TabLocation tabLocation )
		{
			int partId;
			int stateId = 0;

			// The edge flags choose the part. A tab touching both edges of the pane uses its own
			// part.
			if (leftEdge && rightEdge)
			{
				partId = 4; // TABITEMBOTHEDGE
			}
			else if (leftEdge)
			{
				partId = 2; // TABITEMLEFTEDGE
			}
			else if (rightEdge)
			{
				partId = 3; // TABITEMRIGHTEDGE
			}
			else
			{
				partId = 1; // TABITEM
			}


			// Priority is focused, then selected, then inactive, then hot. A focused or selected
			// tab that is also inactive is still drawn focused or selected.
			if (focused)
			{
				stateId = 5; // TIS_FOCUSED
			}
			else if (selected)
			{
				stateId = 3; // TAB_STATE_SELECTED
			}
			else if ((tabState & UIElementButtonState.Inactive) == UIElementButtonState.Inactive)
			{
				stateId = 4; // TAB_STATE_DISABLED
			}
			else if ((tabState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver)
			{
				stateId = 2; // TAB_STATE_HOT
			}
			else
			{
				stateId = 1; // TAB_STATE_NORMAL
			}

			// Top draws straight onto the target. Every other location renders the tab upright
			// into an offscreen bitmap, then rotates it into place.
			if (tabLocation == UltraWinTabs.TabLocation.Top)
			{
				return this.DrawElement( ref drawParams, partId, stateId, rect, clipRect );
			}

			// Rotate the drawing rect.
			Rectangle boundingRect;
			RotateFlipType rotationType;
			switch  ( tabLocation )
			{
				// Left and Right swap width and height, because the upright tab is turned by 90
				// degrees afterwards. For example, a 20x80 rect gives an 80x20 bitmap.
				case ( TabLocation.Left ):

					// Rotate the drawing rect such that the client rect 'rect' is rotated
					// 90 degrees to the right
					boundingRect = new Rectangle( 0, 0, rect.Height, rect.Width );

					// Set up the type of offset and amount of calculations required to 
					// rotate the bitmap image from a summation of the most simple rotationts
					rotationType = RotateFlipType.Rotate270FlipNone;
					break;

				case ( TabLocation.Right ):

					// Rotate the drawing rect such that the client rect 'rect' is rotated
					// 90 degrees to the left
					boundingRect = new Rectangle( 0, 0, rect.Height, rect.Width );

					// Set up the type of offset and amount of calculations required to 
					// rotate the bitmap image from a summation of the most simple rotationts
					rotationType = RotateFlipType.Rotate90FlipNone;

					break;

				// Bottom, and any other location, keeps the size and flips both axes, which turns
				// the tab by 180 degrees.
				case ( TabLocation.Bottom ):
				default:

					// Rotate the drawing rect such that the client rect 'rect' is rotated
					// 180 degrees (up side down)
					boundingRect = new Rectangle( Point.Empty, rect.Size );
					
					// Set up the type of offset and amount of calculations required to 
					// rotate the bitmap image from a summation of the most simple rotationts
					rotationType = RotateFlipType.RotateNoneFlipXY;
					break;
			}

			Bitmap bitmap = null;
			Graphics bitmapGraphics = null;
			
			// Creating a bitmap with zero width or height throws. The catch below turns that into
			// a false result.
			try
			{
				// Create our double buffer we will use as the paint target.
				bitmap = new Bitmap( boundingRect.Width, boundingRect.Height );
				bitmapGraphics = Graphics.FromImage( bitmap );
				// The upright tab is drawn at the bitmap origin and clipped only to its own
				// bounds. The caller's clipRect plays no part on this path.
				bool success = this.DrawElement( bitmapGraphics, partId, stateId, boundingRect, boundingRect );

				if ( !success )
					return false;

				// Rotate the bitmap image
				bitmap.RotateFlip( rotationType );

				// Blt the bitmap image back to the target's paint DC.
				drawParams.Graphics.DrawImage( bitmap, 
							rect,
							0,
							0, 
							bitmap.Width, 
							bitmap.Height, 
							GraphicsUnit.Pixel );

				return true;
			}
			catch
			{
				// Error
				Debug.Assert( false, "Unable to properly paint with themes" );
				// Any exception from rendering or rotating reports false. The assert fires only in
				// debug builds.
				return false;
			}
			finally
			{
				// The Graphics draws onto the bitmap, so it is disposed before the bitmap.
				if ( bitmapGraphics != null )
					bitmapGraphics.Dispose();

				if ( bitmap != null )
					bitmap.Dispose();
			}
		}

		#endregion DrawTabItem
	}
}
