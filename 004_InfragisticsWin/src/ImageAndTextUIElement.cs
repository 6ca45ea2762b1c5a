using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// A container UIElement for displaying an image and text.
	/// </summary>
	public class ImageAndTextUIElement : UIElement
	{
		/// <summary>
		/// Delegate for the the static method CalculateTextSize()'s measureString parameter.
		/// </summary>
		public delegate Size MeasureStringDelegate( Graphics g, 
			Font f, StringFormat sf, string text );

        #region MeasureString
		private static Size MeasureString( Graphics g, Font f, StringFormat sf, string text )
		{
			// The size is rounded up to whole pixels so the text is not clipped. Example: 10.2 x
			// 13.6 becomes 11 x 14.
			return Size.Ceiling( g.MeasureString( text, f, PointF.Empty, sf ) );
		}
        #endregion // MeasureString

		// Private instance providing access to the object that's responsible for
		// supplying the various members related to display of image and text in
		// this element.
		//
		private IUIElementImageAndTextProvider imageAndTextProvider;
		
		// Private instance of ImageAndTextDependentTextUIElement to keep track of.
		//
		private ImageAndTextDependentTextUIElement imageAndTextTextUIElement = null;
	
		// Private instance of ImageAndTextDependentImageUIElement to keep track of.
		//
		private ImageAndTextDependentImageUIElement imageAndTextImageUIElement = null;
	
		/// <summary>
		/// Both backgrounds start off, so nothing behind the element is painted over until a caller
		/// turns them on.
		/// </summary>
		private bool drawsBackColor = false;
		private bool drawsImageBackground = false;

		private UIElementBorderStyle borderStyle = UIElementBorderStyle.None;
		private bool translateAlignments = false;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="imageAndtextProvider">Provider of image and text related resources and values.</param>
		/// <param name="parent">This element's parent element.</param>
		public ImageAndTextUIElement( IUIElementImageAndTextProvider imageAndtextProvider, UIElement parent )
			: base ( parent )
		{
			// InitProvider throws on null, so this constructor always leaves a provider in place.
			this.InitProvider( imageAndtextProvider );
			this.borderStyle = UIElementBorderStyle.None;
		}

		/// <summary>
		/// This constructor leaves the provider null. Layout and drawing then produce no children
		/// and fall back to defaults until InitProvider is called.
		/// </summary>
		protected ImageAndTextUIElement( UIElement parent )
			: base( parent )
		{
		}


		/// <summary>
		/// Returns the provider object for this element.
		/// </summary>
		public IUIElementImageAndTextProvider Provider
		{
			get 
			{ 
				return this.imageAndTextProvider;
			}
		}

		/// <summary>
		/// Returns the border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				// A stored style of None means the provider's style is used. As long as a provider
				// is set, assigning None hands control back to the provider rather than forcing no
				// border.
				if ( null != this.imageAndTextProvider && UIElementBorderStyle.None == this.borderStyle )
				{
					return this.imageAndTextProvider.GetBorderStyle( this );
				}

				return this.borderStyle;
			}
			set
			{
				// Only defined enum values are accepted. Casting an arbitrary integer throws
				// ArgumentException.
				if ( !Enum.IsDefined( typeof(UIElementBorderStyle), value ) )
					throw new ArgumentException( );

				this.borderStyle = value;
			}
		}

		/// <summary>
		/// Returns the border sides the use of which depends on the border style.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				if ( null != imageAndTextProvider )
					return imageAndTextProvider.GetBorderSides( this );

				// Zero means no border sides when there is no provider.
				return 0;
			}
		}


		/// <summary>
		/// Returns child element that displays text.
		/// </summary>
		public ImageAndTextDependentTextUIElement TextElement
		{
			get
			{
				// Create new imageAndTextTextUIElement if necessary
				//
				if ( null == this.imageAndTextTextUIElement || this.imageAndTextTextUIElement.Disposed )
					this.imageAndTextTextUIElement = new ImageAndTextDependentTextUIElement( this ); 

				return this.imageAndTextTextUIElement;
			}			
		}

		/// <summary>
		/// Returns child element that displays image.
		/// </summary>
		public ImageAndTextDependentImageUIElement ImageElement
		{
			get
			{
				// Create new imageAndTextImageUIElement if necessary
				//
				if ( null == this.imageAndTextImageUIElement || this.imageAndTextImageUIElement.Disposed )
					this.imageAndTextImageUIElement = new ImageAndTextDependentImageUIElement( this ); 

				return this.imageAndTextImageUIElement;
			}
		}

		/// <summary>
		/// Returns true indicating the element should always clip its children elements.
		/// </summary>
		protected override bool ClipChildren 
		{
			get { return true; }
		}

		/// <summary>
		/// Returns the element's cursor.
		/// </summary>
		public override System.Windows.Forms.Cursor Cursor 
		{
			get 
			{ 
				System.Windows.Forms.Cursor cursor = null;

				if ( null != this.imageAndTextProvider )
					cursor = this.imageAndTextProvider.GetCursor( this );

				if ( null != cursor )
					return cursor;

				return base.Cursor; 
			}
		}

		/// <summary>
		/// Determines whether the element has an opaque background.
		/// </summary>
		/// <remarks>
		/// <p>If this value is true, the element's background will be drawn according to the
		/// BackColor or Gradient properties. When it is false, whatever appears behind the
		/// element will be visible and a BackColor or Gradient background will not be drawn.</p>
		/// </remarks>
		public virtual bool DrawsBackColor 
		{
			get
			{
				return this.drawsBackColor;
			}
			set
			{
				// An unchanged value skips invalidation. During drawing the flag changes without
				// requesting another repaint.
				if (this.drawsBackColor == value)
					return;

				this.drawsBackColor = value;

				if (!this.IsDrawing)
					this.Invalidate();
			}
		}

		/// <summary>
		/// Determines whether the element has an opaque image background.
		/// </summary>
		public virtual bool DrawsImageBackground 
		{
			get
			{
				return this.drawsImageBackground;
			}
			set
			{
				if (this.drawsImageBackground == value)
					return;

				this.drawsImageBackground = value;

				if (!this.IsDrawing)
					this.Invalidate();
			}
		}

		/// <summary>
		/// Determines if the alignments should be translated when the provider is vertical.
		/// </summary>
		public bool TranslateAlignments 
		{
			get
			{
				return this.translateAlignments;
			}
			set
			{
				this.translateAlignments = value;
			}
		}

		/// <summary>
		/// AdjustImageAttributes.
		/// </summary>
		protected internal virtual void AdjustImageAttributes( ref UIElementDrawParams drawParams,
			System.Drawing.Imaging.ImageAttributes attributes ) 
		{
		}

		/// <summary>
		/// InitAppearance.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			
			if ( null != this.imageAndTextProvider )
			{
				this.imageAndTextProvider.InitElementAppearance( this, ref appearance, ref requestedProps );

				if ( this.TranslateAlignments && this.imageAndTextProvider.IsVertical( this ) )
				{
					HAlign hAlign = appearance.TextHAlign;
					VAlign vAlign = appearance.TextVAlign;

					// The defaults here match those used in PositionChildElements, so the drawn
					// alignment agrees with the layout.
					if ( HAlign.Default == hAlign )
						hAlign = HAlign.Left;

					if ( VAlign.Default == vAlign )
						vAlign = VAlign.Middle;

					// If the TextElement is Rotated we need to translate this as well
					DrawUtility.VerticalTranslateAlignment( ref hAlign, ref vAlign, this.TextElement.Rotated );

					appearance.TextHAlign = hAlign;
					appearance.TextVAlign = vAlign;
				}
			}
		}

		/// <summary>
		/// Initializes this element's provider object.
		/// </summary>
		/// <param name="provider">Provider object.</param>
		public void InitProvider( IUIElementImageAndTextProvider provider )
		{
			// Null is rejected, so the provider can be replaced but never cleared.
			if ( null == provider )
				throw new ArgumentNullException( );

			this.imageAndTextProvider = provider;
		}

		/// <summary>
		/// Overridden. PositionChildElements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Children are rebuilt on every layout, so an image or text child appears only when
			// the current provider values call for it.
			this.ChildElements.Clear();

			IUIElementImageAndTextProvider provider = this.imageAndTextProvider;

			// Do not calculate if no provider
			//
			if ( null == provider )
				return;

			// Calculate client area rectangle
			//
			Rectangle clientArea = this.RectInsideBorders;

			// Adjust rect by padding
			//
			Size padding = provider.GetPadding( this ); 
			// A negative inflate shrinks each side by the padding. Example: padding 3,2 on a
			// 100x20 area gives 94x16 at offset 3,2.
			clientArea.Inflate( -padding.Width, -padding.Height );

			// Initialize appearance
			//
			AppearanceData appearance = new AppearanceData( );
			AppearancePropFlags props = AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign  |
				AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;

			provider.InitElementAppearance( this, ref appearance, ref props );

			Image image = provider.GetImage( this );
			bool vertical = provider.IsVertical( this );

			VAlign imageVAlign = appearance.ImageVAlign;
			HAlign imageHAlign = appearance.ImageHAlign;
			VAlign textVAlign = appearance.TextVAlign;
			HAlign textHAlign = appearance.TextHAlign;

			// Default alignments are resolved to left and middle before any vertical translation,
			// because the translation needs concrete values.
			if ( HAlign.Default == textHAlign )
				textHAlign = HAlign.Left;

			if ( VAlign.Default == textVAlign )
				textVAlign = VAlign.Middle;

			if ( HAlign.Default == imageHAlign )
				imageHAlign = HAlign.Left;

			if ( VAlign.Default == imageVAlign )
				imageVAlign = VAlign.Middle;

			TextPlacement textPlacement = provider.GetTextPlacement( this );
			bool useTextPlacement = provider.UseTextPlacement( this );
			bool rotateText = provider.RotateText( this );

			// Translate text placement if vertical
			//
			if ( vertical && this.TranslateAlignments )
			{
				DrawUtility.VerticalTranslateTextPlacement( ref textPlacement, rotateText );
				DrawUtility.VerticalTranslateAlignment( ref imageHAlign, ref imageVAlign, rotateText );
				DrawUtility.VerticalTranslateAlignment( ref textHAlign, ref textVAlign, rotateText );
			}

			// Calculate image rect
			//
			if ( null != image )
			{
				ImageUIElementBase imgElement = this.ImageElement;

				// Shadow settings are pushed onto the reused image child on every layout, because
				// the provider may change them.
				imgElement.Shadowed = provider.ShadowImage( this );
				// Pass in whether we should reserve shadow space via the ReserveShadowSpace property.
				//
				imgElement.ReserveShadowSpace = provider.ReserveShadowSpace( this );

				Size imgSize = image.Size;

				// Use provider size if scaled or need to scale
				//
				Size scaledSize = provider.GetScaledImageSize( this );

				switch ( provider.ScaleImage( this ) ) 
				{
					case ScaleImage.Always :
						imgElement.Scaled = true;
						break;
					case ScaleImage.Never :
						imgElement.Scaled = false;
						break;
					case ScaleImage.OnlyWhenNeeded :
						// OnlyWhenNeeded scales when the scaled size is smaller than the image in
						// either dimension. The whole scaled size is then used, so the aspect
						// ratio can change. Example: a 32x32 image with a 16x32 scaled size is
						// drawn at 16x32. A 16x16 image with a 32x32 scaled size stays 16x16.
						if ( scaledSize.Width < imgSize.Width || scaledSize.Height < imgSize.Height )
							imgElement.Scaled = true;
						else
							imgElement.Scaled = false;
						break;
				}

				if ( imgElement.Scaled )
					imgSize = scaledSize;

				// When the shadow is being drawn and is not on the bottom or on the right side, the
				// shadow that is going to be drawn could end up going outside of the image boundaries.
				// This is particularly a problem with tool tips and balloon tool tips and causes the
				// shadow to not render properly. To avoid this, if we are reserving shadow space, increment
				// the image size by 2 pixels.
				//
				if ( imgElement.ReserveShadowSpace )
				{
					// When shadow space is reserved, the laid-out image grows by 2 pixels in each
					// direction. Without this, a shadow drawn off the bottom or right edge can
					// spill outside the image rectangle and render clipped. CalculateImageSize
					// adds only 1 pixel per direction, so a size measured there is 1 pixel smaller
					// than the rectangle reserved here.
					imgSize.Width += 2;
					imgSize.Height += 2;
				}

				// If image is valid ( Width or Height > 0 ) adjust rectangle for image
				//
				if ( imgSize.Width > 0 && imgSize.Height > 0 )
				{
					// Text placement overrides the image's alignment on the placement axis,
					// putting the image on the side opposite the text. Example: AboveImage puts
					// the image at the bottom.
					if ( useTextPlacement )
					{
						// Adjust image alignment relative to text alignment
						//
						switch ( textPlacement )
						{
							case TextPlacement.AboveImage : 
								imageVAlign = VAlign.Bottom;
								break;
							case TextPlacement.BelowImage : 
								imageVAlign = VAlign.Top;
								break;
							case TextPlacement.LeftOfImage : 
								imageHAlign = HAlign.Right;
								break;
							case TextPlacement.RightOfImage : 
								imageHAlign = HAlign.Left;
								break;
						}
					}

					// Adjust the image rectangle
					//
					// We need to add the image padding 
					Size imagePadding = provider.GetImagePadding( this );
					Size imageSize = imgSize;

					imageSize.Height += imagePadding.Height * 2;
					imageSize.Width += imagePadding.Width * 2;

					// The padded rectangle starts at the client origin and is then aligned inside
					// the client area, so alignment decides its final position.
					Rectangle imageRect = new Rectangle( clientArea.Location, imageSize );

					DrawUtility.AdjustHAlign( imageHAlign, ref imageRect, clientArea );
					DrawUtility.AdjustVAlign( imageVAlign, ref imageRect, clientArea );

					// set image rect inside image padding
					Rectangle imageRect2 = imageRect;
					// The child image rectangle excludes the image padding, but the client-area
					// reduction below uses the padded imageRect. Example: a 16-wide image with 2
					// pixels of padding takes 20 pixels of width, and the text starts 20 pixels to
					// the right.
					imageRect2.Inflate( -imagePadding.Width, -imagePadding.Height );

					imgElement.Rect = imageRect2;

					this.ChildElements.Add( imgElement );

					// Adjust clientArea accordingly
					if ( useTextPlacement )
					{
						switch ( textPlacement )
						{
							case TextPlacement.LeftOfImage : 
								clientArea.Width -= imageRect.Width; 
								break;

							case TextPlacement.RightOfImage : 
							// Default placement lays out like RightOfImage, with the image on the
							// left and the text to its right.
							case TextPlacement.Default :
								clientArea.Width -= imageRect.Width; 
								clientArea.X += imageRect.Width; 
								break;

							case TextPlacement.AboveImage : 
								clientArea.Height -= imageRect.Height; 
								break;

							case TextPlacement.BelowImage : 
								clientArea.Height -= imageRect.Height; 
								clientArea.Y += imageRect.Height; 
								break;
						}
					}
					else
					{
						// An image centred both ways is drawn over the text area, so the client
						// area is left whole and the text overlaps the image.
						if ( imageVAlign != VAlign.Middle || imageHAlign != HAlign.Center )
						{
							// A horizontally centred image splits the area vertically, and an
							// image at the top pushes the text below it. Left or right images
							// split the area horizontally whatever their vertical alignment.
							if ( imageHAlign == HAlign.Center )
							{
								switch ( imageVAlign ) 
								{
									case VAlign.Bottom :    clientArea.Height -= imageRect.Height; break;

									case VAlign.Top :		clientArea.Height -= imageRect.Height; 
															clientArea.Y += imageRect.Height; break;
								}
							}
							else
							{
								switch ( imageHAlign ) 
								{
									case HAlign.Left :		clientArea.Width -= imageRect.Width; 
															clientArea.X += imageRect.Width; break;

									case HAlign.Right :		clientArea.Width -= imageRect.Width; break;
								}
							}
						}
					}
				}			
			}

			// Adjust text rect
			//
			if ( clientArea.Width <= 0 || clientArea.Height <= 0 )
				return;

			this.TextElement.Rect = clientArea;

			// Set text element rotation
			this.TextElement.Rotated = rotateText;

			this.ChildElements.Add( this.TextElement );
		}

		/// <summary>
		/// Overridden. DrawBackColor.
		/// </summary>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// If we don't draw back color, just return;
			//	
			if (!this.drawsBackColor)
				return;
			
			// Call base to draw actual back color
			//
			base.DrawBackColor( ref drawParams );
		}

		/// <summary>
		/// Overridden. Draws the element's image background.
		/// </summary>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
			if ( !this.drawsImageBackground )
				return;
			
			base.DrawImageBackground( ref drawParams );
		}

		/// <summary>
		/// Intersects the specified rect with the element's rect.
		/// </summary>
		/// <param name="element">Element to draw</param>
		/// <param name="invalidRect">Invalid rectangle</param>
		/// <returns>Returns the invalid rectangle intersected with the element's rect</returns>
		protected virtual Rectangle IntersectChildElementInvalidRect( UIElement element, Rectangle invalidRect ) 
		{
			// The default keeps only the part of the invalid rect inside the child. Overrides may
			// return a larger rect.
			return Rectangle.Intersect( invalidRect, element.Rect );
		}


		/// <summary>
		/// Invoked before drawing the image/text details of this element.
		/// </summary>
		/// <param name="drawParams">Draw parameters.</param>
		/// <param name="phase">Draw phase.</param>
		protected virtual void BeforeDrawChild( ref UIElementDrawParams drawParams, DrawPhase phase ) 
		{
		}

		/// <summary>
		/// Invoked after drawing the image/text details of this element.
		/// </summary>
		/// <param name="drawParams">Draw parameter.</param>
		/// <param name="phase">Draw phase.</param>
		protected virtual void AfterDrawChild( ref UIElementDrawParams drawParams, DrawPhase phase ) 
		{
		}

		/// <summary>
		/// Indicates whether we need notification when the element and the child elements are drawn by setting this property to true.
		/// </summary>
		protected virtual bool WantsDrawNotifications 
		{
			get
			{
				// Notifications are off by default, so children clip themselves and no callbacks
				// are made.
				return false;
			}
		}


		#region static CalculateTextSize

		
		/// <summary>
		/// Helper function to calculate text size.
		/// </summary>
		/// <param name="text">The string</param>
		/// <param name="hotkey">HotkeyPrefix type</param>
		/// <param name="vertical">String is drawn vertically. In this case, we rotate the text
		/// by 90 degrees clock wise so read it bottom up.</param>
		/// <param name="control">An instance of control with which to determine the text rendering and reference graphics.</param>
		/// <param name="appearance">Appearance to apply to specify font related members.</param>
		public static Size CalculateTextSize( 
			string text,
			HotkeyPrefix hotkey,
			bool vertical,
			Control control,
			ref AppearanceData appearance )
		{
			// Passing null selects the default MeasureString measurer.
			return CalculateTextSize( text, hotkey, vertical, control, 
				ref appearance, null );
		}

		// Overload of CalculateTextSize with additional measureString callback parameter.
		// This is used by the ControlUIElement to take into account the child element padding
		// as well.
		//
		/// <summary>
		/// Helper function to calculate text size.
		/// </summary>
		/// <param name="text">The string</param>
		/// <param name="hotkey">HotkeyPrefix type</param>
		/// <param name="vertical">String is drawn vertically. In this case, we rotate the text
		/// by 90 degrees clock wise so read it bottom up.</param>
		/// <param name="g">The reference graphics object to use.</param>
		/// <param name="font">Font.</param>
		/// <param name="appearance">Appearance to apply to specify font related members.</param>
		/// <param name="measureString">Delegate for the function that will be passed the graphics 
		/// object, the font and the string format, that can be used to customize the size that
		/// this function returns.</param>
		public static Size CalculateTextSize( 
			string text,
			HotkeyPrefix hotkey,
			bool vertical,
			Graphics g,
			Font font,
			ref AppearanceData appearance,
			MeasureStringDelegate measureString )
		{
			StringFormat sf = null;
			Font appearanceFontHolder = null;
			Size sz = Size.Empty;
			bool hasText = null != text && text.Length > 0;

			// Empty or null text measures as zero, unless a custom measurer is given, which may
			// still report a size such as padding.
			if ( !hasText && null == measureString )
				return Size.Empty;

			// Without a graphics object or font nothing can be measured, so the result is empty
			// rather than an exception.
			if ( null == g || null == font )
				return Size.Empty;			

            if (null == measureString)
                measureString = new MeasureStringDelegate(MeasureString);

			try 
			{
				// Create appearance font if different than provided font
				//
				appearanceFontHolder = appearance.CreateFont( font ); 

				if ( null != appearanceFontHolder ) 
					font = appearanceFontHolder;					

				// Create string format for measuring the string
				//					
				sf = new StringFormat( StringFormatFlags.NoWrap );										

				// A vertical direction swaps the measured extent, so the height grows with the
				// text length.
				if ( vertical )
					sf.FormatFlags |= StringFormatFlags.DirectionVertical;

				// Set hotkey prefix
				//
				sf.HotkeyPrefix = hotkey;

				// The delegate receives the format after the flags and hotkey prefix are set, so
				// custom measurers see the same settings.
				sz = measureString( g, font, sf, text );
			}
			finally
			{
				// Dispose font and stringformat if created
				//
				if ( null != appearanceFontHolder )
					appearanceFontHolder.Dispose();				

				if ( null != sf )
					sf.Dispose();				
			}

			return sz;
		}

		// Overload of CalculateTextSize with additional measureString callback parameter.
		// This is used by the ControlUIElement to take into account the child element padding
		// as well.
		//
		/// <summary>
		/// Helper function to calculate text size.
		/// </summary>
		/// <param name="text">The string</param>
		/// <param name="hotkey">HotkeyPrefix type</param>
		/// <param name="vertical">String is drawn vertically. In this case, we rotate the text
		/// by 90 degrees clock wise so read it bottom up.</param>
		/// <param name="control">An instance of control with which to determine the text rendering and reference graphics.</param>
		/// <param name="appearance">Appearance to apply to specify font related members.</param>
		/// <param name="measureString">Delegate for the function that will be passed the graphics 
		/// object, the font and the string format, that can be used to customize the size that
		/// this function returns.</param>
		public static Size CalculateTextSize( 
			string text,
			HotkeyPrefix hotkey,
			bool vertical,
			Control control,
			ref AppearanceData appearance,
			MeasureStringDelegate measureString )
		{
			Graphics g = null;
			// The font is read from the control before the reference graphics is created, and a
			// null control throws here.
			Font font = control.Font;

			try
			{
				g = DrawUtility.CreateReferenceGraphics( control );

				// When no reference graphics can be made, the result is empty, matching the other
				// overload.
				if ( null == g )
					return Size.Empty;

				return CalculateTextSize( text, hotkey, vertical, g, font, 
					ref appearance, measureString );
			}
			finally
			{
				// The reference graphics is created here, so it is disposed here on every path,
				// including early returns.
				if ( null != g )
					g.Dispose( );
			}
		}

		#endregion // static CalculateTextSize
		
		#region static CalculateImageSize

		/// <summary>
		/// Helper function to calculate image size.
		/// </summary>
		/// <param name="img">The image</param>
		/// <param name="scaleimage">ScaleImage enum</param>
		/// <param name="scaledImageSize">If the image is scaled, the size to scale it to.</param>
		/// <param name="reserveShadowSpace">reserveShadowSpace flag.</param>
		public static Size CalculateImageSize( 
			Image img,
			ScaleImage scaleimage,
			Size scaledImageSize,
			bool reserveShadowSpace )
		{
			// If image does not exist, do our calculations to image
			//
			if ( null == img )
				return Size.Empty;

			// Size is the image's pixel size, before any scaling.
			Size imgSize = img.Size;

			// Determine whether image is to be scaled
			//
			bool scaled = false;

			// Never and any unlisted value leave the image unscaled.
			switch ( scaleimage )
			{
				case ScaleImage.Always :
					scaled = true;
					break;

				case ScaleImage.OnlyWhenNeeded :
					if ( scaledImageSize.Width < imgSize.Width || scaledImageSize.Height < imgSize.Height )
						scaled = true;
					break;
			}

			// Use provider size if scaled or need to scale
			//
			if ( scaled )
				imgSize = scaledImageSize; 

			if ( reserveShadowSpace )
			{
				imgSize.Width += 1;
				imgSize.Height += 1;
			}

			return imgSize;
		}

		#endregion // static CalculateImageSize
        	
		#region CalculateImageAndTextSize

		
		/// <summary>
		/// Static function that calculates the size of Image and Text area.
		/// </summary>
		/// <param name="imgSize"></param>
		/// <param name="textSize"></param>
		/// <param name="imagePadding"></param>
		/// <param name="textPadding"></param>
		/// <param name="padding"></param>
		/// <param name="vertical">Determines whether the path is text or left right.</param>
		/// <param name="borderStyle">Border Style.</param>
		/// <param name="borderSides">Border sides that need to have specified border style.</param>
		/// <param name="textPlacement">Alignment of the text inside of the control.</param>
		/// <returns></returns>
		public static Size CalculateImageAndTextSize( 
			Size imgSize, 
			Size textSize,
			Size imagePadding,
			Size textPadding,
			Size padding,
			bool  vertical,
			UIElementBorderStyle borderStyle, Border3DSide borderSides,
			TextPlacement textPlacement )
		{
			UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths( borderStyle, borderSides );

			return ImageAndTextUIElement.InternalCalculateImageAndTextSize( imgSize, textSize,
				imagePadding, textPadding, padding, textPlacement, vertical,
				borderWidths, false );
		}

		
        /// <summary>
		/// Calculates the overall size of the image and text.
        /// </summary>
        /// <param name="imgSize"></param>
        /// <param name="textSize"></param>
        /// <param name="imagePadding"></param>
        /// <param name="textPadding"></param>
        /// <param name="padding"></param>
        /// <param name="vertical">Determines whether the path is text or left right.</param>
        /// <param name="borderStyle">Border Style.</param>
        /// <param name="borderSides">Border sides that need to have specified border style.</param>
        /// <param name="imageAlignment">Image Alignment.</param>
        /// <returns></returns>
        public static Size CalculateImageAndTextSize(
            Size imgSize,
            Size textSize,
            Size imagePadding,
            Size textPadding,
            Size padding,
            bool vertical,
            UIElementBorderStyle borderStyle, Border3DSide borderSides,
            ContentAlignment imageAlignment)
        {
            UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths(borderStyle, borderSides);

            TextPlacement textPlacement;

            // The text goes on the side opposite the image. MiddleCenter falls to Default, and the
            // size is then based on alignment, taking the larger of the image and the text because
            // they overlap.
            switch ( imageAlignment )
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft: textPlacement = TextPlacement.RightOfImage; break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight: textPlacement = TextPlacement.LeftOfImage; break;
                case ContentAlignment.BottomCenter: textPlacement = TextPlacement.AboveImage; break;
                case ContentAlignment.TopCenter: textPlacement = TextPlacement.BelowImage; break;
                default: textPlacement = TextPlacement.Default; break;
            }

			return ImageAndTextUIElement.InternalCalculateImageAndTextSize( imgSize, textSize,
				imagePadding, textPadding, padding, textPlacement, vertical,
				borderWidths, TextPlacement.Default == textPlacement );
        }

		// Called from the appearance manager to calculate the total size of the image and text.
		//
		/// <summary>
		/// Static function that calculates the size of Image and Text area.
		/// </summary>
		/// <param name="imgSize"></param>
		/// <param name="textSize"></param>
		/// <param name="imagePadding"></param>
		/// <param name="textPadding"></param>
		/// <param name="padding"></param>
		/// <param name="vertical">Determines whether the path is text or left right.</param>
		/// <param name="buttonStyle">Button Style.</param>
		/// <param name="buttonType">Button Type.</param>
		/// <param name="borderSides">Border sides that need to have specified border style.</param>
		/// <param name="imageAlignment">Image Alignment.</param>
		/// <returns></returns>
		public static Size CalculateButtonImageAndTextSize( 
			Size imgSize, 
			Size textSize,
			Size imagePadding,
			Size textPadding,
			Size padding,
			bool  vertical,
			UIElementButtonStyle buttonStyle, UIElementButtonType buttonType,
			Border3DSide borderSides,
			ContentAlignment imageAlignment )
		{
			// Get the image/text offset used by the appearance manager for buttons.
			//
			Size offset;
			
			// Button offsets are added only to parts that exist, so an empty text or image stays
			// empty and adds nothing.
			if ( textSize.Width > 0 && textSize.Height > 0 )
			{
				offset = DrawCache.GetButtonTextOffset(	UIElementButtonState.Normal, buttonStyle, buttonType, true );
				textSize.Width += offset.Width;
				textSize.Height += offset.Height;
			}

			if ( imgSize.Width > 0 && imgSize.Height > 0 )
			{
				offset = DrawCache.GetButtonImageOffset( UIElementButtonState.Normal, buttonStyle, buttonType, true );
				imgSize.Width += offset.Width;
				imgSize.Height += offset.Height;
			}

			// Border widths are taken for the Normal state only, so the measured size does not
			// vary with the button state.
			UIElementBorderWidths borderWidths = DrawUtility.CalculateButtonBorderWidths( buttonStyle, 
				UIElementButtonState.Normal, borderSides, null, true );

			TextPlacement textPlacement;

			switch ( imageAlignment )
			{
				case ContentAlignment.TopLeft:
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.BottomLeft: textPlacement = TextPlacement.RightOfImage; break;
				case ContentAlignment.TopRight:
				case ContentAlignment.MiddleRight:
				case ContentAlignment.BottomRight: textPlacement = TextPlacement.LeftOfImage; break;
				case ContentAlignment.BottomCenter: textPlacement = TextPlacement.AboveImage; break;
				case ContentAlignment.TopCenter: textPlacement = TextPlacement.BelowImage; break;
				default: textPlacement = TextPlacement.Default; break;
			}

			return ImageAndTextUIElement.InternalCalculateImageAndTextSize( imgSize, textSize,
				imagePadding, textPadding, padding, textPlacement, vertical,
				borderWidths, TextPlacement.Default == textPlacement );
		}

		/// <summary>
		/// Static function that calculates the size of Image and Text area.
		/// </summary>
		/// <param name="imgSize"></param>
		/// <param name="textSize"></param>
		/// <param name="imagePadding"></param>
		/// <param name="textPadding"></param>
		/// <param name="padding"></param>
		/// <param name="vertical">Determines whether the path is text or left right.</param>
		/// <param name="buttonStyle">Button Style.</param>
		/// <param name="buttonType">Button Type.</param>
		/// <param name="borderSides">Border sides that need to have specified border style.</param>
		/// <param name="textPlacement">Alignment of the text inside of the control.</param>
		/// <returns></returns>
		public static Size CalculateButtonImageAndTextSize( 
			Size imgSize, 
			Size textSize,
			Size imagePadding,
			Size textPadding,
			Size padding,
			bool  vertical,
			UIElementButtonStyle buttonStyle, UIElementButtonType buttonType, Border3DSide borderSides,
			TextPlacement textPlacement )
		{
			Size offset;
			
			if ( textSize.Width > 0 && textSize.Height > 0 )
			{
				offset = DrawCache.GetButtonTextOffset(	UIElementButtonState.Normal, buttonStyle, buttonType, true );
				textSize.Width += offset.Width;
				textSize.Height += offset.Height;
			}

			if ( imgSize.Width > 0 && imgSize.Height > 0 )
			{
				offset = DrawCache.GetButtonImageOffset( UIElementButtonState.Normal, buttonStyle, buttonType, true );
				imgSize.Width += offset.Width;
				imgSize.Height += offset.Height;
			}

			UIElementBorderWidths borderWidths = DrawUtility.CalculateButtonBorderWidths( buttonStyle, 
				UIElementButtonState.Normal, borderSides, null, true );

			return ImageAndTextUIElement.InternalCalculateImageAndTextSize( imgSize, textSize,
				imagePadding, textPadding, padding, textPlacement, vertical,
				borderWidths, false );
		}

		#endregion // CalculateImageAndTextSize

		#region Private methods

		/// <summary>
		/// InternalCalculateImageAndTextSize
		/// </summary>
		private static Size InternalCalculateImageAndTextSize( 
			Size imgSize, 
			Size textSize,
			Size imagePadding,
			Size textPadding,
			Size padding,
			TextPlacement textPlacement,
			bool vertical,
			UIElementBorderWidths borderWidths, bool alignmentBasedSize )
		{
			// Example: a 16x16 image with padding 1 gives 18x18, and 50x13 text with padding 2
			// gives 54x17. RightOfImage gives 72x18, a 1-pixel border gives 74x20, and padding 2,1
			// gives 78x22.
			Size sz = Size.Empty;

			//Vertical translate text placement to account for labels being rotated & text being translated 90 degrees.
			if ( vertical ) 
				DrawUtility.VerticalTranslateTextPlacement( ref textPlacement, false );					

			// Adds the image padding to the image size object.
			if ( imgSize.Width > 0 && imgSize.Height > 0 )
			{
				imgSize.Width += imagePadding.Width * 2;
				imgSize.Height += imagePadding.Height * 2;
			}
				
			// Adds the text padding to the image size object.
			if ( textSize.Width > 0 && textSize.Height > 0 )
			{
				textSize.Width += textPadding.Width * 2;
				textSize.Height += textPadding.Height * 2;
			}             

			// Calcualte Total size needed by image and text to be displayed correctly.                
			if ( alignmentBasedSize )
			{
				// With alignment-based sizing the parts overlap, so each dimension is the larger
				// of the two.
				sz.Width = Math.Max( textSize.Width, imgSize.Width );
				sz.Height = Math.Max( imgSize.Height, textSize.Height );
			}
			else
			{
				// Placements not listed leave the content size at zero, and only borders and
				// padding are counted.
				switch ( textPlacement )
				{
					case TextPlacement.AboveImage :
					case TextPlacement.BelowImage :
						sz.Width += Math.Max( textSize.Width, imgSize.Width );
						sz.Height += textSize.Height + imgSize.Height;
						break;
                
					case TextPlacement.Default :
						sz.Height += Math.Max( textSize.Height, imgSize.Height );
						sz.Width += textSize.Width + imgSize.Width;
						break;

					case TextPlacement.LeftOfImage :
					case TextPlacement.RightOfImage :
						sz.Height += Math.Max( textSize.Height, imgSize.Height );
						sz.Width += textSize.Width + imgSize.Width;
						break;
				}
			}
            
			// Adds the border offsets to the size object.
			sz.Width += borderWidths.Left + borderWidths.Right;
			sz.Height += borderWidths.Top + borderWidths.Bottom;     

			// Outer padding is counted on both sides, as in the layout's Inflate.
			sz.Width += padding.Width * 2;
			sz.Height += padding.Height * 2;

			return sz;
		}

		#endregion // Private methods


		#region ImageAndTextDependentImageUIElement nested class

		/// <summary>
		/// Specialization of ImageUIElementBase foe the ImageAndTextUIElement
		/// </summary>
		public class ImageAndTextDependentImageUIElement : ImageUIElementBase
		{
			private ImageAndTextUIElement parent = null;

			/// <summary>
			/// The typed parent is kept so provider queries can pass the owning element, not this
			/// child.
			/// </summary>
			public ImageAndTextDependentImageUIElement( ImageAndTextUIElement parent )
				: base( parent )
			{
				this.parent = parent;
			}

			/// <summary>
			/// Overrridden. Returns provider image if parent element is of type ImageAndTextUIElement.
			/// </summary>
			public override System.Drawing.Image Image
			{
				get
				{ 
					// Obtain the parent element's provider.
					//
					IUIElementImageAndTextProvider provider = this.parent.Provider;

					if ( null != provider ) 				
						return provider.GetImage( this.parent ); 

					return null;
				}
				set
				{ 
					// The image always comes from the provider, so assigning one is rejected.
					throw new NotSupportedException( Shared.SR.GetString("LE_NotSupportedException_41") );					
				}
			}

			/// <summary>
			/// Adjusts the image rect( does adjusting for transformation if provider is vertical)
			/// </summary>
			/// <param name="displayRect"></param>
			protected override void AdjustImageDisplayRect( ref Rectangle displayRect ) 
			{
				// Obtain the parent element's provider.
				//
				IUIElementImageAndTextProvider provider = this.parent.Provider;

				if ( provider != null )
					provider.AdjustImageDisplayRect( this.parent, ref displayRect );
			}

			/// <summary>
			/// Return the Image attributes from base class and adjusts them if they need adjustment.
			/// </summary>
			/// <param name="drawParams"></param>
			/// <returns></returns>
			protected internal override System.Drawing.Imaging.ImageAttributes GetImageAttributes( 
				ref UIElementDrawParams drawParams )
			{
				// first call base.
				//
				ImageAttributes attributes = base.GetImageAttributes( ref drawParams );

				// now see if the element needs to adjust the Image attributes.
				//
				if ( this.parent != null ) 				
					this.parent.AdjustImageAttributes( ref drawParams, attributes );				

				return attributes;
			}

			/// <summary>
			/// Overrridden. Initializes the appearance. Gets called by the base which in turn calls its parent
			/// element's InitAppearance. However, we don't need that here. That's why we are using the base's
			/// InitAppearance instead of the parent's.
			/// </summary>
			/// <param name="appearance"></param>
			/// <param name="requestedProps"></param>
			protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
			{                        
				// Obtain the parent element's provider.
				//
				IUIElementImageAndTextProvider provider = this.parent.Provider;

				if ( null != provider ) 
				{
					// Set up Shadowing
					//
					// Pass in whether we should reserve shadow space via the ReserveShadowSpace property.
					//
					this.ReserveShadowSpace = provider.ReserveShadowSpace( this.parent );
					this.Shadowed = provider.ShadowImage( this.parent );
				}

				base.InitAppearance( ref appearance, ref requestedProps );
			}

			/// <summary>
			/// Overrridden. IntersectInvalidRect.
			/// </summary>
			protected override System.Drawing.Rectangle IntersectInvalidRect( System.Drawing.Rectangle invalidRect )
			{
				// Use the parent's IntersectChildElementInvalidRect. This gives parent the chance of
				// adjusting the child element's rect to an expanded rect.
				//
				if ( null != this.parent )
					return this.parent.IntersectChildElementInvalidRect( this, invalidRect );

				return base.IntersectInvalidRect( invalidRect );
			}


			// Invoke the parent's BeforeDrawChild and AfterDrawChild notification methods
			// around drawing the image.
			//
			/// <summary>
			/// Overridden. Draws the image.
			/// </summary>
			/// <param name="drawParams">Draw parameters.</param>
			protected override void DrawImage( ref UIElementDrawParams drawParams )
			{
				ImageAndTextUIElement parentInst = this.parent;
				// Notifications are raised only when the parent asks for them. Before and after
				// always come as a pair around the draw.
				bool notify = null != parentInst && parentInst.WantsDrawNotifications;

				if ( notify )
					parentInst.BeforeDrawChild( ref drawParams, DrawPhase.BeforeDrawImage );
				
				base.DrawImage( ref drawParams );

				if ( notify )
					parentInst.AfterDrawChild( ref drawParams, DrawPhase.AfterDrawImage );
			}


			// Since we need to handle BeforeDrawImage and AfterDrawImage which become invalid
			// if the image is clipped, we have to overide ClipSelf and return false for it
			// when we want notifications on the parent.
			// 
			/// <summary>
			/// Used in DrawElement() to clip the body of the element to its rect while drawing if this property is true.
			/// </summary>
			protected override bool ClipSelf 
			{
				get
				{
					// If we want parent's notifications on BeforeDrawChild and AfterDrawChild, then we can't
					// have ourselves clip our body.
					//
					if ( null != this.parent )
						return ! this.parent.WantsDrawNotifications;

					return base.ClipSelf;
				}
			}
		}
		#endregion 
		#region ImageAndTextDependentTextUIElement nested class

		/// <summary>
		/// Specialization of TextlAndTextDependentTextUIElement for Image and Text Element.
		/// </summary>
		public class ImageAndTextDependentTextUIElement : TextUIElementBase
		{
			private ImageAndTextUIElement parent = null;

			public ImageAndTextDependentTextUIElement( ImageAndTextUIElement parent )
			    : base( parent )
			{
				this.parent = parent;
			}

			/// <summary>
			/// Overrridden. Returns provider's Hotkey Prefix member if parent element is of type ImageAndTextUIElement.
			/// </summary>
			public override HotkeyPrefix HotkeyPrefix 
			{
				// Text settings come only from the provider, so each setter throws rather than
				// storing a value that would be ignored.
				set { throw new NotSupportedException( Shared.SR.GetString("LE_NotSupportedException_42") ); }
				get
				{
					IUIElementImageAndTextProvider provider = this.parent.Provider;
					
					if ( provider != null )
						return provider.HotkeyPrefix( this.parent );

					return HotkeyPrefix.None;
				}
			}
            
			/// <summary>
			/// Overrridden. Returns provider's IsMultiLine member if parent element is of type ImageAndTextUIElement.
			/// </summary>
			public override bool MultiLine 
			{
				set { throw new NotSupportedException( Shared.SR.GetString("LE_NotSupportedException_43") ); }
				get
				{
					IUIElementImageAndTextProvider provider = this.parent.Provider;
					
					// Without a provider, the flag properties report false, the text is empty and
					// the padding is zero.
					return provider != null && provider.IsMultiLine( parent );
				}
			}

			/// <summary>
			/// Overrridden. Returns provider's GetTextPadding member if parent element is of type ImageAndTextUIElement.
			/// </summary>
			public override Size Padding 
			{
				set { throw new NotSupportedException( Shared.SR.GetString("LE_NotSupportedException_44") ); }
				get
				{
					IUIElementImageAndTextProvider provider = this.parent.Provider;

					if ( provider != null )
						return provider.GetTextPadding( this.parent );

					return Size.Empty;
				}
			}

			/// <summary>
			/// Overrridden. Returns provider's Text member if parent element is of type ImageAndTextUIElement.
			/// </summary>
			public override string Text 
			{
				set { throw new NotSupportedException( Shared.SR.GetString("LE_NotSupportedException_45") ); }
				get
				{
					IUIElementImageAndTextProvider provider = this.parent.Provider;
					
					if ( provider != null )
						return provider.GetText( this.parent );

					return string.Empty;
				}
			}

			/// <summary>
			/// Overrridden. Returns provider's IsVertical member if parent element is of type ImageAndTextUIElement.
			/// </summary>
			public override bool Vertical 
			{
				set { throw new NotSupportedException( Shared.SR.GetString("LE_NotSupportedException_142") ); }
				get
				{
					IUIElementImageAndTextProvider provider = this.parent.Provider;
					
					// Vertical follows the provider, the same source PositionChildElements uses.
					return provider != null && provider.IsVertical( parent );
				}
			}

			/// <summary>
			/// Overrridden. Returns provider's WrapText member if parent element is of type ImageAndTextUIElement.
			/// </summary>
			public override bool WrapText 
			{
				set { throw new NotSupportedException( Shared.SR.GetString("LE_NotSupportedException_46") ); }
				get
				{
					IUIElementImageAndTextProvider provider = this.parent.Provider;
					

					return provider != null && provider.WrapText( this.parent );
				}
			}

			/// <summary>
			/// Adjust Text Rect by delegating to element's provider.
			/// </summary>
			/// <param name="displayRect"></param>
			protected override void AdjustTextDisplayRect( ref Rectangle displayRect ) 
			{
				// Obtain the parent element's provider.
				//
				IUIElementImageAndTextProvider provider = this.parent.Provider;

				if ( provider != null )
					provider.AdjustTextDisplayRect( this.parent, ref displayRect );
			}

			/// <summary>
			/// Overrridden. IntersectInvalidRect.
			/// </summary>
			protected override System.Drawing.Rectangle IntersectInvalidRect( System.Drawing.Rectangle invalidRect )
			{		
				// Use the parent's IntersectChildElementInvalidRect. This gives parent the chance of
				// adjusting the child element's rect to an expanded rect.
				//
				if ( null != this.parent )
					return this.parent.IntersectChildElementInvalidRect( this, invalidRect );
			
				return base.IntersectInvalidRect( invalidRect );
			}


			// Invoke the parent's BeforeDrawChild and AfterDrawChild notification methods
			// around drawing the text.
			//
			/// <summary>
			/// Overridden. Draws the text.
			/// </summary>
			/// <param name="drawParams">Draw parameters.</param>
			protected override void DrawForeground( ref UIElementDrawParams drawParams )
			{
				ImageAndTextUIElement parentInst = this.parent;
				// Same pairing as for the image: the before and after callbacks are raised around
				// the text only when the parent wants them.
				bool notify = null != parentInst && parentInst.WantsDrawNotifications;

				if ( notify )
					parentInst.BeforeDrawChild( ref drawParams, DrawPhase.BeforeDrawForeground );
				
				base.DrawForeground( ref drawParams );

				if ( notify )
					parentInst.AfterDrawChild( ref drawParams, DrawPhase.AfterDrawForeground );
			}
		}

		#endregion // ImageAndTextDependentTextUIElement nested class
	}
}
