using System.Drawing;


using System.Windows.Forms;



namespace Infragistics.Win
{
	/// <summary>
	/// UIElement type for an option button indicator
	/// </summary>
	public class OptionButtonIndicatorUIElement : UIElement
	{
		/// <summary>
		/// The state is read at every draw, so changes to the source show without resetting the
		/// element.
		/// </summary>
		IButtonDrawStateSource	buttonDrawStateSource;

		/// <summary>
		/// Constructor
		/// </summary>
		public OptionButtonIndicatorUIElement( UIElement parent, IButtonDrawStateSource buttonDrawStateSource ) : base( parent )
		{
			this.buttonDrawStateSource  = buttonDrawStateSource;
		}

		/// <summary>
		/// Draws the back color for the foreground.
		/// </summary>
		/// <remarks>
		/// <para class="body">Called by the framework when the element's foreground is about to drawn using <see cref="UIElement.DrawForeground"/>.</para>
		/// <para class="body">This element draws no back color.</para>
		/// </remarks>
		/// <param name="drawParams">A <see cref="UIElementDrawParams"/> instance containing the arguments for the operation.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{

		}

		/// <summary>
		/// Draws the background image for the foreground.
		/// </summary>
		/// <remarks>
		/// <para class="body">Called by the framework when the element's foreground is about to drawn using <see cref="UIElement.DrawForeground"/>.</para>
		/// <para class="body">This element draws no background image.</para>
		///</remarks>
		/// <param name="drawParams">A <see cref="UIElementDrawParams"/> instance containing the arguments for the operation.</param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{

		}

		/// <summary>
		/// Draws the element's borders.
		/// </summary>
		/// <remarks>
		/// <para class="body">This element draws no borders.</para>
		/// </remarks>
		/// <param name="drawParams">A <see cref="UIElementDrawParams"/> instance containing the arguments for the operation.</param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{

		}

		/// <summary>
		/// Called to draw the element's foreground.
		/// </summary>
		/// <param name="drawParams">A <see cref="UIElementDrawParams"/> instance containing the arguments for the operation.</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			// When printing at a page scale other than 1, the button is rendered at pixel size
			// into a bitmap, which DrawImage then scales onto the page. The back color is painted
			// first so that the bitmap has no transparent areas.
			if( drawParams.IsPrint && 1 != drawParams.Graphics.PageScale ) 
			{

				int				width		= this.Rect.Width;
				int				height		= this.Rect.Height;

				Bitmap			bitmap		= new Bitmap( width, height );
				Graphics		Graf		= Graphics.FromImage( bitmap );

				// Draw backcolor
				//
				DrawUtility.DrawBackColor( Graf, ref drawParams.AppearanceData, new Rectangle( 0, 0, width, height ), new Rectangle( 0, 0, width, height ), this.Enabled );

				// Draw radio button
				ControlPaint.DrawRadioButton( Graf, new Rectangle( 0, 0, width, height ), this.buttonDrawStateSource.ButtonDrawState );

				// The source rect is in bitmap pixels; the destination is the element rect in page
				// units.
				drawParams.Graphics.DrawImage ( bitmap, this.Rect, 0, 0, width, height, GraphicsUnit.Pixel );

				if (null != Graf)
					Graf.Dispose();

				Graf = null;

				if (null != bitmap)
					bitmap.Dispose();

				bitmap = null;
			}
			else
			{
				ControlPaint.DrawRadioButton( drawParams.Graphics, this.rectValue, this.buttonDrawStateSource.ButtonDrawState );
			}
		}

		/// <summary>
		/// Method that will draw the element. 
		/// </summary>
		/// <param name="drawParams">A <see cref="UIElementDrawParams"/> instance containing the arguments for the operation.</param>
		/// <returns>True if the element drew itself with respect to themes, false otherwise.</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams) 
		{
			return XPThemes.Button.DrawRadioButton(
				ref drawParams,
				this.Rect,
				drawParams.InvalidRect,
				this.buttonDrawStateSource.ElementButtonState );
		}
	}
}
