using System.Drawing;
using System.Windows.Forms;


namespace Infragistics.Win
{
	/// <summary>
	/// Draws themed elements of a standard button
	/// </summary>
	public class ThemedButton : ThemeItemBase
	{
		// ctor
		internal ThemedButton()
			: base( "BUTTON" )
		{}

		/// <summary>
		/// Draws a push button.
		/// </summary>
		/// <param name="drawParams">Draw parameters</param>
		/// <param name="rect">Area in which to draw the control</param>	
		/// <param name="clipRect">Portion of the rect which should not be overwritten</param>				
		/// <param name="buttonState">Predefined state of the button</param>		
		/// <param name="isDefault">Whether this button is the default button</param>		
		/// <returns>True if drawn successfully</returns>
		public bool DrawPushButton( ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, ButtonState buttonState, bool isDefault )
		{
			// Converts a ButtonState to UIElementButtonState so both overloads share one state
			// mapping.
			UIElementButtonState state = XPThemes.UIElementButtonStateFromButtonState( buttonState );

			return this.DrawPushButton( ref drawParams, rect, clipRect, state, isDefault );
		}
		
		/// <summary>
		/// Draws a push button.
		/// </summary>
		/// <param name="drawParams">Draw parameters</param>
		/// <param name="rect">Area in which to draw the control</param>	
		/// <param name="clipRect">Portion of the rect which should not be overwritten</param>				
		/// <param name="buttonState">Predefined state of the button</param>		
		/// <param name="isDefault">Whether this button is the default button</param>		
		/// <returns>True if drawn successfully</returns>
		public bool DrawPushButton( ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, UIElementButtonState buttonState, bool isDefault )
		{
			int partId = 1;
			int stateId = 0;

			// Despite its name, "enabled" is true when the button is latched down or
			// indeterminate, so it is drawn pressed (3) even when not under the mouse.
			bool enabled = (buttonState & UIElementButtonState.StateButtonDown) != 0 ||
						(buttonState & UIElementButtonState.Indeterminate) != 0;
			bool mouseDown = ( (buttonState & UIElementButtonState.MouseDown) != 0 );
			bool mouseOver = ( (buttonState & UIElementButtonState.MouseOver) != 0 );
			bool inactive = ( ( buttonState & UIElementButtonState.Inactive ) != 0 );

			// Inactive wins only when the button is not latched; a latched inactive button is
			// still drawn pressed.
			if ( inactive && !enabled )
			{
				stateId = 4;
			}

			// if the button is depressed or the mouse down and over, then use the third state id
			else if ( enabled || ( mouseDown && mouseOver ) )
				stateId = 3;
			else if ( mouseOver )
				stateId = 2;
			else if ( isDefault )
				stateId = 5;
			else
				stateId = 1;

			return this.DrawElement( ref drawParams, partId, stateId, rect, clipRect );
		}

		/// <summary>
		/// Draws a radio button.
		/// </summary>
		/// <param name="drawParams">Draw parameters</param>
		/// <param name="rect">Area in which to draw the control</param>	
		/// <param name="clipRect">Portion of the rect which should not be overwritten</param>				
		/// <param name="buttonState">Predefined state of the button</param>		
		/// <returns>True if drawn successfully</returns>
		public bool DrawRadioButton( ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, ButtonState buttonState )
		{
			UIElementButtonState state = XPThemes.UIElementButtonStateFromButtonState( buttonState );

			return this.DrawRadioButton( ref drawParams, rect, clipRect, state );
		}
		
		/// <summary>
		/// Draws a radio button.
		/// </summary>
		/// <param name="drawParams">Draw parameters</param>
		/// <param name="rect">Area in which to draw the control</param>	
		/// <param name="clipRect">Portion of the rect which should not be overwritten</param>				
		/// <param name="buttonState">Predefined state of the button</param>				
		/// <returns>True if drawn successfully</returns>
		public bool DrawRadioButton( ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, UIElementButtonState buttonState )
		{
			int partId = 2;

			// "enabled" here means selected: a checked or indeterminate radio uses the upper state
			// range 5-8, unchecked uses 1-4.
			bool enabled		= (buttonState & UIElementButtonState.StateButtonDown) == UIElementButtonState.StateButtonDown ||
								  (buttonState & UIElementButtonState.Indeterminate) == UIElementButtonState.Indeterminate;

			int stateId = 0;
			// Each checked state is the unchecked one plus 4, for example hovered gives 2
			// unchecked and 6 checked.
			if ( ( buttonState & UIElementButtonState.Inactive ) == UIElementButtonState.Inactive )
				stateId = enabled ? 8 : 4;
			else if ( ( buttonState & UIElementButtonState.MouseDownAndOver ) == UIElementButtonState.MouseDownAndOver )
				stateId = enabled ? 7 : 3;
			else if ( ( buttonState & UIElementButtonState.MouseOver ) == UIElementButtonState.MouseOver )
				stateId = enabled ? 6 : 2;
			else
				stateId = enabled ? 5 : 1;

			return this.DrawElement( ref drawParams, partId, stateId, rect, clipRect );
		}

		/// <summary>
		/// Draws a checkbox
		/// </summary>
		/// <param name="drawParams">Draw parameters</param>
		/// <param name="rect">Area in which to draw the control</param>	
		/// <param name="clipRect">Portion of the rect which should not be overwritten</param>				
		/// <param name="buttonState">Predefined state of the button</param>		
		/// <param name="checkState">Check value</param>
		/// <returns>True if drawn successfully</returns>
		public bool DrawCheckBox( ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, ButtonState buttonState, System.Windows.Forms.CheckState checkState )
		{
			UIElementButtonState state = XPThemes.UIElementButtonStateFromButtonState( buttonState );

			return this.DrawCheckBox( ref drawParams, rect, clipRect, state, checkState );
		}

		/// <summary>
		/// Draws a checkbox
		/// </summary>
		/// <param name="drawParams">Draw parameters</param>
		/// <param name="rect">Area in which to draw the control</param>	
		/// <param name="clipRect">Portion of the rect which should not be overwritten</param>				
		/// <param name="buttonState">Predefined state of the button</param>		
		/// <param name="checkState">Check value</param>
		/// <returns>True if drawn successfully</returns>
		public bool DrawCheckBox( ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, UIElementButtonState buttonState, System.Windows.Forms.CheckState checkState )
		{
			int partId = 3;

			int stateId = 0;
			// Check box states come in bands of four: unchecked 1-4, checked 5-8, indeterminate
			// 9-12, with normal, hover, pressed and inactive inside each band. For example
			// indeterminate and hovered gives 10.
			if ( ( buttonState & UIElementButtonState.Inactive ) == UIElementButtonState.Inactive )
                if (checkState == CheckState.Checked)
					stateId = 8;
				else if ( checkState == CheckState.Unchecked )
					stateId = 4;
                else
					stateId = 12;
			else if ( ( buttonState & UIElementButtonState.MouseDownAndOver ) == UIElementButtonState.MouseDownAndOver )
                if (checkState == CheckState.Checked)
					stateId = 7;
				else if ( checkState == CheckState.Unchecked )
					stateId = 3;
				else
					stateId = 11;
			else if ( ( buttonState & UIElementButtonState.MouseOver ) == UIElementButtonState.MouseOver )
                if (checkState == CheckState.Checked)
					stateId = 6;
				else if ( checkState == CheckState.Unchecked )
					stateId = 2;
				else
					stateId = 10;
            else if (checkState == CheckState.Checked)
				stateId = 5;
            else if (checkState == CheckState.Unchecked)
				stateId = 1;
			else
				stateId = 9;

			return this.DrawElement( ref drawParams, partId, stateId, rect, clipRect );

		}

		/// <summary>
		/// Draws the group by box
		/// </summary>
		/// <param name="drawParams">Draw parameters</param>
		/// <param name="rect">Area in which to draw the control</param>	
		/// <param name="clipRect">Portion of the rect which should not be overwritten</param>				
		/// <param name="enabled">Button enabled value</param>
		/// <returns>True if drawn successfully</returns>
		public bool DrawGroupByBox( ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, bool enabled )				
		{
			// this isn't an actual button but is defined in the button
			// class anyway

			int partId = 4;

			int stateId;

			// Group box states: 1 when enabled, 2 when disabled.
			if ( enabled )
				stateId = 1;
			else
				stateId = 2;

			return this.DrawElement( ref drawParams, partId, stateId, rect, clipRect );
		}
	}

}
