using System;
using System.Drawing;

namespace Infragistics.Win
{
	public partial class EditorWithMaskEmbeddableUIElement
	{
		/// <summary>
		/// Makes sure the mask data of the element exists.
		/// </summary>
		internal void EnsureMaskInfoInitialized()
		{
			if ( null == this.maskInfo )
				this.OnBeforeDraw();
		}

		/// <summary>
		/// Returns the size an image is drawn with: the owner's image size when it gives one, otherwise the image's
		/// own size, no taller than the text area.
		/// </summary>
		internal void CalcIdealSizeofImage( Image image, out Size idealSize )
		{
			if ( ! this.Owner.GetSizeOfImages( this.OwnerContext, out idealSize ) )
				idealSize = image.Size;

			if ( null != this.maskedEditUIElement && idealSize.Height > this.maskedEditUIElement.RectInsideBorders.Height )
			{
				int height = this.maskedEditUIElement.RectInsideBorders.Height;
				idealSize = new Size( idealSize.Width * height / Math.Max( 1, idealSize.Height ), height );
			}
		}
	}
}
