#region Using directives

using System.Drawing;

#endregion
namespace Infragistics.Win
{
	public class ButtonUIElement : ButtonWithTextUIElementBase
	{
        /// <summary>
        ///  Constructor for the ButtonUIElement.
        /// </summary>
        public ButtonUIElement( UIElement parent ) : base( parent )
        {
        }

		/// <summary>
        /// Invalidates the area that the button state UI element occupies.
        /// </summary>
		protected override void InvalidateBtnStateArea()
        {
            // Dirties all child elements rather than a state-specific rectangle.
            this.DirtyChildElements(true);
        }

		/// <summary>
        /// Returns the text rectangle based on the adjusted button style.
        /// </summary>
        public override Rectangle TextRect
        {
            get
            {
                // The text offset depends on the style as adjusted for this element, not the raw
                // ButtonStyle. This keeps it matched to how the button is actually drawn.
                UIElementButtonStyle adjustedStyle = DrawUtility.AdjustedButtonStyle( this.ButtonStyle, this );

                Size MoveTextOffset = DrawCache.GetButtonTextOffset( this.ButtonState,
                    adjustedStyle, this.ButtonType );

                Rectangle textRect = base.RectInsideButtonBorders;

                // Shifts the text, for example down and right when the button is pressed. The
                // rectangle keeps its size.
                textRect.Offset( MoveTextOffset.Width, MoveTextOffset.Height );

                return textRect;
            }
        }
    }
}
