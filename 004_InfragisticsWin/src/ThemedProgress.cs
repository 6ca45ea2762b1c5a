using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Provides methods to draw progress using Windows themes. 
	/// </summary>
	public class ThemedProgress : ThemeItemBase
	{
		#region Constructor

		/// <summary>
		/// The class name passed to the base selects the visual-style class that the part and state
		/// ids in this file belong to.
		/// </summary>
		internal ThemedProgress()
			: base( "PROGRESS" )
		{
		}

		#endregion Constructor

		#region Methods

		#region DrawProgressBar

		/// <summary>
		/// Draws a progress bar using a Windows themed element.
		/// </summary>
		/// <param name="orientation">The orientation of the progress bar.</param>
		/// <param name="drawParams">Information about how to draw the element.</param>
		/// <param name="rect">The bounds of the element, in client coordinates.</param>
		/// <param name="clipRect">The rect into which drawing can occur. For more information, see <see cref="UIElementDrawParams"/></param>
		/// <param name="percent">The percentage of the progress bar which should be filled.</param>
		/// <returns>True if the element was drawn successfully; false, otherwise.</returns>
		public bool DrawProgressBar( Orientation orientation, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, int percent )
		{
			int elementPartID;
			int fillPartID;

			// Horizontal bars use parts 1 and 3. Any other orientation uses 2 and 4. Each bar part
			// is paired with its fill part, and the same pairing is repeated in
			// DrawProgressBarBorder and DrawProgressBarFill, so all three must change together.
			if ( orientation == Orientation.Horizontal )
			{
				elementPartID = 1;
				fillPartID = 3;
			}
			else
			{
				elementPartID = 2;
				fillPartID = 4;
			}

			// The resource does not define different drawing based on the state, so just use zero.
			const int state = 0;

			// The frame is drawn first so the fill paints on top of it. If the frame fails,
			// nothing else is drawn and false is returned.
			if ( !this.DrawElement( ref drawParams, elementPartID, state, rect, clipRect ) )
				return false;

			// The fill is sized from the rect reported for the bar part, not from rect itself.
			Rectangle progressRect = this.GetRectThatScales( ref drawParams, elementPartID, state, rect );
			
			// Make sure the percent is valid
			int clampedPercent = Math.Min( 100, Math.Max( percent, 0 ) );
			
			// Adjust the progress rect based on the completion percentage
			if ( orientation == Orientation.Horizontal )
			{
				// Truncates toward zero. For example, width 150 at 25% gives 37, and 0% gives an
				// empty fill.
				progressRect.Width = (int)( progressRect.Width * ( clampedPercent / 100f ) );
			}
			else
			{
				// For vertical progress bars, the bar fills in at the bottom and progresses toward the top.
				int newHeight = (int)( progressRect.Height * ( clampedPercent / 100f ) );
				// Anchors the fill to the bottom edge. For example, Y 10 and height 100 at 30%
				// give height 30 and Y 80.
				progressRect.Y = progressRect.Bottom - newHeight;
				progressRect.Height = newHeight;
			}

			// The result of the fill draw is not returned. True only reports that the frame was
			// drawn.
			this.DrawElement( ref drawParams, fillPartID, state, progressRect, clipRect );
			return true;
		}

		/// <summary>
		/// Draws a progress bar border using a Windows themed element.
		/// </summary>
		/// <param name="orientation">The orientation of the progress bar.</param>
		/// <param name="drawParams">Information about how to draw the element.</param>
		/// <param name="rect">The bounds of the element, in client coordinates.</param>
		/// <param name="clipRect">The rect into which drawing can occur. For more information, see <see cref="UIElementDrawParams"/></param>
		/// <returns>True if the element was drawn successfully; false, otherwise.</returns>
		public bool DrawProgressBarBorder( Orientation orientation, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect )
		{
			int elementPartID;

			if ( orientation == Orientation.Horizontal )
			{
				elementPartID = 1;
			}
			else
			{
				elementPartID = 2;
			}

			// The resource does not define different drawing based on the state, so just use zero.
			const int state = 0;

			return this.DrawElement( ref drawParams, elementPartID, state, rect, clipRect );
		}

		#endregion DrawProgressBar

		#region DrawProgressBarFill

		/// <summary>
		/// Draws a progress bar fill bar using a Windows themed element.
		/// </summary>
		/// <param name="orientation">The orientation of the progress bar.</param>
		/// <param name="drawParams">Information about how to draw the element.</param>
		/// <param name="rect">The bounds of the element, in client coordinates.</param>
		/// <param name="clipRect">The rect into which drawing can occur. For more information, see <see cref="UIElementDrawParams"/></param>
		/// <param name="percent">The percentage of the progress bar which should be filled.</param>
		/// <param name="adjustRect">True if the progress bar shape should be adjusted to fit in the themed element's constraints; false if the element should be drawn in the exact bounds provided.</param>
		/// <returns>True if the element was drawn successfully; false, otherwise.</returns>
		public bool DrawProgressBarFill( Orientation orientation, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, int percent, bool adjustRect )
		{
			int elementPartID;
			int fillPartID;

			if ( orientation == Orientation.Horizontal )
			{
				elementPartID = 1;
				fillPartID = 3;
			}
			else
			{
				elementPartID = 2;
				fillPartID = 4;
			}

			// The resource does not define different drawing based on the state, so just use zero.
			const int state = 0;

			// No frame is drawn here, so theme support is checked directly before any rect math.
			if ( !XPThemes.ThemesSupported )
				return false;

			// When adjustRect is false, the percentage is applied to rect exactly as given.
			Rectangle progressRect = adjustRect ? this.GetRectThatScales( ref drawParams, elementPartID, state, rect ) : rect;

			// Make sure the percent is valid
			int clampedPercent = Math.Min( 100, Math.Max( percent, 0 ) );

			// Adjust the progress rect based on the completion percentage
			if ( orientation == Orientation.Horizontal )
			{
				progressRect.Width = (int)( progressRect.Width * ( clampedPercent / 100f ) );
			}
			else
			{
				// For vertical progress bars, the bar fills in at the bottom and progresses toward the top.
				int newHeight = (int)( progressRect.Height * ( clampedPercent / 100f ) );
				progressRect.Y = progressRect.Bottom - newHeight;
				progressRect.Height = newHeight;
			}

			return this.DrawElement( ref drawParams, fillPartID, state, progressRect, clipRect );
		} 

		#endregion DrawProgressBarFill
		
		#endregion Methods
	}
}
