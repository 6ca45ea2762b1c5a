/*
 * Provides base UI elements that paint an image or a line of text inside a parent element, a
 * button that feeds its own image and text settings to a child image-and-text element, a color
 * swatch, an owner-drawn list of named colors, and a dropdown arrow button. The image and text
 * bases reject a null parent and paint within the rectangle inside their borders. Each offers a
 * virtual hook that lets a subclass shift the display rectangle before drawing. Many setters
 * compare against the stored value and then invalidate or dirty child elements, skipping that
 * while a paint is under way. The text base and the dropdown button move focus to the owning
 * control on mouse down before handing the event to the base element.
 */
namespace Infragistics.Win {
	using System;
    using Infragistics.Win;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using System.Drawing.Imaging;
	using System.Drawing.Design;
	using System.Drawing.Drawing2D;
	using System.ComponentModel;
    using System.Windows.Forms;
    using System.Security.Permissions;
    using System.Security.Principal;
    using Infragistics.Shared;


	/// <summary>
	/// Abstract element that paints the image returned by the abstract Image property, either
	/// unscaled at its natural pixel size or stretched into the area inside the borders. It can
	/// center the image, draw a one-pixel offset shadow beneath it, and render a greyed version
	/// when the element is disabled. The back color and image background are suppressed so the
	/// parent's surface shows through.
	/// </summary>
	public abstract class ImageUIElementBase : UIElement
	{
		/// <summary>
		/// A null parent throws ArgumentNullException, so every image element is attached to an
		/// existing element.
		/// </summary>
		public ImageUIElementBase(UIElement parent) : base(parent)
		{
            if ( null == parent )
                throw new ArgumentNullException();
		}

		/// <summary>
		/// Hook called from DrawImage only when ReserveShadowSpace is false; a subclass may move or
		/// resize the rectangle the image is drawn into.
		/// </summary>
		protected virtual void AdjustImageDisplayRect(ref Rectangle displayRect)
		{
        }

        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // do nothing. an image should not draw a backcolor, because it
            // is transparent, not opaque
        }

        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
            // do nothing. an image should not draw a background, because it
            // is transparent, not opaque
        }

        /// <summary>
        /// Returning true makes the element clip its drawing to its own bounds, so a centered or
        /// shadowed image cannot paint over neighbouring elements.
        /// </summary>
        protected override bool ClipSelf
        {
            get
            {
                return true;
            }
        }

		/// <summary>
		/// When true, the whole image is stretched into the display rectangle; when false, pixels
		/// are copied one to one and the image is cropped to the rectangle.
		/// </summary>
		private bool scaled = false;
		private bool centerImage = false;
		/// <summary>
		/// Optional color remap table that GetImageAttributes applies to every draw; null means
		/// colors are drawn unchanged.
		/// </summary>
		private ColorMap[] colorMaps = null;
		public abstract Image Image 
		{
			get; 
			set;
		}

		public virtual bool CenterImage 
		{
			get 
			{
				return this.centerImage;
			}
			set 
			{
				this.centerImage = value;
			}
		}

		public bool Scaled 
		{
			get
			{
				return this.scaled;
			}
			set
			{
				this.scaled = value;
			}
		}

		/// <summary>
		/// When true, DrawImage paints a greyed copy one pixel down and right and the real image
		/// one pixel up and left.
		/// </summary>
		private bool shadowed = false;
		/// <summary>
		/// When true, DrawImage insets the display rectangle by one pixel on each side instead of
		/// calling AdjustImageDisplayRect, leaving room for the shadow offsets.
		/// </summary>
		private bool reserveShadowSpace = false;

		/// <summary>
		/// Paints the image in three stages: it works out the display rectangle (centering, then
		/// either the subclass hook or the shadow inset), builds the image attributes, then draws
		/// normally, with a shadow, or greyed for the disabled state. A null image or an empty
		/// image size draws nothing.
		/// </summary>
		protected override void DrawImage(ref UIElementDrawParams drawParams)
		{
			Image image = this.Image;

			if ( null == image )
				return;

			// Start from the area inside the borders; the later steps only move or shrink this
			// rectangle.
			Rectangle displayRect = this.RectInsideBorders;
			// ImageRect is the full image at the origin, so its Left and Top are the source
			// offsets used by every DrawImage call below.
			Rectangle imageRect = this.ImageRect;

			if ( imageRect.IsEmpty )
				return;

			// Centering applies only to unscaled images, because a scaled image already fills the
			// whole display rectangle.
			if (this.CenterImage && this.Scaled == false )
			{
				// image is smaller than rect, move to center
				if (imageRect.Width < displayRect.Width)
					displayRect.X += (displayRect.Width - imageRect.Width) / 2;

				// Worked example: a 100 by 40 area with a 40 by 40 image moves X right by (100 -
				// 40) / 2 = 30; Y is left alone because the heights are equal.
				if (imageRect.Height < displayRect.Height)
					displayRect.Y += (displayRect.Height - imageRect.Height) / 2;

				// If the image is larger than the display rect, then Intersect.
				displayRect.Intersect(this.RectInsideBorders); 
			}

			// The subclass hook and the shadow inset are exclusive: with shadow space reserved,
			// the hook is never consulted.
			if ( ! this.ReserveShadowSpace )
				this.AdjustImageDisplayRect(ref displayRect);

			else
				displayRect.Inflate(-1, -1);

			// A new ImageAttributes is built for each paint, so a change to ColorMaps takes effect
			// on the next draw.
			ImageAttributes attribs = this.GetImageAttributes(ref drawParams);
			// A disabled element takes the normal path when the subclass reports it cannot render
			// disabled, so such subclasses always show the plain image.
			if ( this.Enabled || ! this.CanRenderDisabled )
			{
				// shadow our image
				if (this.Shadowed)
				{
					// The real image goes one pixel up and left of the display rectangle.
					Rectangle topLabelRect = displayRect;
					topLabelRect.Offset(-1, -1);
					// The shadow goes one pixel down and right, so the two images overlap with a
					// two-pixel diagonal separation.
					Rectangle bottomLabelRect = displayRect;
					bottomLabelRect.Offset(1, 1);

					// When scaled, a resized copy is made at the shadow rectangle's size so the
					// shadow matches the stretched image; it is disposed once the shadow has been
					// drawn.
					Image bottomImage;

					if ( this.Scaled )
						bottomImage = new Bitmap(image, bottomLabelRect.Width, bottomLabelRect.Height);
					else
						bottomImage = image;

					bool scaledImageDisposeRequired = false;

					// Copy the shadow source into a new bitmap through the attributes so any color
					// remapping also applies to the shadow before it is greyed.
					Image scaledImageMadeBlack = new System.Drawing.Bitmap(bottomImage.Width, bottomImage.Height);
					using (Graphics imageGraphics = System.Drawing.Graphics.FromImage(scaledImageMadeBlack))
						imageGraphics.DrawImage(	bottomImage, 
													new Rectangle(0, 0, bottomLabelRect.Width, bottomLabelRect.Height),
													0, 0, bottomLabelRect.Width, bottomLabelRect.Height, GraphicsUnit.Pixel,
													attribs);

					scaledImageDisposeRequired = true;
					// DrawImageDisabled paints the copy in a greyed style based on the resolved
					// back color, which is what makes it read as a shadow.
					ControlPaint.DrawImageDisabled(drawParams.Graphics, scaledImageMadeBlack, bottomLabelRect.Left, bottomLabelRect.Top,
													drawParams.AppearanceData.GetBackColor(false) );

					if ( scaledImageDisposeRequired )
						scaledImageMadeBlack.Dispose();

					// The resized copy exists only in the scaled case; the original image is owned
					// elsewhere and is left alone.
					if ( this.Scaled )
						bottomImage.Dispose();

					// now draw our real image
					if ( this.Scaled )
						drawParams.Graphics.DrawImage(image, topLabelRect, 
							imageRect.Left, imageRect.Top,
							imageRect.Width, imageRect.Height, GraphicsUnit.Pixel, attribs);
					else
						drawParams.Graphics.DrawImage(image, topLabelRect, 
							imageRect.Left, imageRect.Top,
							topLabelRect.Width, topLabelRect.Height, GraphicsUnit.Pixel, attribs);
				}
					// no shadowing
				else
				{
					// In the scaled branch the whole image is the source and is stretched to the
					// destination; in the unscaled branch the source size equals the destination
					// size, so no stretching occurs and the image is cropped.
					if ( this.Scaled )
						drawParams.Graphics.DrawImage(image, displayRect, 
							imageRect.Left, imageRect.Top,
							imageRect.Width, imageRect.Height, GraphicsUnit.Pixel, attribs);
					else
						drawParams.Graphics.DrawImage(image, displayRect, 
							imageRect.Left, imageRect.Top,
							displayRect.Width, displayRect.Height, GraphicsUnit.Pixel, attribs);
				}
			}
			else
			{
				// Disabled path: the image is greyed via ControlPaint.DrawImageDisabled, after
				// copying it (scaled first when requested) through the image attributes.
				Image scaledImage;

				if ( this.Scaled )
					scaledImage = new Bitmap(image, displayRect.Width, displayRect.Height);
				else
					scaledImage = image;

				Image scaledImageMadeBlack;

				bool scaledImageDisposeRequired = false;

				// The intermediate bitmap takes the size of the (possibly scaled) source, while
				// the copy below uses the display rectangle's size as both destination and source
				// extent.
				scaledImageMadeBlack = new System.Drawing.Bitmap(scaledImage.Width, scaledImage.Height);
				using (Graphics imageGraphics = System.Drawing.Graphics.FromImage(scaledImageMadeBlack))
					imageGraphics.DrawImage(scaledImage, new Rectangle(0, 0, displayRect.Width, displayRect.Height), 0, 0, displayRect.Width, displayRect.Height, GraphicsUnit.Pixel, attribs);

				scaledImageDisposeRequired = true;

				ControlPaint.DrawImageDisabled(drawParams.Graphics, scaledImageMadeBlack, displayRect.Left, displayRect.Top,
					drawParams.AppearanceData.GetBackColor(false) );

				// Only the resized copy is disposed; when unscaled, scaledImage is the element's
				// own image and must stay alive.
				if ( this.Scaled )
					scaledImage.Dispose();

				if ( scaledImageDisposeRequired )
					scaledImageMadeBlack.Dispose();
			}
		}

		/// <summary>
		/// Source rectangle of the whole image at the origin, or Rectangle.Empty when there is no
		/// image or reading its size throws; DrawImage treats an empty result as nothing to draw.
		/// </summary>
		public Rectangle ImageRect
		{
			get
			{
				Image currentImage = this.Image;

				if ( null == currentImage )
					return Rectangle.Empty;

				// Any exception while reading Width or Height is swallowed and reported as an
				// empty rectangle, so painting simply skips the image.
				try
				{
					return new Rectangle(0, 0, currentImage.Width, currentImage.Height);
				}
				catch (Exception)
				{
				}

				return Rectangle.Empty;
			}
		}

		/// <summary>
		/// Builds fresh attributes for one draw; subclasses may override to add effects, and
		/// DrawImage passes the result to every DrawImage and copy step.
		/// </summary>
		protected internal virtual ImageAttributes GetImageAttributes(ref UIElementDrawParams drawParams)
		{
			ImageAttributes attribs = new ImageAttributes();
			// Clears any color key so no color is made transparent by keying; transparency then
			// comes only from the image itself.
			attribs.ClearColorKey();

			if ( null != this.colorMaps )
				attribs.SetRemapTable( this.colorMaps );

			return attribs;
		}

		/// <summary>
		/// Setting the remap table invalidates the element unless it is drawing, so the new colors
		/// appear on the next paint; the getter hands back the same array that was set.
		/// </summary>
		public ColorMap[] ColorMaps
		{
			get
			{
				return this.colorMaps;
			}
			set
			{
				this.colorMaps = value;

                if ( ! this.IsDrawing )
                    this.Invalidate();
			}
		}

		public bool Shadowed 
		{
			get 
			{
				return this.shadowed;
			}

			set 
			{
				// Assigning the current value does nothing, which avoids needless repaints.
				if ( this.shadowed == value )
					return;

				this.shadowed = value;

                // This setter checks whether the parent, not this element, is drawing before
                // invalidating.
                if ( !this.Parent.IsDrawing)
                    this.Invalidate();
			}
		}

		public bool ReserveShadowSpace 
		{
			get 
			{
				return this.reserveShadowSpace;
			}

			set 
			{
				// Same pattern as Shadowed: no change means no invalidate, and invalidation is
				// skipped while the parent is drawing.
				if (value == this.reserveShadowSpace)
					return;

				this.reserveShadowSpace = value;

                if ( !this.Parent.IsDrawing)
                    this.Invalidate();
			}
		}

		/// <summary>
		/// Subclasses return false to opt out of the greyed rendering; DrawImage then draws them
		/// normally even when disabled.
		/// </summary>
		protected virtual bool CanRenderDisabled
		{
			get
			{
				return true;
			}
		}
	}


	/// <summary>
	/// Abstract element that draws its Text with GDI+ inside the rectangle within its padding,
	/// honouring wrapping, hotkey prefix, trimming, alignment, tab stops and vertical or rotated
	/// orientation. It records the text area, measured text size and, on request, the count of
	/// characters that fitted. It also takes focus on mouse down and, when an ElementClick handler
	/// is attached, captures the mouse so the handler runs only when the press and release belong
	/// together.
	/// </summary>
	public abstract class TextUIElementBase : UIElement
	{
		/// <summary>
		/// By default any of the three standard buttons pressed over the text moves focus to the
		/// owning control.
		/// </summary>
		private System.Windows.Forms.MouseButtons	focusableMouseButtons	= MouseButtons.Left | MouseButtons.Right | MouseButtons.Middle;

		private bool	rotated					= false;
		private Size	textSize				= Size.Empty;
		private bool	trackCharactersRendered	= false;
		private int		charactersRendered		= 0;
		/// <summary>
		/// A negative value means unset; DrawForeground then uses 0 as the first tab offset.
		/// </summary>
		private float	firstTabOffset			= -1;
		/// <summary>
		/// Tab stops are applied only when this array is non-null; null leaves the default tab
		/// behaviour.
		/// </summary>
		private float[]	tabStops				= null;
		
		/// <summary>
		/// True between a mouse down that captured the mouse for a click handler and the matching
		/// mouse up or capture abort.
		/// </summary>
		private bool	mouseDownFlag;

		/// <summary>
		/// Tracks whether the pointer is inside textArea during a captured press; OnMouseUp reads
		/// it to decide what to return.
		/// </summary>
		private bool	withinBounds;

		/// <summary>
		/// Set by each DrawForeground call to the adjusted display rectangle, so hit tests use the
		/// area from the last paint.
		/// </summary>
		private Rectangle textArea;
		
		/// <summary>
		/// Backing delegate for ElementClick; its presence switches OnMouseDown into capture mode
		/// and makes OnClick raise the event instead of the base behaviour.
		/// </summary>
		private UIElementEventHandler elementClick = null;

		public abstract string Text 
		{
			get; 
			set;
		}

		public abstract bool MultiLine 
		{
			get;
			set;
		}

		public abstract bool WrapText
		{
			get;
			set;
		}

		public abstract Size Padding
		{
			get;
			set;
		}
		public abstract bool Vertical
		{
			get;
			set;
		}
		public abstract System.Drawing.Text.HotkeyPrefix HotkeyPrefix 
		{
			get;
			set;
		}

        /// <summary>
        /// Gets or sets the value of the left indentation of the first line of this element.
        /// </summary>
        public float FirstTabOffset
        {
            get
            {
                return this.firstTabOffset;
            }
            set
            {
                this.firstTabOffset = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the spacing between each tab.
        /// </summary>
        public float[] TabStops
        {
            get
            {
                return this.tabStops;
            }
            set
            {
                this.tabStops = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the number of characters that were rendered 
        /// is calculated during drawing.
        /// </summary>
        public bool TrackCharactersRendered
        {
            get
            {
                return this.trackCharactersRendered;
            }
            set
            {
                this.trackCharactersRendered = value;
            }
        }

        /// <summary>
        /// Gets the number of characters that were rendered during the last drawing operation.  
        /// </summary>
        public int CharactersRendered
        {
            get
            {
                return this.charactersRendered;
            }
        }

        /// <summary>
        /// Gets the size of the text of this element.
        /// </summary>
        public Size TextSize
        {
            get
            {
                return this.textSize;
            }
        }

		/// <summary>
		/// Returns a value indicating the mouse buttons that cause the parent control element to 
		/// receive the focus if the mouse button is depressed while the pointer is over this element.
		/// </summary>
		public MouseButtons FocusableMouseButtons
		{
			get
			{
				return this.focusableMouseButtons;
			}
			set
			{
				this.focusableMouseButtons = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the text will be drawn at an angle.
		/// </summary>
		public bool Rotated
		{
			get
			{
				return this.rotated;
			}
			set
			{
				if ( this.rotated == value )
					return;

				this.rotated = value;

                if ( !this.IsDrawing )
                    this.Invalidate();
			}
		}

        /// <summary>
        /// Gets the Text Area rectangle.
        /// </summary>
		public Rectangle TextArea
		{
			get
			{
				return this.textArea;
			}
        }

		public event UIElementEventHandler ElementClick
		{
			add
			{
				// The first handler is stored directly and later ones are combined onto it.
				if ( this.elementClick == null )
					this.elementClick = value;
				else
					this.elementClick += value;
			}
			remove
			{
				// Removing when nothing is attached is ignored; removing the last handler leaves
				// the field null again, which returns mouse and click handling to the base
				// behaviour.
				if ( this.elementClick != null )
					this.elementClick -= value;
			}
		}

		/// <summary>
		/// A null parent throws ArgumentNullException.
		/// </summary>
		public TextUIElementBase(UIElement parent) : base(parent)
		{
            if ( null == parent )
                throw new ArgumentNullException();
		}

		/// <summary>
		/// Subclasses return true to let DrawBackColor call the base painting; by default text
		/// elements are transparent.
		/// </summary>
		protected virtual bool DrawsBackColor
		{
			get
			{
				return false;
			}
		}

		protected virtual bool DrawsImageBackground
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Handles MouseDown.
		/// </summary>
		protected internal override bool OnMouseDown(	System.Windows.Forms.MouseEventArgs e, 
														bool adjustableArea, 
														ref UIElement captureMouseForElement )
		{
			// if we are disabled then do nothing
			if ( !this.Enabled )
				return false;

			// a button that neither takes focus nor has a click handler is left to the base implementation
			if ( (e.Button & this.FocusableMouseButtons) == 0 && null == this.elementClick )
			{
				// Such presses go entirely to the base handler, so the focus and capture
				// logic below runs only for focusable buttons or when a handler is attached.
				return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
			}

			// The element must sit under a control element with a live control; otherwise the
			// press is not handled and false is returned without calling the base.
			ControlUIElementBase ctrlElement = this.ControlElement;

			if ( null == ctrlElement || null == ctrlElement.Control )
				return false;

			try
			{
				// Focus is taken only when the control can be selected and the pressed button is
				// one of FocusableMouseButtons; a press that got here only because a handler
				// exists does not move focus.
				if ((ctrlElement.Control.CanSelect) && 
					((e.Button & FocusableMouseButtons) != 0) )
				{
					try
					{
						UIPermission uiPermissions = null;

						// The UIPermission assert is made only for control types that share this
						// assembly's public key, and is reverted right after Focus.
						if (Infragistics.Shared.DisposableObject.HasSamePublicKey(ctrlElement.Control.GetType()))
						{
							uiPermissions = new UIPermission(UIPermissionWindow.SafeSubWindows);
							uiPermissions.Assert();
						}

						// Any exception from asserting or focusing is swallowed, so a failed focus
						// never stops the click logic that follows.
						ctrlElement.Control.Focus();

						if (uiPermissions != null)
							System.Security.CodeAccessPermission.RevertAssert();
					}
					catch
					{
					}
				}
			}
			catch
			{
			}

			// Without a click handler the press goes to the base handler after focusing.
			if ( null == this.elementClick )
				return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

			// With a handler, the press is recorded and the mouse captured so the matching move
			// and up events come back to this element.
			this.mouseDownFlag = true;

			// Whether the press began over the text area uses the area recorded by the last paint.
			if ( this.textArea.Contains( new Point(e.X, e.Y) ) )
				this.withinBounds = true;
			else
				this.withinBounds = false;

			captureMouseForElement = this;

			return true;
		}

		/// <summary>
		/// Handles mouse move.
		/// </summary>
		protected internal override void OnMouseMove(MouseEventArgs e)
		{
			// During a captured press, moves only refresh withinBounds; the base handler is not
			// called until the capture ends.
			if ( this.mouseDownFlag )
			{
				if ( this.textArea.Contains( new Point(e.X, e.Y) ) )
					this.withinBounds = true;
				else
					this.withinBounds = false;
			}
			else
				base.OnMouseMove(e);
		}

		/// <summary>
		/// Handles mouse up.
		/// </summary>
		protected internal override bool OnMouseUp(MouseEventArgs e)
		{
			// For a captured press, the result is true when the pointer is released outside the
			// text area and false when it is released inside; either way the capture flags are
			// cleared.
			if ( this.mouseDownFlag )
			{
				bool retVal = !this.withinBounds;

				this.ResetCaptureFlags();

				return retVal;
			}

			// Releases with no captured press fall through to the base handler.
			return base.OnMouseUp(e);
		}

		/// <summary>
		/// Resets state after a mouse click.
		/// </summary>
		protected void ResetCaptureFlags()
		{
			// Clearing both flags ends the captured press so the next mouse move and up go to the
			// base handlers again.
			this.mouseDownFlag			= false;
			this.withinBounds			= false;
		}

		/// <summary>
		/// Called when UIElement capture is aborted.
		/// </summary>
		protected internal override void OnCaptureAborted()
		{
			// If capture is lost before the mouse is released, the press is forgotten so a later
			// mouse up does not act on stale state.
			this.ResetCaptureFlags();
		}

		/// <summary>
		/// Raise ElementClick event.
		/// </summary>
		public void FireClickEvent()
		{
			// The event is raised only when a handler exists and the element is hosted in a
			// control, which is passed as the sender.
			if ( this.elementClick != null )
			{
				Control c = this.Control;

				if ( c != null )
					this.elementClick(c, new UIElementEventArgs(this) );
            }
        }

		/// <summary>
		/// If the element has an ElementClick event handler attached to it, that
		/// event is raised; otherwise the default behavior is performed.
		/// </summary>
		protected internal override void OnClick()
		{
			// If the ElementClick event is not empty, raise it; otherwise the default behavior is performed.
			//
			if ( this.elementClick != null ) 
			{
				// Returning here means the base click behaviour is skipped whenever a handler is
				// attached.
				this.FireClickEvent();
				return;
			}

			base.OnClick();
		}

		/// <summary>
		/// Hook that DrawForeground calls once before drawing; a subclass may move or shrink the
		/// text area, and the adjusted rectangle is what textArea records.
		/// </summary>
		protected virtual void AdjustTextDisplayRect(ref Rectangle displayRect)
		{
        }

        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // The back color is painted only when a subclass opts in through DrawsBackColor.
            if ( this.DrawsBackColor )
                base.DrawBackColor(ref drawParams);
        }

        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
            if ( this.DrawsImageBackground )
                base.DrawImageBackground(ref drawParams);
        }

		/// <summary>
		/// Draws the text inside the padding with the resolved font, fore color, alignment and
		/// trimming, and records the text area and the size of the drawn text.
		/// </summary>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			// Padding is applied first, then the subclass hook, so the hook sees the rectangle
			// already reduced by padding.
			Rectangle displayRect = this.RectInsidePadding;
			this.AdjustTextDisplayRect( ref displayRect );

			// textArea, textSize and charactersRendered are reset before the early return, so an
			// element with no text or no room reports an empty size and zero characters.
			this.textArea = displayRect;
			this.textSize = Size.Empty;
			this.charactersRendered = 0;

			string text = this.Text;
			// Null or empty text, or a rectangle with no width or height after padding, draws
			// nothing.
			if ( text == null || text.Length == 0 || displayRect.Width <= 0 || displayRect.Height <= 0 )
				return;

			// The StringFormat is disposed in the outer finally whatever happens during drawing.
			StringFormat format = new StringFormat();
			try
			{
				if ( !this.WrapText )
					format.FormatFlags |= StringFormatFlags.NoWrap;

				format.HotkeyPrefix = this.HotkeyPrefix;
				// Unknown trimming values map to character trimming through the default case of
				// GetStringTrimming.
				format.Trimming = TextUIElementBase.GetStringTrimming( drawParams.AppearanceData.TextTrimming );

				// Both alignment helpers take the Vertical and Rotated flags into account, so the
				// format is already correct for the rotation applied below.
				this.SetHorizontalAlignmentFormat( drawParams.AppearanceData.TextHAlign, ref format );
				this.SetVerticalAlignmentFormat( drawParams.AppearanceData.TextVAlign, ref format );

				if ( null != this.tabStops )
					format.SetTabStops( this.firstTabOffset < 0 ? 0 : this.firstTabOffset, this.tabStops );

				// A single line element shows only the first line of its text.
				if ( !this.MultiLine )
				{
					// Only the text before the first carriage return or line feed is kept; for
					// "Name\r\nValue" just "Name" is drawn and measured.
					int lineEnd = text.IndexOfAny( new char[] { '\r', '\n' } );
					if ( lineEnd >= 0 )
						text = text.Substring( 0, lineEnd );
				}

				Graphics g = drawParams.Graphics;
				Font font = drawParams.Font;
				// Stays null when no rotation is needed, which tells the finally block that there
				// is no transform to restore.
				System.Drawing.Drawing2D.Matrix oldTransform = null;
				// Without rotation the text is laid out directly in the display rectangle.
				RectangleF layoutRect = displayRect;

				// Vertical text reads downward: it is drawn turned a quarter clockwise about the
				// center of its area, like vertical string formatting, so its top faces right.
				// Rotated text is turned upside down as well; the alignment formats above already
				// map the alignments for both.
				float angle = ( this.Vertical ? 90f : 0f ) + ( this.Rotated ? 180f : 0f );
				// The angle can be 0, 90, 180 or 270; only non-zero angles alter the graphics
				// transform.
				if ( angle != 0f )
				{
					oldTransform = g.Transform;
					// The origin moves to the center of the display rectangle so the rotation
					// turns the text in place.
					g.TranslateTransform( displayRect.X + displayRect.Width / 2f, displayRect.Y + displayRect.Height / 2f );
					g.RotateTransform( angle );

					// A quarter turn swaps the axes, so the layout width is the rectangle's
					// height.
					float width = this.Vertical ? displayRect.Height : displayRect.Width;
					float height = this.Vertical ? displayRect.Width : displayRect.Height;
					// Example: a vertical 20 by 100 area gives a 100 by 20 layout rectangle at
					// (-50, -10), centered on the new origin.
					layoutRect = new RectangleF( -width / 2f, -height / 2f, width, height );
				}

				try
				{
					// Drawing and measuring share the same font, layout size and format, so
					// textSize reflects the text as actually laid out.
					g.DrawString( text, font, drawParams.TextBrush, layoutRect, format );

					int charactersFitted, linesFilled;
					SizeF measured = g.MeasureString( text, font, layoutRect.Size, format, out charactersFitted, out linesFilled );
					// The measured size is rounded up to whole pixels; a measure of 41.2 by 13.6
					// becomes 42 by 14.
					this.textSize = Size.Ceiling( measured );

					// The fitted character count is kept only when tracking is on; otherwise
					// CharactersRendered stays at the zero set above.
					if ( this.trackCharactersRendered )
						this.charactersRendered = charactersFitted;
				}
				finally
				{
					// The saved transform is restored even if drawing throws, so later drawing on
					// the same Graphics is not left rotated.
					if ( null != oldTransform )
					{
						g.Transform = oldTransform;
						oldTransform.Dispose();
					}
				}
			}
			finally
			{
				format.Dispose();
			}
		}

		/// <summary>
		/// Maps the appearance trimming value to the GDI+ value of the same name.
		/// </summary>
		private static StringTrimming GetStringTrimming( TextTrimming trimming )
		{
			switch ( trimming )
			{
				case TextTrimming.None:					return StringTrimming.None;
				case TextTrimming.EllipsisCharacter:	return StringTrimming.EllipsisCharacter;
				case TextTrimming.EllipsisPath:			return StringTrimming.EllipsisPath;
				case TextTrimming.EllipsisWord:			return StringTrimming.EllipsisWord;
				case TextTrimming.Word:					return StringTrimming.Word;
				default:								return StringTrimming.Character;
			}
		}

    
		/// <summary>
		/// Area inside the borders shrunk by Padding on each side; a padding of 2 by 1 makes a 100
		/// by 20 area 96 by 18.
		/// </summary>
		public Rectangle RectInsidePadding
		{
			get
			{
				Rectangle rectInsidePadding = this.RectInsideBorders;

				Size padSize = this.Padding;

				// Padding is applied only when at least one dimension is positive.
				if ( padSize.Width > 0 || padSize.Height > 0 )
					rectInsidePadding.Inflate(-padSize.Width, -padSize.Height);

				return rectInsidePadding;
			}
		}

		/// <summary>
		/// Sets the horizontal placement of the text. For horizontal text this is the format's
		/// Alignment; for vertical text it is LineAlignment, because lines run sideways after the
		/// quarter turn. Rotation by 180 degrees swaps Near and Far.
		/// </summary>
		private void SetHorizontalAlignmentFormat( HAlign hAlign, ref StringFormat format )
		{
			switch (hAlign)
			{
				case HAlign.Default:
				case HAlign.Left:
					// After the clockwise quarter turn the bottom of the text faces left, so left
					// alignment needs LineAlignment Far; rotating a further half turn brings it
					// back to Near.
					if ( this.Vertical )
					{
						if ( this.Rotated )
							format.LineAlignment = StringAlignment.Near;
						else
							format.LineAlignment = StringAlignment.Far;
					}
					else
					{
						if ( this.Rotated )
							format.Alignment = StringAlignment.Far;
						else
							format.Alignment = StringAlignment.Near;
					}
					break;
				// Center is the same in every orientation, only the format member differs.
				case HAlign.Center:
					if ( this.Vertical )
						format.LineAlignment = StringAlignment.Center;
					else
						format.Alignment = StringAlignment.Center;
					break;
				// Mirror image of the Left case.
				case HAlign.Right:
					if ( this.Vertical )
					{
						if ( this.Rotated )
							format.LineAlignment = StringAlignment.Far;
						else
							format.LineAlignment = StringAlignment.Near;
					}
					else
					{
						if ( this.Rotated )
							format.Alignment = StringAlignment.Near;
						else
							format.Alignment = StringAlignment.Far;
					}
					break;
			}
		}

		/// <summary>
		/// Sets the vertical placement of the text. For vertical text this is the format's
		/// Alignment along the downward-reading line; for horizontal text it is LineAlignment. A
		/// 180 degree rotation swaps Near and Far, just as in SetHorizontalAlignmentFormat.
		/// </summary>
		private void SetVerticalAlignmentFormat ( VAlign vAlign, ref StringFormat format )
		{
			switch (vAlign)
			{
				case VAlign.Default:
				case VAlign.Top:
					// Vertical text starts at the top, so top alignment is Alignment Near unless
					// it is also rotated.
					if ( this.Vertical )
					{
						if ( this.Rotated )
							format.Alignment = StringAlignment.Far;
						else
							format.Alignment = StringAlignment.Near;
					}
					else
					{
						if ( this.Rotated )
							format.LineAlignment = StringAlignment.Far;
						else
							format.LineAlignment = StringAlignment.Near;
					}
					break;
				// Middle is orientation-independent apart from which member it sets.
				case VAlign.Middle:
					if ( this.Vertical )
						format.Alignment = StringAlignment.Center;
					else
						format.LineAlignment = StringAlignment.Center;
					break;
				// Mirror image of the Top case.
				case VAlign.Bottom:
					if ( this.Vertical )
					{
						if ( this.Rotated )
							format.Alignment = StringAlignment.Near;
						else
							format.Alignment = StringAlignment.Far;
					}
					else
					{
						if ( this.Rotated )
							format.LineAlignment = StringAlignment.Near;
						else
							format.LineAlignment = StringAlignment.Far;
					}
					break;
			}
		}
	}

    /// <summary>
    /// Summary description for ImageAndTextButtonUIElement.
    /// </summary>
    public partial class ImageAndTextButtonUIElement : ImageAndTextButtonUIElementBase, 
                                               IUIElementImageAndTextProvider, 
                                               IUIElementProvider
    {
        /// <summary>
        /// Setting this invalidates the element unless it is drawing; the value reaches the child
        /// element through RotateText.
        /// </summary>
        private bool rotateText = false;

        public bool RotateText 
        {
            get 
            { 
                return this.rotateText; 
            }
            set 
            {                
                if ( this.rotateText == value )
                    return;

                this.rotateText = value; 

                if ( !this.IsDrawing )
                    this.Invalidate();
            }
        }



        /// <summary>
        /// The fields below hold the settings that the child image-and-text element reads back
        /// through the IUIElementImageAndTextProvider members at the end of the class.
        /// </summary>
        private TextPlacement	textPlacement;
        private Size			scaledImageSize;
        private System.Drawing.Image			image = null;
        private Size			imagePadding;
		private ScaleImage		scaleImage;
		private string			text = null;
        private Size			textPadding;
		private System.Drawing.Text.HotkeyPrefix hotkeyPrefix;
		private bool			multiLine = false;
		private bool			vertical = false;
		private bool			wrapText = false;
        private Size            padding;
        
        private bool            useTextPlacement = false;
        
        private bool			shadowImage = false;
        private bool			reserveShadowSpace = false;
        

        /// <summary>
        /// Changing this dirties the child elements unless the element is drawing, because it
        /// alters how image and text are arranged.
        /// </summary>
        public bool UseTextPlacement 
        {
            get 
            { 
                return this.useTextPlacement; 
            }
            set 
            {
                if ( this.useTextPlacement == value )
                    return;

                this.useTextPlacement = value; 

                if ( !this.IsDrawing )
                    this.DirtyChildElements();
            }
        }


        /// <summary>
        /// Unlike most setters, this dirties the child elements in every case and passes a flag
        /// that is true only when the element is not drawing.
        /// </summary>
        public Size Padding 
        {
            get 
            { 
                return this.padding; 
            }
            set
            {
                if ( this.padding == value )
                    return;

                this.padding = value; 

                // The flag passed here is the inverse of IsDrawing, matching the TextPlacement
                // setter.
                this.DirtyChildElements( ! this.IsDrawing );
            }
        }
        
        
        
        /// <summary>
        /// The value is exposed to the child element through the provider's ReserveShadowSpace
        /// member.
        /// </summary>
        public bool ReserveShadowSpace 
        {
            get 
            { 
                return this.reserveShadowSpace; 
            }
            set 
            {
                if ( this.reserveShadowSpace == value )
                    return;

                this.reserveShadowSpace = value; 

                if ( !this.IsDrawing )
                    this.Invalidate();
            }
        }

    
    

        /// <summary>
        /// This is also set from OnExplorerBarStateChange for toolbar-styled buttons, so changes to
        /// the button state drive it.
        /// </summary>
        public bool ShadowImage 
        {
            get 
            { 
                return this.shadowImage; 
            }
            set 
            {
                if ( this.shadowImage == value )
                    return;

                this.shadowImage = value; 

                // Passes true to DirtyChildElements, unlike the no-argument call used by Image and
                // UseTextPlacement.
                if ( !this.IsDrawing )
                    this.DirtyChildElements(true);
            }
        }


		
		/// <summary>
		/// Changing the placement dirties the child elements, passing true only when the element is
		/// not drawing.
		/// </summary>
		public TextPlacement TextPlacement 
		{
			get 
			{ 
				return this.textPlacement; 
			}
			set
			{
				if ( this.textPlacement == value )
					return;

				this.textPlacement = value; 

				this.DirtyChildElements( ! this.IsDrawing );
			}
		}



        public Size ScaledImageSize 
        {
            get 
            { 
                return this.scaledImageSize; 
            }

            set 
            {
                if ( this.scaledImageSize == value )
                    return;

                this.scaledImageSize = value; 

                if ( !this.IsDrawing )
                    this.Invalidate();
            }
        }


        
        /// <summary>
        /// The reference is compared, not the image contents, so assigning a different Image object
        /// always dirties the children.
        /// </summary>
        public System.Drawing.Image Image 
        {
            get 
            { 
                return this.image; 
            }
            set
            {
                if ( this.image ==  value )
                    return;

                this.image = value; 

                if ( !this.IsDrawing )
                    this.DirtyChildElements();
            }
        }



        public Size ImagePadding 
        {
            get 
            { 
                return this.imagePadding; 
            }
            set
            {
                if ( this.imagePadding ==  value )
                    return;

                this.imagePadding = value; 

                if ( !this.IsDrawing )
                    this.Invalidate();
            }
        }



		public ScaleImage ScaleImage 
		{
			get 
			{ 
				return this.scaleImage; 
			}
			set 
			{
				if ( this.scaleImage == value )
					return;

				this.scaleImage = value; 

                if ( !this.IsDrawing )
                    this.Invalidate();
			}
		}



        public string Text 
        {
            get 
            { 
                return this.text; 
            }
            set
            {
                if ( this.text == value )
                    return;

                this.text = value; 

                if ( !this.IsDrawing )
                    this.Invalidate();
            }
        }



        public Size TextPadding 
        {
            get 
            { 
                return this.textPadding; 
            }
            set
            {
                if ( this.textPadding == value )
                    return;

                this.textPadding = value; 

                if ( !this.IsDrawing )
                    this.Invalidate();
            }
        }


		public System.Drawing.Text.HotkeyPrefix HotkeyPrefix 
		{
			get 
			{ 
				return this.hotkeyPrefix; 
			}
			set 
			{
				if ( this.hotkeyPrefix == value )
					return;

				this.hotkeyPrefix = value; 

                if ( !this.IsDrawing )
                    this.Invalidate();
			}
		}
		

	
		
		public bool MultiLine 
		{
			get 
			{ 
				return this.multiLine; 
			}
			set 
			{
				if ( this.multiLine == value )
					return;

				this.multiLine = value; 

                if ( !this.IsDrawing )
                    this.Invalidate();
			}
		}
		
		
		
		public bool Vertical { 
			get
			{ 
				return this.vertical; 
			}
			set
			{
				if ( this.vertical == value )
					return;

				this.vertical = value; 

                if ( !this.IsDrawing )
                    this.Invalidate();
			}
		}
		
		
		
		public bool WrapText 
		{
			get 
			{ 
				return this.wrapText; 
			}
			set
			{
				if ( this.wrapText == value )
					return;

				this.wrapText = value; 

                if ( !this.IsDrawing )
                    this.Invalidate();
			}
		}

        /// <summary>
        /// The button is its own provider, so the child image-and-text element reads every setting
        /// from the properties of this class.
        /// </summary>
        protected override IUIElementImageAndTextProvider Provider
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Recomputes ShadowImage for the toolbar style only: it becomes true when the state equals
        /// MouseOver or equals MouseDown, and false for every other state, including
        /// MouseDownAndOver. Buttons of other styles keep whatever value was last set.
        /// </summary>
        private void OnExplorerBarStateChange()
        {
            // for toolbar buttons, shadow the image while the mouse is either over
            // or down, but not both
            if ( this.ButtonStyle == UIElementButtonStyle.OfficeXPToolbarButton )
            {
                if ( (this.ButtonState == UIElementButtonState.MouseOver && this.ButtonState != UIElementButtonState.MouseDown)
                     ||
                     (this.ButtonState != UIElementButtonState.MouseOver && this.ButtonState == UIElementButtonState.MouseDown) )
                    this.ShadowImage = true;
                else
                    this.ShadowImage = false;
            }
        }

        /// <summary>
        /// Initializes the appearance for this element.
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearance,
            ref AppearancePropFlags requestedProps)
        {
            // The toolbar style takes its highlight colors from XPItemColor instead of from the
            // default appearance.
            if (this.ButtonStyle == UIElementButtonStyle.OfficeXPToolbarButton)
            {                
                // ShadowImage is refreshed each time the appearance is resolved, so it follows the
                // current button state.
                this.OnExplorerBarStateChange();

                // Becomes false only for an unpressed state button that is neither pressed by the
                // mouse nor hovered, so the base appearance then applies.
                bool handled = true;

                if (!this.IsStateButtonDown)
                {

                    // A mouse press takes priority over hover when choosing the highlight.
                    if (this.IsMouseDown)
                        appearance.BackColor = XPItemColor.HighlightMouseDown;

                    else if (this.IsMouseOver)
                        appearance.BackColor = XPItemColor.HighlightMouseOver;

                    else
                        handled = false;

                }
                else // check so that state buttons look nice
                {
                    // A pressed state button uses the mouse-down highlight while interacted with
                    // and a separate pressed color otherwise.
                    if (this.IsMouseOver || this.IsMouseDown)
                        appearance.BackColor = XPItemColor.HighlightMouseDown;
                    else
                        appearance.BackColor = XPItemColor.HighlightStateToolPressed;
                }

                if (handled)
                {
                    // When a highlight was set, any gradient is removed and BackGradientStyle is
                    // dropped from the requested flags so later resolution does not bring a
                    // gradient back.
                    appearance.BackGradientStyle = GradientStyle.None;
                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                }
            }

            // The base is always called, so the properties not set here still resolve normally.
            base.InitAppearance(ref appearance, ref requestedProps);
        }

        /// <summary>
        /// ShadowImage is updated after the base has processed the new state.
        /// </summary>
        protected override void OnButtonStateChange()
        {
            base.OnButtonStateChange();

            this.OnExplorerBarStateChange();
        }

        protected override void OnCheckStateChange()
        {
            base.OnCheckStateChange();

            this.OnExplorerBarStateChange();
        }

        /// <summary>
        /// ShadowImage is brought up to date before the children are positioned.
        /// </summary>
        protected override void PositionChildElements()
        {
            this.OnExplorerBarStateChange();

            base.PositionChildElements();
        }

        #region UIElementProvider implementation
        /// <summary>
        /// The provider members below let the child element query borders, cursor and appearance
        /// from this button.
        /// </summary>
        Border3DSide IUIElementProvider.GetBorderSides(UIElement owner)
        {
            return Border3DSide.All;
        }

        Infragistics.Win.UIElementBorderStyle IUIElementProvider.GetBorderStyle(UIElement owner)
        {
            return Infragistics.Win.UIElementBorderStyle.None;
        }

        System.Windows.Forms.Cursor IUIElementProvider.GetCursor(UIElement owner)
        {
            return null;
        }

        /// <summary>
        /// The element's own Appearance is merged first when UseDefaultAppearance is set, then the
        /// button-specific rules in InitAppearance apply.
        /// </summary>
        void IUIElementProvider.InitElementAppearance(UIElement owner, ref Infragistics.Win.AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if ( this.UseDefaultAppearance && this.Appearance != null )
                Infragistics.Win.AppearanceData.MergeAppearance( ref appearance, this.Appearance.Data, ref requestedProps );

            this.InitAppearance( ref appearance, ref requestedProps );
        }
        #endregion //UIElementProvider Implementation

        #region EmbeddableUIElement IUIElementImageAndTextProvider
        /// <summary>
        /// The provider returns the field directly, so the child sees the same value as the
        /// ReserveShadowSpace property.
        /// </summary>
        bool IUIElementImageAndTextProvider.ReserveShadowSpace(ImageAndTextUIElement owner)
        {
            return this.reserveShadowSpace;
        }

        bool IUIElementImageAndTextProvider.ShadowImage(ImageAndTextUIElement owner)
        {
            return this.ShadowImage;
        }

        System.Drawing.Size IUIElementImageAndTextProvider.GetScaledImageSize(ImageAndTextUIElement owner)
        {
            return this.ScaledImageSize;
        }

        Infragistics.Win.TextPlacement IUIElementImageAndTextProvider.GetTextPlacement(ImageAndTextUIElement owner)
        {
            return this.TextPlacement;
        }

        Infragistics.Win.ScaleImage IUIElementImageAndTextProvider.ScaleImage(ImageAndTextUIElement owner)
        {
            return this.ScaleImage;
        }

        System.Drawing.Image IUIElementImageAndTextProvider.GetImage(ImageAndTextUIElement owner)
        {
            return this.Image;
        }

        string IUIElementImageAndTextProvider.GetText(ImageAndTextUIElement owner)
        {
            return this.Text;
        }

        bool IUIElementImageAndTextProvider.IsMultiLine(ImageAndTextUIElement owner)
        {
            return this.MultiLine;
        }

        System.Drawing.Size IUIElementImageAndTextProvider.GetTextPadding(ImageAndTextUIElement owner)
        {
            return this.TextPadding;
        }

        System.Drawing.Size IUIElementImageAndTextProvider.GetImagePadding(ImageAndTextUIElement owner)
        {
            return this.ImagePadding;
        }

        /// <summary>
        /// Moves the text by an offset that depends on the button state, style and type.
        /// </summary>
        void IUIElementImageAndTextProvider.AdjustTextDisplayRect(ImageAndTextUIElement owner, ref System.Drawing.Rectangle rect)
        {
            Size offset = DrawCache.GetButtonTextOffset(this.ButtonState, this.ButtonStyle, this.ButtonType);

            rect.Offset(offset.Width, offset.Height);
        }
        
        /// <summary>
        /// Moves the image by its own state-dependent offset, separate from the text offset.
        /// </summary>
        void IUIElementImageAndTextProvider.AdjustImageDisplayRect(ImageAndTextUIElement owner, ref System.Drawing.Rectangle rect)
        {
            Size offset = DrawCache.GetButtonImageOffset(this.ButtonState, this.ButtonStyle, this.ButtonType);

            rect.Offset(offset.Width, offset.Height);
        }

        bool IUIElementImageAndTextProvider.IsVertical( ImageAndTextUIElement owner )
        {
            return this.Vertical;
        }

        System.Drawing.Text.HotkeyPrefix IUIElementImageAndTextProvider.HotkeyPrefix( ImageAndTextUIElement owner )
        {
            return this.HotkeyPrefix;
        }

        bool IUIElementImageAndTextProvider.WrapText( ImageAndTextUIElement owner )
        {
            return this.WrapText;
        }

        System.Drawing.Size IUIElementImageAndTextProvider.GetPadding( ImageAndTextUIElement owner )
        {
            return this.Padding;
        }

        bool IUIElementImageAndTextProvider.UseTextPlacement(ImageAndTextUIElement owner)
        {
            return this.useTextPlacement;
        }

        bool IUIElementImageAndTextProvider.RotateText(ImageAndTextUIElement owner)
        {
            return this.rotateText;
        }
        #endregion //EmbeddableUIElement IUIElementImageAndTextProvider
    }

    /// <summary>
    /// Button element used inside a check editor element; it routes mouse downs, check state
    /// changes and appearance resolution through the parent EmbeddableCheckUIElement and its
    /// CheckEditor.
    /// </summary>
    public class CheckEditorImageAndTextButtonUIElement : ImageAndTextButtonUIElement
    {
        public CheckEditorImageAndTextButtonUIElement(UIElement parent, UIElementButtonType buttonType) : base(parent, buttonType)
        {

        }

        #region Private Properties

        	/// <summary>
        	/// Casts the parent to the check element; the members below dereference it directly, so
        	/// they expect the parent to be that type.
        	/// </summary>
        	private EmbeddableCheckUIElement CheckUIElement
		{
			get
			{
				return this.parentElement as EmbeddableCheckUIElement;
			}
		}

        #endregion // Private Properties

        #region Base Class Overrides

        #region OnMouseDown
        /// <summary>
        /// A true result from the parent's mouse-down event ends handling here and reports the
        /// event as handled.
        /// </summary>
        protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            // Raise the mouse down event. If the event is cancelled, 
            // then return without doing anything.
            //
			if ( this.CheckUIElement.RaiseMouseDownEvent( this, e, true ) )
				return true;

            return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
        }
        #endregion // OnMouseDown
        

        #region OnCheckStateChange
        /// <summary>
        /// Overrides the check state notification and hands the change to the editor instead of
        /// calling the base.
        /// </summary>
        protected override void OnCheckStateChange()
		{
			// The editor takes the new state from the button and dirties its element, since nothing
			// is rendered in the value area itself.
			this.CheckUIElement.CheckEditor.UpdateCheckState();
		}
		#endregion // OnCheckStateChange


        #region InitAppearance
        /// <summary>
        /// The editor resolves the appearance first using the hover state, then, when a value
        /// element is being edited, its owner fills in what is still requested.
        /// </summary>
        protected override void InitAppearance(ref Infragistics.Win.AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.CheckUIElement.CheckEditor.ResolveAppearance( ref appearance, ref requestedProps, this.IsMouseOver );

            // Force evaluation of the appearance of the embeddable element being edited (if edit mode is on).
            EmbeddableUIElementBase valueUIElement = CheckUIElement.CheckEditor.ElementBeingEdited;
            // Only resolved while an element is being edited; otherwise the editor's appearance
            // alone applies.
            if ( null != valueUIElement )
                valueUIElement.Owner.ResolveAppearance(valueUIElement.OwnerContext, ref appearance, ref requestedProps);

        }


        #endregion // InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Positions the child image and text elements
		/// </summary>
		protected override void PositionChildElements()
		{
			// The children are positioned by the base first; the WrapText setter invalidates only
			// when the value actually changes.
			base.PositionChildElements();

			this.WrapText = true;
		}
		# endregion PositionChildElements

        #endregion // Base Class Overrides
    }

    /// <summary>
    /// Solid-bordered element whose back color is the single color held in Color.
    /// </summary>
    public class ColorBoxUIElement : UIElement
    {
        /// <summary>
        /// Starts as the system control color until Color is set.
        /// </summary>
        private Color color = SystemColors.Control;


        public ColorBoxUIElement(UIElement parent) : base(parent)
        {
        }


        public override UIElementBorderStyle BorderStyle 
        { 
			get
			{
				return UIElementBorderStyle.Solid;
			}
        }


        /// <summary>
        /// Sets only the back color and skips the base, so no other appearance properties are
        /// resolved for this element.
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            appearance.BackColor = this.Color;
        }

        /// <summary>
        /// Setting Color does not invalidate; the new color appears the next time the appearance is
        /// resolved.
        /// </summary>
        internal Color Color
        {
            get 
            { 
                return this.color;
            }
            set
            {
                this.color = value;
            }
        }
    }

    #region ColorListBox

    /// <summary>
    /// Summary description for ColorListBox.
    /// </summary>
    [ToolboxItem(false)]	
        public class ColorListBox : ListBox
    {
        /// <summary>
        /// Source of the list items; Items and this collection are filled from the same enumeration
        /// in the same order, so an item index is also a collection index.
        /// </summary>
        ColorsCollectionBase	availableColors = null;
        /// <summary>
        /// Font for the color names; it is disposed in Dispose.
        /// </summary>
        Font					colorNameFont = new Font("Arial", 8);
        /// <summary>
        /// Starts at web colors, so the constructor always builds a WebColorsCollection.
        /// </summary>
        ColorStyle				colorStyle = ColorStyle.WebColors;

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public ColorListBox()
        {
            if(this.colorStyle == ColorStyle.WebColors)
				this.availableColors = new WebColorsCollection();
            else
                this.availableColors = new SystemColorsCollection();

            // set owner-draw to true
            this.DrawMode = DrawMode.OwnerDrawFixed;			

            // The list cannot be selected as a control, which keeps focus from moving to it.
            this.SetStyle(ControlStyles.Selectable, false);

            // One pixel more than the default item height.
            this.ItemHeight += 1;
            // Each color is added as a Color value, which OnDrawItem casts back to draw the swatch
            // and name.
            foreach (Color color in availableColors)
            {
                // add all the available colors to the dropdown
                this.Items.Add(color);
            }
        }
        #endregion //Constructor

        #region Dispose
        /// <summary>
        /// Releases resources which are created by this instance, but are not managed by the .NET runtime
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose( bool disposing )
        {
            // Drops the reference to the color collection and disposes the name font before the
            // base dispose.
            if (this.availableColors != null)
            {
                this.availableColors = null;
            }

            if (this.colorNameFont != null)
            {
                this.colorNameFont.Dispose();
                this.colorNameFont = null;
            }

            // call the base class implementation
            base.Dispose( disposing );
        }
        #endregion //Dispose

        #region OnDrawItem
        /// <summary>
        /// Triggered in owner-draw mode when a single item in the collection needs
        /// to be drawn.
        /// </summary>
        /// <param name="e">Event arguments that specify the item and the drawing surface.</param>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // An empty list draws nothing, not even the background.
            if (this.Items.Count <= 0)
                return;

            // Only the normal and fixed owner-draw modes are handled; any other mode draws nothing
            // here.
            switch(this.DrawMode)
            {
                case(DrawMode.Normal):
                {
                    base.OnDrawItem(e);
                    break;
                }

                case DrawMode.OwnerDrawFixed:
                {
                    //always just call DrawBackground
                    e.DrawBackground();

                    // A selected item gets a highlight fill and white text; the others get black
                    // text on the default background.
                    bool drawSelected = ((e.State & DrawItemState.Selected) == DrawItemState.Selected);

                    // fill the background if the item is selected
                    if (drawSelected) 
                        e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);

                    // calculate the rectangle (21 x 9 pixels size) of the color swatch
                    Rectangle rect = new Rectangle(0,0,21,9);
                    // The swatch sits two pixels in from the item's top-left corner; with bounds
                    // at (0, 18) it covers (2, 20) to (23, 29), and the name starts at X = 27.
                    rect.Offset(e.Bounds.X + 2, e.Bounds.Y + 2);

                    // fill the swatch
                    e.Graphics.FillRectangle(new SolidBrush((Color)this.Items[e.Index]), rect);
                    // draw black border for the swatch
                    e.Graphics.DrawRectangle(Pens.Black, rect);
                    // draw the color name right after the swatch..
                    if (drawSelected)
                        e.Graphics.DrawString(((Color)this.Items[e.Index]).Name, this.colorNameFont, Brushes.White, (float)(rect.Right + 4), (float)e.Bounds.Top);
                    else
                        e.Graphics.DrawString(((Color)this.Items[e.Index]).Name, this.colorNameFont, Brushes.Black, (float)(rect.Right + 4), (float)e.Bounds.Top);

                    // call DrawFocusRectangle if needed
                    base.OnDrawItem(e);
                    break;
                }
            }
        }
        #endregion //OnDrawItem

        #region ColorStyle
        /// <summary>
        /// Changing the style rebuilds the collection and refills the list from it, which clears
        /// the current selection.
        /// </summary>
        public ColorStyle ColorStyle
        {
            get{  return this.colorStyle;}
            set
            {
                // Assigning the same style returns early and keeps items and selection.
                if(value == this.colorStyle)
					return;
                this.colorStyle = value;
                this.availableColors = null;

                // make a collection
                if(this.colorStyle == ColorStyle.WebColors)
					this.availableColors = new WebColorsCollection();
                else
                    this.availableColors = new SystemColorsCollection();

                this.Items.Clear();
                foreach (Color color in availableColors)
                {
                    // add all the available colors to the dropdown
                    this.Items.Add(color);
                }
            }
        }
        #endregion //ColorStyle

        #region Items
        /// <summary>
        /// Returns the Items
        /// </summary>
        [DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
        public new ObjectCollection Items
        {
            get
            {
                return base.Items;
            }
        }
        #endregion //Items

        #region Color
        /// <summary>
        /// Returns or sets the selected Color
        /// </summary>		
        public Color Color 
        {
            // Returns the collection entry at the selected index, or White when nothing is
            // selected.
            get
            {
                if (this.SelectedIndex != -1)
                    return availableColors[SelectedIndex];
                else
                    return Color.White;
            }
            // Selects the first entry whose Name equals the value's Name; when none matches, the
            // selection is left as it was.
            set
            {
				// iterate over all the colors and check if we have matching color if so make selection in listbox
                for(int i=0;i<availableColors.Count;i++)
                    if(availableColors[i].Name == value.Name)
                    {
                        this.SelectedIndex = i;
                        return;
                    }
            }
        }
        #endregion //Color
    }
    #endregion //ColorListBox

    #region DropDownButtonUIElement class
    
    /// <summary>
    /// Dropdown arrow button that draws a down arrow or the themed combo button, takes focus on a
    /// left press and raises its click on mouse down rather than on release.
    /// </summary>
    public class DropDownButtonUIElement : ButtonUIElementBase
    {
        public DropDownButtonUIElement(UIElement parent) : base(parent)
        {
        }

        /// <summary>
        /// Leaving the background undrawn lets the parent's face show through behind the arrow.
        /// </summary>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
            // By doing nothing on background and foreground, we allow the
            // face of the parent element to act as background rather than
            // having to put it here
        }

        /// <summary>
        /// Makes the dropdown button look pressed
        /// </summary>
        public void DrawPressedButton()
        {
			// Shows the pressed look: the state is set to pressed-and-over, the children are
			// dirtied, the calling thread pauses 50 milliseconds, and the state is reset.
			this.buttonStateValue = UIElementButtonState.MouseDownAndOver;
			this.DirtyChildElements(true); 
			System.Threading.Thread.Sleep(50);
			this.ResetButtonState();
		}

        /// <summary>
        /// No focus rectangle is drawn on this button.
        /// </summary>
        protected override void DrawFocus( ref UIElementDrawParams drawParams )
		{
			// Do nothing
		}

        /// <summary>
        /// Only a left press is taken over here; other buttons and disabled states skip the focus
        /// and click steps.
        /// </summary>
        protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            // if we are disabled then do nothing
            if (!this.Enabled)
                return false;

            // Only a left click takes the focus and raises the click
            if (e.Button != System.Windows.Forms.MouseButtons.Left)
            {
                return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
            }

            // Without a control element or a live control the press is not handled and false is
            // returned.
            ControlUIElementBase ctrlElement = this.ControlElement;

            if (ctrlElement == null || ctrlElement.Control == null)
                return false;

            // we should always get the focus on mousedown on the dropdown button
            if (ctrlElement.Control.CanSelect)
            {
                try
                {
                    UIPermission uiPermissions = null;

                    // The permission assert is made only for control types sharing this assembly's
                    // public key, and any exception from focusing is swallowed.
                    if (Infragistics.Shared.DisposableObject.HasSamePublicKey(ctrlElement.Control.GetType()))
                    {
                        uiPermissions = new UIPermission(UIPermissionWindow.SafeSubWindows);
                        uiPermissions.Assert();
                    }

                    ctrlElement.Control.Focus();

                    if (uiPermissions != null)
                        System.Security.CodeAccessPermission.RevertAssert();
                }
                catch
                {
                }
            }

            // The click fires during mouse down, after focus has moved, and the base handler still
            // runs afterwards.
            this.FireClickEvent();

            // call the base
            return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
        }

        /// <summary>
        /// Draws a down arrow over the whole element rectangle, styled by the current button state,
        /// style and type.
        /// </summary>
        protected override void DrawForeground( ref UIElementDrawParams drawParams )
        {
            drawParams.DrawArrowIndicator(ScrollButton.Down, this.Rect, this.Rect.Size, this.ButtonState, this.ButtonStyle, this.ButtonType, true, false );
        }

        /// <summary>
        /// Delegates themed drawing to the combo button theme and returns its result.
        /// </summary>
        protected override bool DrawTheme( ref UIElementDrawParams drawParams )
        {
            return XPThemes.ComboBox.DrawComboButton(ref drawParams, this.Rect, drawParams.InvalidRect, this.ButtonState);
        }
    }		

    #endregion // DropDownButtonUIElement class
}
