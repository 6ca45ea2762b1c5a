using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The fade frame of the popup's opening animation.
	/// </summary>
	public abstract partial class PopupControlBase
	{
		#region DrawFadeAnimation

		/// <summary>
		/// Draws the captured image of the popup more opaque at each step, fully opaque at the last one.
		/// </summary>
		private void DrawFadeAnimation( PaintEventArgs e )
		{
			ColorMatrix matrix = new ColorMatrix();
			matrix.Matrix33 = (float)this.animationSteps / this.animationStepsMax;

			using ( ImageAttributes attributes = new ImageAttributes() )
			{
				attributes.SetColorMatrix( matrix );

				Rectangle rect = new Rectangle( Point.Empty, this.bitmap.Size );
				e.Graphics.DrawImage( this.bitmap, rect, 0, 0, rect.Width, rect.Height, GraphicsUnit.Pixel, attributes );
			}
		}

		#endregion // DrawFadeAnimation
	}
}
