using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// A themed element that can be drawn.
	/// </summary>
	public class ThemedToolbar : ThemeItemBase
	{
		#region Constructor
		internal ThemedToolbar()
			: base( "TOOLBAR" )
		{
		}
		#endregion Constructor

		#region DrawToolbarButton
		/// <summary>
		/// Draws a Windows themed toolbar button element.
		/// </summary>
		/// <param name="splitButton">Specifies whether the toolbar button is a split button.</param>
		/// <param name="dropDownButton">Specifies whether the toolbar button is a drop down button.</param>
		/// <param name="buttonState">Specifies the state of the button.</param>
		/// <param name="drawParams">Information about how to draw the element.</param>
		/// <param name="rect">The bounds of the element, in client coordinates.</param>
		/// <param name="clipRect">The rect into which drawing can occur.</param>
		/// <returns>True if the element was drawn successfully; false, otherwise.</returns>
		public bool DrawToolbarButton( bool splitButton, bool dropDownButton, UIElementButtonState buttonState,
			ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect )
		{
			int partId;
			// The two flags choose one of four parts. Both set gives the combined split drop-down
			// part.
			if ( splitButton && dropDownButton )
				partId = 4; // DROPDOWNBUTTON and SPLITBUTTON
			else if ( splitButton && !dropDownButton )
				partId = 3; // SPLITBUTTON
			else if ( !splitButton && dropDownButton )
				partId = 2; // DROPDOWNBUTTON
			else
				partId = 1; // BUTTON

			// Order matters. A disabled button that is also down draws as checked and ignores the
			// mouse. Pressed needs both MouseDown and MouseOver; with the mouse down but not over,
			// the button falls through to checked or normal.
			int stateId;

			// Each flag is tested on its own bit, so a combination of flags never has to match
			// exactly.
			bool buttonDown = ( ( buttonState & UIElementButtonState.StateButtonDown ) != 0 );
			bool enabled = ( ( buttonState & UIElementButtonState.Inactive ) == 0 );
			bool hot = ( ( buttonState & UIElementButtonState.MouseOver ) != 0 );
			bool mouseDown = ( ( buttonState & UIElementButtonState.MouseDown ) != 0 );

			// When it is disabled, we can't respond to these flags.
			if ( !enabled && buttonDown )
				stateId = 5; // CHECKED (hot defaults to normal) (the luna style doesn't do anything with a disabled checked button)
			else if ( !enabled )
				stateId = 4; // DISABLED (pressed/checked/hot all default to normal, doesn't seem like it ever needs to do anything else)
			else if ( mouseDown && hot )
				stateId = 3; // PRESSED
			else if ( buttonDown && hot )
				stateId = 6; // CHECKEDHOT
			else if ( buttonDown && !hot )
				stateId = 5; // CHECKED
			else if ( hot )
				stateId = 2; // HOT
			else
				stateId = 1; // NORMAL

			return this.DrawElement( ref drawParams, partId, stateId, rect, clipRect );
		}

		#endregion // DrawToolbarButton
	}
}
