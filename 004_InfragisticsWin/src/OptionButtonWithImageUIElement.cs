using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.ComponentModel.Design;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// OptionButtonWithImageUIElement
	/// </summary>
	public class OptionButtonWithImageUIElement: OptionButtonUIElement
	{
		private ImageUIElement imageUIElement = null;
		private ContentAlignment imageAlign = ContentAlignment.MiddleLeft;
		private bool positionImageInsideTextRect = false;

		#region Constructors

		/// <summary>
		/// OptionButtonWithImageUIElement
		/// </summary>
		public OptionButtonWithImageUIElement(UIElement parent) : base (parent) 
		{
		} // end constructor OptionButtonWithImageUIElement

		/// <summary>
		/// OptionButtonWithImageUIElement
		/// </summary>
		/// <param name="positionImageInsideTextRect"></param>
		/// <param name="parent"></param>
		public OptionButtonWithImageUIElement(UIElement parent,bool positionImageInsideTextRect ) : base( parent )
		{
			this.PositionImageInsideTextRect = positionImageInsideTextRect;
		} // end constructor OptionButtonWithImageUIElement

		#endregion Constructors

		#region OnDispose

		/// <summary>
		/// Same as dispose except this method is called after the element has been removed from the control's element tree.
		/// </summary>
		protected override void OnDispose()
		{
			if ( null != this.imageUIElement )
			{
				this.imageUIElement.Dispose();
				this.imageUIElement = null;
			}

			base.OnDispose();
		} // end OnDispose

		#endregion OnDispose

		#region PositionChildElements
		
		/// <summary>
		/// Positions the child elements. Appropriate dividers will be inserted based upon the UIElement.BorderStyle of childElements. If a divider is not wanted between two adjacent child elements then set the UIElement.BorderStyle property of one of the two child elements to None. An incoming childElements value can be null at which point a new elements collection will be created.
		/// </summary>
		protected override void PositionChildElements()
		{
			// The children are cleared first so the image element from the last layout does not
			// remain next to the freshly added indicator and text.
			this.ChildElements.Clear();

			base.PositionChildElements();

			if ( true == this.HasImage )
			{
				Rectangle imageRect = this.GetImageRect();

				//If we are not positioning the image inside of the text rect,
				//decrement the TextRect to accomodate the image
				if ( ( false == this.PositionImageInsideTextRect ) && this.HasTextElement )
				{
					Rectangle textElementRect = this.textElement.Rect;
					if ( this.ImageAlign == ContentAlignment.BottomCenter || 
						this.ImageAlign == ContentAlignment.BottomLeft || 
						this.ImageAlign == ContentAlignment.BottomRight )
					{
						textElementRect.Height -= this.ImageElement.Rect.Height;
					}
					else if ( this.ImageAlign == ContentAlignment.TopCenter || 
						this.ImageAlign == ContentAlignment.TopLeft || 
						this.ImageAlign == ContentAlignment.TopRight )
					{
						textElementRect.Height -= this.ImageElement.Rect.Height;
						textElementRect.Y += this.ImageElement.Rect.Height;
					}
					else if ( this.ImageAlign == ContentAlignment.MiddleLeft || 
						this.ImageAlign == ContentAlignment.MiddleRight )
					{
						textElementRect.Width -= this.ImageElement.Rect.Width;
						textElementRect.X += this.ImageElement.Rect.Width;
					}

					// Normally the text element element is left adjusted. We want to adjust it 
					// based on the alignment.
					// 
					if ( this.ImageAlign == ContentAlignment.MiddleRight )
					{
						// For a right alignment the text, shifted right above, moves back left by
						// the image width.
						textElementRect.Offset( -this.ImageElement.Rect.Width, 0 );
					}
					
					this.textElement.Rect = textElementRect;
				}

				//alignment within parent element
				{

					// The image is clamped to the inside-border rect, so an image larger than the
					// element is cut on the right and bottom, never moved.
					if ( imageRect.X < this.RectInsideBorders.X )
						imageRect.X = this.RectInsideBorders.X;

					if ( imageRect.Y < this.RectInsideBorders.Y )
						imageRect.Y = this.RectInsideBorders.Y;

					if ( imageRect.Right > this.RectInsideBorders.Right )
						imageRect.Width -= imageRect.Right - this.RectInsideBorders.Right;
					
					if ( imageRect.Bottom > this.RectInsideBorders.Bottom )
						imageRect.Height -= imageRect.Bottom - this.RectInsideBorders.Bottom;
				}

				this.ImageElement.Rect = imageRect;			

				//Insert the image element at 0 position so it is allways drawn below 
				//the text.
				this.ChildElements.Insert( 0, this.ImageElement ); 
			}

		} // end PositionChildElements
		
		#endregion PositionChildElements	

		#region ImageElement

		/// <summary>
		/// Gets the instance of the image ui element
		/// </summary>
		public ImageUIElement ImageElement
		{
			get
			{
				// Created lazily, so HasImage and Image reads always return an element, even
				// before any image is set.
				if ( null == this.imageUIElement )
				{
					this.imageUIElement = new ImageUIElement( this, null );
				}

				return this.imageUIElement;
			}
		} // end ImageElement

		#endregion ImageElement

		#region HasImage

		/// <summary>
		/// Indicates whether an image has been set
		/// </summary>
		private bool HasImage
		{
			get
			{
				return ( null != this.ImageElement.Image );
			}
		} // end HasImage
		
		#endregion HasImage

		#region HasTextElement

		private bool HasTextElement
		{
			get
			{
				return ( null != this.textElement );
			}
		} // end HasTextElement
		
		#endregion HasTextElement

		#region PositionImageInsideTextRect

		/// <summary>
		/// If true, the image will be positioned behind the text element and the text 
		/// element will be allowed to use the full rect area. If false, the image will 
		/// be positioned adjacent to the text element and the text element and image 
		/// will share the assigned space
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
		} // end PositionImageInsideTextRect
		
		#endregion PositionImageInsideTextRect
			
		#region Image

		/// <summary>
		/// Gets or sets the image to display on the element.
		/// </summary>
		/// <remarks>
		/// <p class="body">You can display an image on the button by setting the <b>Image</b> property. You can assign 
		/// both text and an image to a single button; to do so, set both the <b>Image</b> and <b>Text</b> properties. 
		/// You can position an image on a button by setting the alignment of the element by setting the <b>ImageAlign</b> 
		/// property. The image property accepts a System.Drawing.Image instance.</p>
		/// </remarks>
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
					this.ImageElement.Rect = new Rectangle( new Point(0, 0), this.ImageElement.Image.Size);
				else
					this.ImageElement.Rect = new Rectangle();

				// Force element rect reposition.
				// Calling this method in a very high frequency will degrade performance
				//
				this.DirtyChildElements();
			}
		} // end Image

		#endregion Image

		#region ImageAlign

		/// <summary>
		/// Gets or sets the alignment of the image that is displayed on the element.
		/// </summary>
		/// <remarks>
		/// <p class="body">You specify the alignment of an element by using the ImageAlign member. The ContentAlignment 
		/// enumeration defines the possible values for this property.</p>
		/// </remarks>
		public ContentAlignment ImageAlign
		{
			get
			{
				return this.imageAlign;
			}
			set
			{
				if ( value != this.imageAlign )
				{
					this.imageAlign = value;

					// Force element rect reposition.
					// Calling this method in a very high frequency will degrade performance
					//
					this.DirtyChildElements();
				}
			}
		} // end ImageAlign
		
		#endregion ImageAlign

		#region GetImageRect

		private Rectangle GetImageRect()
		{
			// Half sizes are used to center the image on the base rect; a 16 wide image on a
			// center of 50 starts at 42.
			int xImageOffset = ( this.ImageElement.Rect.Width ) / 2;
			int yImageOffset = ( this.ImageElement.Rect.Height ) / 2;

			Rectangle imageRect = this.ImageElement.Rect;

			Rectangle baseRect;
			// Without a text element the image is aligned in the whole inside-border rect.
			if ( this.HasTextElement )
				baseRect = this.textElement.Rect;
			else
				baseRect = this.RectInsideBorders;

			int xCenter = baseRect.Left + ( baseRect.Width / 2 );
			int yCenter = baseRect.Top + ( baseRect.Height / 2 );

			// position the image
			switch ( this.ImageAlign )
			{
				case ContentAlignment.BottomCenter:
					imageRect.X = xCenter - xImageOffset;
					imageRect.Y = baseRect.Bottom - this.ImageElement.Rect.Height;
					break;

				case ContentAlignment.BottomLeft:
					imageRect.X = baseRect.X;
					imageRect.Y = baseRect.Bottom - this.ImageElement.Rect.Height;
					break;

				case ContentAlignment.BottomRight:
					imageRect.X = baseRect.Right - this.ImageElement.Rect.Width;
					imageRect.Y = baseRect.Bottom - this.ImageElement.Rect.Height;
					break;

				case ContentAlignment.MiddleCenter:
					imageRect.X = xCenter - xImageOffset;
					imageRect.Y = yCenter - yImageOffset;
					break;

				case ContentAlignment.MiddleLeft:
					imageRect.X = baseRect.X;
					imageRect.Y = yCenter - yImageOffset;
					break;

				case ContentAlignment.MiddleRight:
					imageRect.X = baseRect.Right - this.ImageElement.Rect.Width;
					imageRect.Y = yCenter - yImageOffset;
					break;

				case ContentAlignment.TopLeft:
					imageRect.X = baseRect.X;
					imageRect.Y = baseRect.Top;
					break;

				case ContentAlignment.TopCenter:
					imageRect.X = xCenter - xImageOffset;
					imageRect.Y = baseRect.Top;
					break;

				case ContentAlignment.TopRight:
					imageRect.X = baseRect.Right - this.ImageElement.Rect.Width;
					imageRect.Y = baseRect.Top;
					break;
			}

			return imageRect;
		} // end GetImageRect
		
		#endregion GetImageRect

		#region GetPreferredSize

		/// <summary>
		/// Gets the preferred size
		/// </summary>		
		public Size GetPreferredSize(System.Drawing.Font sizeFont, Graphics g )
		{			
			return this.GetPreferredSize( sizeFont, false, g );
		} // end GetPreferredSize

		/// <summary>
		/// Gets the preferred size
		/// </summary>		
		public Size GetPreferredSize(System.Drawing.Font sizeFont,bool includeImageHeight, Graphics g )
		{			
			StringFormat stringFormat = null;
			Size textSize = Size.Empty;

			try
			{
				// Without a Graphics nothing can be measured, so an empty size is returned and the
				// image is ignored too.
				if ( null == g )
				{
					return Size.Empty;
				}

				stringFormat = new StringFormat( StringFormatFlags.NoWrap );				
				
				// Added Vertical check.
				// 
				// ----------------------------------------------------------------------
				if ( this.Vertical )
					stringFormat.FormatFlags |= StringFormatFlags.DirectionVertical;
				// ----------------------------------------------------------------------

				textSize = Size.Ceiling( g.MeasureString( this.Text , sizeFont, new PointF(0, 0), stringFormat ) );
			}
			finally
			{
				if ( null != stringFormat )
					stringFormat.Dispose();
			}


			Size preferredSize = new Size( 0 ,0 );

			if ( this.HasImage && includeImageHeight == true )
			{
				if ( this.Image.Size.Height > textSize.Height )
				{
					preferredSize.Height = Image.Size.Height;
				}
				else
				{
					preferredSize.Height = textSize.Height;
				}

				// The indicator height is only a floor when the image height is included;
				// otherwise the height is just the text height.
				if ( CheckSize.Height > preferredSize.Height )
					preferredSize.Height = CheckSize.Height ;

			}
			else
			{
				preferredSize.Height = textSize.Height;
			}

            // Width is indentation plus text plus indicator plus a 4 pixel gap; with indentation
            // 5, text 60, indicator 13 that is 82, plus the image width if there is one.
            preferredSize.Width = this.TextIndentation + (textSize.Width + (this.CheckSize.Width + 4));

			if ( this.HasImage )
			{
				preferredSize.Width += this.Image.Width;

				if ( true == includeImageHeight && this.Image.Height > preferredSize.Height )
				{
					preferredSize.Height = this.Image.Height;
				}
			}

			return preferredSize;
		} // end GetPreferredSize
		
		#endregion GetPreferredSize	
		
	}
}
