using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// An <see cref="ImageAndTextUIElement"/> that is its own provider: the image and the way it
	/// is drawn are set on the element itself.
	/// </summary>
	public class ImageAndTextUIElementEx : ImageAndTextUIElement, IUIElementImageAndTextProvider
	{
		#region Members

		private Image image = null;
		private bool shadowImage = false;
		private bool reserveShadowSpace = false;
		private HAlign imageHAlign = HAlign.Default;
		private VAlign imageVAlign = VAlign.Default;
		private Size scaledImageSize = Size.Empty;
		private ScaleImage scaleImage = ScaleImage.Never;

		#endregion // Members

		#region Constructor

		/// <summary>
		/// Creates the element under parent.
		/// </summary>
		public ImageAndTextUIElementEx( UIElement parent ) : base( parent )
		{
			this.InitProvider( this );
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Gets or sets the image drawn by the element.
		/// </summary>
		public Image Image
		{
			get { return this.image; }
			set
			{
				if ( this.image == value )
					return;

				this.image = value;
				this.DirtyChildElements( !this.IsDrawing );
			}
		}

		/// <summary>
		/// Gets or sets whether the image is drawn with a shadow.
		/// </summary>
		public bool ShadowImage
		{
			get { return this.shadowImage; }
			set { this.SetLayoutValue( ref this.shadowImage, value ); }
		}

		/// <summary>
		/// Gets or sets whether room is left around the image for a shadow.
		/// </summary>
		public bool ReserveShadowSpace
		{
			get { return this.reserveShadowSpace; }
			set { this.SetLayoutValue( ref this.reserveShadowSpace, value ); }
		}

		/// <summary>
		/// Gets or sets the horizontal alignment of the image; Default leaves it to the appearance.
		/// </summary>
		public HAlign ImageHAlign
		{
			get { return this.imageHAlign; }
			set
			{
				if ( this.imageHAlign == value )
					return;

				this.imageHAlign = value;
				this.DirtyChildElements( !this.IsDrawing );
			}
		}

		/// <summary>
		/// Gets or sets the vertical alignment of the image; Default leaves it to the appearance.
		/// </summary>
		public VAlign ImageVAlign
		{
			get { return this.imageVAlign; }
			set
			{
				if ( this.imageVAlign == value )
					return;

				this.imageVAlign = value;
				this.DirtyChildElements( !this.IsDrawing );
			}
		}

		/// <summary>
		/// Gets or sets the size the image is scaled to, as <see cref="ScaleImage"/> decides.
		/// </summary>
		public Size ScaledImageSize
		{
			get { return this.scaledImageSize; }
			set
			{
				if ( this.scaledImageSize == value )
					return;

				this.scaledImageSize = value;
				this.DirtyChildElements( !this.IsDrawing );
			}
		}

		/// <summary>
		/// Gets or sets when the image is scaled to <see cref="ScaledImageSize"/>.
		/// </summary>
		public ScaleImage ScaleImage
		{
			get { return this.scaleImage; }
			set
			{
				if ( this.scaleImage == value )
					return;

				this.scaleImage = value;
				this.DirtyChildElements( !this.IsDrawing );
			}
		}

		private void SetLayoutValue( ref bool field, bool value )
		{
			if ( field == value )
				return;

			field = value;
			this.DirtyChildElements( !this.IsDrawing );
		}

		#endregion // Properties

		#region IUIElementImageAndTextProvider

		Size IUIElementImageAndTextProvider.GetScaledImageSize( ImageAndTextUIElement element )
		{
			return this.scaledImageSize;
		}

		TextPlacement IUIElementImageAndTextProvider.GetTextPlacement( ImageAndTextUIElement element )
		{
			return TextPlacement.Default;
		}

		ScaleImage IUIElementImageAndTextProvider.ScaleImage( ImageAndTextUIElement element )
		{
			return this.scaleImage;
		}

		bool IUIElementImageAndTextProvider.ShadowImage( ImageAndTextUIElement element )
		{
			return this.shadowImage;
		}

		bool IUIElementImageAndTextProvider.ReserveShadowSpace( ImageAndTextUIElement element )
		{
			return this.reserveShadowSpace;
		}

		Image IUIElementImageAndTextProvider.GetImage( ImageAndTextUIElement element )
		{
			return this.image;
		}

		string IUIElementImageAndTextProvider.GetText( ImageAndTextUIElement element )
		{
			return null;
		}

		bool IUIElementImageAndTextProvider.IsMultiLine( ImageAndTextUIElement element )
		{
			return false;
		}

		Size IUIElementImageAndTextProvider.GetTextPadding( ImageAndTextUIElement element )
		{
			return Size.Empty;
		}

		Size IUIElementImageAndTextProvider.GetImagePadding( ImageAndTextUIElement element )
		{
			return Size.Empty;
		}

		Size IUIElementImageAndTextProvider.GetPadding( ImageAndTextUIElement element )
		{
			return Size.Empty;
		}

		void IUIElementImageAndTextProvider.AdjustTextDisplayRect( ImageAndTextUIElement element, ref Rectangle displayRect )
		{
		}

		void IUIElementImageAndTextProvider.AdjustImageDisplayRect( ImageAndTextUIElement element, ref Rectangle displayRect )
		{
		}

		bool IUIElementImageAndTextProvider.IsVertical( ImageAndTextUIElement element )
		{
			return false;
		}

		HotkeyPrefix IUIElementImageAndTextProvider.HotkeyPrefix( ImageAndTextUIElement element )
		{
			return HotkeyPrefix.None;
		}

		bool IUIElementImageAndTextProvider.WrapText( ImageAndTextUIElement element )
		{
			return false;
		}

		bool IUIElementImageAndTextProvider.UseTextPlacement( ImageAndTextUIElement element )
		{
			return false;
		}

		bool IUIElementImageAndTextProvider.RotateText( ImageAndTextUIElement element )
		{
			return false;
		}

		UIElementBorderStyle IUIElementProvider.GetBorderStyle( UIElement element )
		{
			return UIElementBorderStyle.None;
		}

		Border3DSide IUIElementProvider.GetBorderSides( UIElement element )
		{
			return Border3DSide.All;
		}

		Cursor IUIElementProvider.GetCursor( UIElement element )
		{
			return null;
		}

		void IUIElementProvider.InitElementAppearance( UIElement element, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The element's own image alignment wins over the appearances of its parents.
			if ( this.imageHAlign != HAlign.Default && ( requestedProps & AppearancePropFlags.ImageHAlign ) != 0 )
			{
				appearance.ImageHAlign = this.imageHAlign;
				requestedProps &= ~AppearancePropFlags.ImageHAlign;
			}

			if ( this.imageVAlign != VAlign.Default && ( requestedProps & AppearancePropFlags.ImageVAlign ) != 0 )
			{
				appearance.ImageVAlign = this.imageVAlign;
				requestedProps &= ~AppearancePropFlags.ImageVAlign;
			}
		}

		#endregion // IUIElementImageAndTextProvider
	}
}
