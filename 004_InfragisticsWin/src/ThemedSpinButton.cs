using System.Drawing;
using System.Windows.Forms;


namespace Infragistics.Win
{
	/// <summary>
	/// Draws themed elements of a standard spin button
	/// </summary>
	public class ThemedSpinButton : ThemeItemBase
	{
		// ctor
		internal ThemedSpinButton()
			: base( "SPIN" )
		{}

		/// <summary>
		/// Draws a spin button.
		/// </summary>
		/// <param name="direction">Spin direction</param>
		/// <param name="drawParams">Draw parameters</param>
		/// <param name="rect">Area in which to draw the control</param>	
		/// <param name="clipRect">Portion of the rect which should not be overwritten</param>				
		/// <param name="buttonState">Predefined state of the button</param>				
		/// <returns>True if drawn successfully</returns>
		public bool DrawSpinButton( System.Windows.Forms.ScrollButton direction, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, ButtonState buttonState )
		{
			UIElementButtonState state = XPThemes.UIElementButtonStateFromButtonState( buttonState );

			return this.DrawSpinButton( direction, ref drawParams, rect, clipRect, state );
		}

		/// <summary>
		/// Draws a spin button.
		/// </summary>
		/// <param name="direction">Spin direction</param>
		/// <param name="drawParams">Draw parameters</param>
		/// <param name="rect">Area in which to draw the control</param>	
		/// <param name="clipRect">Portion of the rect which should not be overwritten</param>				
		/// <param name="buttonState">Predefined state of the button</param>		
		/// <returns>True if drawn successfully</returns>
		public bool DrawSpinButton( System.Windows.Forms.ScrollButton direction, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, UIElementButtonState buttonState )
		{	
			// Up and Down map to parts 1 and 2, Right and Left to the horizontal parts 3 and 4;
			// any other direction leaves part 0.
			int partId = 0;
			switch ( direction )
			{
				case System.Windows.Forms.ScrollButton.Left:
					partId = 4;
					break;
				case System.Windows.Forms.ScrollButton.Right:
					partId = 3;
					break;
				case System.Windows.Forms.ScrollButton.Down:
					partId = 2;
					break;
				case System.Windows.Forms.ScrollButton.Up:
					partId = 1;
					break;
			}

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
