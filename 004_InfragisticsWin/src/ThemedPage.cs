using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// A themed element that can be drawn.
	/// </summary>
	public class ThemedPage : ThemeItemBase
	{
		#region Constructor
		internal ThemedPage()
			: base( "PAGE" )
		{
		}
		#endregion // Constructor

		#region DrawThemedPageArrow
		/// <summary>
		/// Draws a Windows themed page arrow element.
		/// </summary>
		/// <param name="orientation">Specifies the orientation of the arrow button.</param>
		/// <param name="upLeft">Specifies whether the arrow is an up-left arrow (as opposed to down-right arrow).</param>
		/// <param name="buttonState">Specifies the state of the button.</param>
		/// <param name="drawParams">Information about how to draw the element.</param>
		/// <param name="rect">The bounds of the element, in client coordinates.</param>
		/// <param name="clipRect">The rect into which drawing can occur.</param>
		/// <returns>True if the element was drawn successfully; false, otherwise.</returns>
		public bool DrawThemedPageArrow( Orientation orientation, bool upLeft, UIElementButtonState buttonState, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect )
		{
			int partId;
			// Vertical gives up and down arrows. Any other value asserts in debug builds and gives
			// left and right arrows.
			if ( orientation == Orientation.Vertical )
			{
				if ( upLeft )
					partId = 1; // UPARROW
				else
					partId = 2; // DOWNARROW
			}
			else
			{
				Debug.Assert( orientation == Orientation.Horizontal );
				if ( upLeft )
					partId = 3; // LEFTARROW
				else
					partId = 4; // RIGHTARROW
			}

			int stateId;
			// Same priority as the window buttons: inactive first, then pressed (all
			// MouseDownAndOver bits set), then hot.
			if ( ( buttonState & UIElementButtonState.Inactive ) == UIElementButtonState.Inactive )
				stateId = 4;
			else if ( ( buttonState & UIElementButtonState.MouseDownAndOver ) == UIElementButtonState.MouseDownAndOver )
				stateId = 3;
			else if ( ( buttonState & UIElementButtonState.MouseOver ) == UIElementButtonState.MouseOver )
				stateId = 2;
			else
				stateId = 1;

			return this.DrawElement( ref drawParams, partId, stateId, rect, clipRect );
		}

		#endregion // DrawThemedPageArrow
	}
}
