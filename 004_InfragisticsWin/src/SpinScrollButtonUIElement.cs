using System.Drawing.Text;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// A scroll button element used as one of the buttons of a <see cref="SpinButtonUIElement"/>.
	/// </summary>
	public class SpinScrollButtonUIElement : ScrollButtonUIElement 
	{
		private ScrollButton direction;

		/// <summary>
		/// Creates a spin button for use inside a spin button element rather than a scroll bar
		/// </summary>
		/// <param name="parent">The owning spin button element</param>
		/// <param name="direction">Scroll button direction</param>
		/// <param name="autoRepeatDelay"></param>
		/// <param name="initialDelay"></param>
		public SpinScrollButtonUIElement(SpinButtonUIElement parent, ScrollButton direction, int autoRepeatDelay, int initialDelay) : 
			base(parent, direction, autoRepeatDelay, initialDelay )
		{
			this.direction = direction;
		}
	
		/// <summary>
		/// Returns button style of the parent spin button element
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			// The cast assumes the parent is a SpinButtonUIElement, which the constructor's
			// parameter type requires.
			get { return ((SpinButtonUIElement)this.Parent).ButtonStyle; }
		}

		/// <summary>
		/// Gets the direction that the button is pointing in.
		/// </summary>
		public ScrollButton Direction
		{
			get { return this.direction;  }
		}

		/// <summary>
		/// Arrow size follows the button's own rect rather than the system scroll bar size, because
		/// spin buttons are usually smaller.
		/// </summary>
		protected override bool BaseArrowSizeOnSystemSize { get { return false; } }

		/// <summary>
		/// Intializes the appearances of the spin buttons.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedPropFlags"></param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags)
		{

		}
		/// <summary>
		/// Draws the spin button background if themes are available.
		/// </summary>
		/// <param name="drawParams"></param>
		/// <returns></returns>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			// When this returns false, the base class falls back to non-themed drawing.
			return XPThemes.SpinButton.DrawSpinButton(
                this.direction, ref drawParams, this.Rect, drawParams.InvalidRect, 
				this.ButtonState) ;
		}
	}
}
