using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Draws themed elements of a combobox control
	/// </summary>
	public class ThemedComboBox : ThemeItemBase
	{
		// ctor
		//
		internal ThemedComboBox()
			: base( "COMBOBOX" )
		{}

		/// <summary>
		/// Draws a combobutton.
		/// </summary>
		/// <param name="drawParams">Draw parameters</param>
		/// <param name="rect">Area in which to draw the control</param>	
		/// <param name="clipRect">Portion of the rect which should not be overwritten</param>				
		/// <param name="buttonState">Predefined state of the button</param>		
		/// <returns>True if drawn successfully</returns>
		public bool DrawComboButton( ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, ButtonState buttonState )
		{
			UIElementButtonState state = XPThemes.UIElementButtonStateFromButtonState( buttonState );

			return this.DrawComboButton( ref drawParams, rect, clipRect, state );
		}
		
		/// <summary>
		/// Draws a combobutton.
		/// </summary>
		/// <param name="drawParams">Draw parameters</param>
		/// <param name="rect">Area in which to draw the control</param>	
		/// <param name="clipRect">Portion of the rect which should not be overwritten</param>				
		/// <param name="buttonState">Predefined state of the button</param>		
		/// <returns>True if drawn successfully</returns>
		public bool DrawComboButton( ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, UIElementButtonState buttonState )
		{
			// The drop-down button is always part 1; only the state changes.
			int partId = 1;
			int stateId = 0;
			// Inactive takes precedence over hover and press states.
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
	}
}
