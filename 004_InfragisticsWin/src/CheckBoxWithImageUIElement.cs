using System.Drawing;

namespace Infragistics.Win
{
    /// <summary>
    /// UIElement class that can accomodate an image and text element, inherits from CheckBoxUIElement.
    /// </summary>
    public class CheckBoxWithImageUIElement : CheckBoxUIElement
    {
		#region Member Variables

		/// <summary>
		/// ImageUIElement instance variable.
		/// </summary>
		private ImageUIElement imageElement = null;

		/// <summary>
		/// Field specifies the alignment of the image within the UIElement.
		/// </summary>
		private System.Drawing.ContentAlignment imageAlign = System.Drawing.ContentAlignment.MiddleLeft;


		/// <summary>
		/// Variable specifies whether the image should be positioned inside the TextRect of the CheckBoxWithImageUIElement.
		/// </summary>
		private bool positionImageInsideTextRect = false;

		#endregion //Member Variables

		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="parent"></param>
        public CheckBoxWithImageUIElement( UIElement parent ) : base( parent )
		{
		}


		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="positionImageInsideTextRect">specifies whether to position the image inside the text rect.</param>
		public CheckBoxWithImageUIElement( UIElement parent, bool positionImageInsideTextRect ) : base( parent )
		{
			// Set through the property so the field is assigned in one place.
			this.PositionImageInsideTextRect = positionImageInsideTextRect;
		}

		/// <summary>
		/// Overridden. Disposes the ImageElement.
		/// </summary>
		protected override void OnDispose()
		{
			// The image element is disposed before base cleanup and the field is cleared, so the
			// ImageElement getter creates a fresh element if it is read again.
			if ( null != this.imageElement )
			{
				this.imageElement.Dispose( );
				this.imageElement = null;
			}

			base.OnDispose();
		}
            
		#region OnPosition
		/// <summary>
		/// Override for position the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();

			// The base places the indicator and text first. The image position below depends on
			// the text element's rect.
			base.PositionChildElements();

			// add the image element
			if ( this.HasImage )
			{
				// get the rect for the image
				Rectangle imageRect = this.GetImageRect();

				// When the image goes inside the text rect, the text keeps its full area and the
				// image overlaps it.
				if ( ! this.PositionImageInsideTextRect && this.HasTextElement )
				{
					// adjust the textelement rect so that it won't be overlapped by the image
					Rectangle textElementRect = this.textElement.Rect;
					
					
					// get the width and height first
					if ( this.imageAlign == ContentAlignment.BottomCenter || this.imageAlign == ContentAlignment.BottomRight || this.imageAlign == ContentAlignment.BottomLeft)
					{
						textElementRect.Height = textElementRect.Height - this.ImageElement.Rect.Height;
					}
					else if (this.imageAlign == ContentAlignment.TopCenter || this.imageAlign == ContentAlignment.TopRight || this.imageAlign == System.Drawing.ContentAlignment.TopLeft ) 
					{
						// Top alignments: the text loses the image height and moves down by it.
						textElementRect.Height = textElementRect.Height - this.ImageElement.Rect.Height;
						textElementRect.Y = textElementRect.Y + this.ImageElement.Rect.Height;
					}
					else if (this.imageAlign == System.Drawing.ContentAlignment.MiddleLeft || this.imageAlign == System.Drawing.ContentAlignment.MiddleRight)
					{
						// Middle alignments other than MiddleCenter shrink the width and shift the
						// text right by the image width.
						textElementRect.Width = textElementRect.Width - this.ImageElement.Rect.Width;
						textElementRect.X = textElementRect.X + this.ImageElement.Rect.Width;
					}

					// then reposition the text element correctly
					if ( this.imageAlign == System.Drawing.ContentAlignment.MiddleRight )
					{
						textElementRect.Offset( -this.ImageElement.Rect.Width, 0);
					}
		
					
					this.textElement.Rect = textElementRect;			
				}

				// make sure the imageRect stays inside the insideBorders
				if ( imageRect.X < this.RectInsideBorders.X )
					imageRect.X = this.RectInsideBorders.X;
				if ( imageRect.Y < this.RectInsideBorders.Y )
					imageRect.Y = this.RectInsideBorders.Y;
				if ( imageRect.Right > this.RectInsideBorders.Right )
					imageRect.Width -= imageRect.Right - this.RectInsideBorders.Right;
				if ( imageRect.Bottom > this.RectInsideBorders.Bottom )
					imageRect.Height = imageRect.Height- (imageRect.Bottom - this.RectInsideBorders.Bottom);

				this.ImageElement.Rect = imageRect;
				// Inserted at index 0 so the image comes before the indicator and text in the
				// child list.
				this.ChildElements.Insert(0, this.ImageElement );
			}
		}
		#endregion //OnPosition
        

		#region ImageElement

		/// <summary>
		/// Gets the ImageUIElement of the ImageCheckBoxElement.
		/// </summary>
		public ImageUIElement ImageElement
		{
			get
			{
				// Created on first use, so this getter never returns null. HasImage and Image also
				// create the element.
				if ( null == this.imageElement )
				{
					this.imageElement = new ImageUIElement( this, null );
				}
				return this.imageElement;
				
			}
		}
		

		/// <summary>
		/// Determines if the ImageUIElement has an image.
		/// </summary>
		private bool HasImage
		{
			get
			{
				return null != this.ImageElement.Image;
			}
		}
		
		/// <summary>
		/// Determines if the ImageUIELement has a TextElement.
		/// </summary>
		private bool HasTextElement
		{
			get
			{
				return null != this.textElement;
			}
		}

		/// <summary>
		/// Property. Get/Sets whether to position the image inside the text element or to 
		/// adjust the text element so its doesn't overlap the image.
		/// </summary>
		public bool PositionImageInsideTextRect
		{
			get
			{
				return this.positionImageInsideTextRect;
			}
			set
			{
				this.positionImageInsideTextRect = value;
			}
		}
        

		/// <summary>
		/// Gets/sets the image of the CheckBoxWithImageUIelement.
		/// </summary>
		public System.Drawing.Image Image
		{
			get
			{
				return this.ImageElement.Image;
			}
			set
			{
				this.ImageElement.Image = value;
				if ( this.HasImage )
				{
					// Only the size matters here. PositionChildElements later sets the location,
					// and GetImageRect relies on this size.
					this.ImageElement.Rect = new Rectangle( new Point(0,0), this.ImageElement.Image.Size );
				}
				else
				{
					// An empty rect when there is no image, so any size left by an earlier image
					// is cleared.
					this.ImageElement.Rect = new Rectangle( );
				}

				// Invalidation is requested only when not in the middle of drawing.
				this.DirtyChildElements(!this.IsDrawing);
			}
		}

		/// <summary>
		/// Gets/sets the alignment of the ImageUIElementWithText
		/// </summary>
		public System.Drawing.ContentAlignment ImageAlign
		{
			get
			{
				return this.imageAlign;
			}
			set
			{
				// Unchanged values skip re-layout. Unlike CheckAlign, undefined values are not
				// rejected here.
				if ( value != this.imageAlign )
				{
					this.imageAlign = value;
					this.DirtyChildElements();
				}
			}
        }

		#endregion //ImageElement
			

		#region Member Functions

		/// <summary>
		/// Gets the Rectangle boundaries for the image element.
		/// </summary>
		/// <returns>Rectangle - the rectangle boudaries.</returns>
		private Rectangle GetImageRect()
		{
			// Integer halves: a 15-pixel image gives 7.
			int imageElementRectWidthBy2 = this.ImageElement.Rect.Width / 2;
			int imageElementRectHeightBy2 = this.ImageElement.Rect.Height / 2;
			Rectangle rect = this.ImageElement.Rect;
			Rectangle textRect;

			// Without a text element the image is aligned within the area inside the borders.
			if(this.HasTextElement )
			{
				textRect = this.textElement.Rect;
			}
			else
			{
				textRect = this.RectInsideBorders;
			}

			// For example, left 17 and width 83 give centre x 58, so a 16-wide centred image
			// starts at x 50.
			int centerRectX = textRect.Left + (textRect.Width / 2);
			int centerRectY = textRect.Top + (textRect.Height / 2);


			// A value outside these cases keeps the element's current location.
			switch (this.ImageAlign)
			{
				case System.Drawing.ContentAlignment.BottomCenter:         
					rect.X = centerRectX - imageElementRectWidthBy2;
					rect.Y = textRect.Bottom - this.ImageElement.Rect.Height;
					break;
				case System.Drawing.ContentAlignment.BottomLeft:
					rect.X = textRect.X;          
					rect.Y = textRect.Bottom - this.ImageElement.Rect.Height;
					break;
				case System.Drawing.ContentAlignment.BottomRight:     
					rect.X = textRect.Right - this.ImageElement.Rect.Width;
					rect.Y = textRect.Bottom - this.ImageElement.Rect.Height;
					break;
				case System.Drawing.ContentAlignment.MiddleCenter:
					rect.X = centerRectX - imageElementRectWidthBy2;
					rect.Y = centerRectY - imageElementRectHeightBy2;
					break;
				case System.Drawing.ContentAlignment.MiddleLeft:
					rect.X = textRect.X;
					rect.Y =  centerRectY - imageElementRectHeightBy2;
					
					break;
				case System.Drawing.ContentAlignment.MiddleRight:
					rect.X = textRect.Right - this.ImageElement.Rect.Width;
					rect.Y =  centerRectY - imageElementRectHeightBy2;
					break;
				case System.Drawing.ContentAlignment.TopLeft:
					rect.X = textRect.X;
					rect.Y = textRect.Top;
					break;
				case System.Drawing.ContentAlignment.TopCenter:
					rect.X = centerRectX - imageElementRectWidthBy2;          
					rect.Y = textRect.Top;
					
					break;
				case System.Drawing.ContentAlignment.TopRight:
					rect.X = textRect.Right - this.ImageElement.Rect.Width;
					rect.Y = textRect.Top;
					break;
			}
         
			return rect;
		}
        
		/// <summary>
		/// Retrieves the a size of the CheckBoxWithImage given a specified font.
		/// </summary>
		/// <param name="sizeFont"></param>
		/// <returns></returns>
		public System.Drawing.Size GetPrefferedSize( System.Drawing.Font sizeFont )
		{
			// By default the image height is left out of the preferred height.
			return this.GetPrefferedSize( sizeFont, false );
		}

		/// <summary>
		/// Retrieves the a size of the CheckBoxWithImage given a specified font.
		/// </summary>
		/// <param name="sizeFont"></param>
		/// <param name="includeImageHeight"></param>
		/// <returns></returns>
		public System.Drawing.Size GetPrefferedSize(System.Drawing.Font sizeFont, bool includeImageHeight )
		{
			System.Drawing.Graphics graph = null;
			System.Drawing.StringFormat strF = null;
			System.Drawing.SizeF textSize = System.Drawing.Size.Empty;
			try
			{
				// If no reference graphics can be created, the result is Size.Empty.
				graph = Infragistics.Win.DrawUtility.CreateReferenceGraphics( this.Control );
				if (null == graph)
					return Size.Empty;
				// NoWrap measures the text as one line. The vertical flag makes the measurement
				// follow vertical text.
				strF = new StringFormat( StringFormatFlags.NoWrap );
				if ( this.Vertical )
					strF.FormatFlags |= System.Drawing.StringFormatFlags.DirectionVertical;
				textSize = graph.MeasureString( this.Text, sizeFont, new PointF(0,0), strF );
			}
			finally
			{
				// Both objects are disposed even if measuring throws.
				if ( null != graph )
					graph.Dispose();
				if ( null != strF )
					strF.Dispose();
			}

			System.Drawing.Size preferredSize = new Size(0, 0);
            
			// With includeImageHeight, the height is the largest of the image height, the text
			// height and CheckSize.Height. Otherwise it is the text height alone, with no
			// check-size minimum.
			if (HasImage && includeImageHeight != false )
			{
				if (this.Image.Size.Height > textSize.Height)
					preferredSize.Height = this.Image.Size.Height;
				else
					preferredSize.Height = (int) textSize.Height;

				if ( preferredSize.Height < this.CheckSize.Height ) 
					preferredSize.Height = this.CheckSize.Height;
			}
			else
			{
				preferredSize.Height = (int) textSize.Height;
			}
            
            
			// The extra 4 matches the 2-pixel inflation on each side in TextRect. Text 60.6 wide
			// with a 13-wide check gives (int)77.6 = 77.
			preferredSize.Width = (int) (textSize.Width + ( this.CheckSize.Width + 4 ));
			if (this.HasImage)
			{
				// The image width is added whether or not includeImageHeight is set.
				preferredSize.Width = preferredSize.Width + this.Image.Width;
				if (includeImageHeight == true && this.Image.Height > preferredSize.Height)
					preferredSize.Height = this.Image.Height;
			}
			return preferredSize;
		}
		#endregion //Member Functions
    }
}
