using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// A themed element that can be drawn.
	/// </summary>
	public class ThemedRebar : ThemeItemBase
	{
		#region Constructor

		internal ThemedRebar()
			: base( "REBAR" )
		{
		}

		#endregion Constructor

		#region DrawGripper
		/// <summary>
		/// Draws a Windows themed gripper element.
		/// </summary>
		/// <param name="vertical">Specifies whether the gripper should be drawn vertically.</param>
		/// <param name="drawParams">Information about how to draw the element.</param>
		/// <param name="rect">The bounds of the element, in client coordinates.</param>
		/// <param name="clipRect">The rect into which drawing can occur.</param>
		/// <returns>True if the element was drawn successfully; false, otherwise.</returns>
		public bool DrawGripper( bool vertical, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect )
		{
			int partId;
			if ( vertical )
				partId = 2; // VERTGRIPPER
			else
				partId = 1; // GRIPPER

			// The gripper has a single look, so the button state does not apply.
			int stateId = 0; // NORMAL
			
			return this.DrawElement( ref drawParams, partId, stateId, rect, clipRect );
		}

		#endregion // DrawGripper

		#region DrawChevron
		/// <summary>
		/// Draws a Windows themed chevron (button) element.
		/// </summary>
		/// <param name="vertical">Specifies whether the chevron should be vertical.</param>
		/// <param name="buttonState">Specifies the state of the button.</param>
		/// <param name="drawParams">Information about how to draw the element.</param>
		/// <param name="rect">The bounds of the element, in client coordinates.</param>
		/// <param name="clipRect">The rect into which drawing can occur.</param>
		/// <returns>True if the element was drawn successfully; false, otherwise.</returns>
		public bool DrawChevron( bool vertical, UIElementButtonState buttonState, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect )
		{
			int partId;
			if ( vertical )
				partId = 5; // CHEVRONVERT
			else
				partId = 4; // CHEVRON


			int stateId;
			// There is no disabled chevron state. The Inactive flag is ignored, and the chevron
			// follows the mouse flags only.
			if ( ( buttonState & UIElementButtonState.MouseDownAndOver ) == UIElementButtonState.MouseDownAndOver )
				stateId = 3; // CHEVRONPUSHED or CHEVRONVERTPUSHED
			else if ( ( buttonState & UIElementButtonState.MouseOver ) == UIElementButtonState.MouseOver )
				stateId = 2; // CHEVRONHOT or CHEVRONVERTHOT
			else
				stateId = 1; // NORMAL

			return this.DrawElement( ref drawParams, partId, stateId, rect, clipRect );
		}

		#endregion // DrawChevron

		#region DrawBand
		/// <summary>
		/// Draws a Windows themed band element.
		/// </summary>
		/// <param name="drawParams">Information about how to draw the element.</param>
		/// <param name="rect">The bounds of the element, in client coordinates.</param>
		/// <param name="clipRect">The rect into which drawing can occur.</param>
		/// <returns>True if the element was drawn successfully; false, otherwise.</returns>
		public bool DrawBand( ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect )
		{
			// Bands are always drawn with state 0.
			int partId = 3;
			return this.DrawElement( ref drawParams, partId, 0, rect, clipRect );
		}

		#endregion // DrawBand
	}
}
