using System;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Encapsulates parameters used to draw a <see cref="UIElement"/>
	/// </summary>
	/// <remarks>
	/// <p class="body">The Element's draw method is passed a <b>UIElementDrawParams</b> instance which 
	/// provides it, and it's child elements, with information about the underlying device and 
	/// the state of the drawing context to be used for the UIElement's draw sequence.</p>
	/// <p class="body">In addition to providing all of the members contained in the <see cref="DrawCache"/> class, 
	/// this class also provides convenience methods for drawing text and images within the rectangles specified.</p>
	/// </remarks>
	public struct UIElementDrawParams
	{
		/// <summary>
		/// Taken once from the first element; Reuse and AdjustForClone change the element but keep
		/// this control element.
		/// </summary>
		private ControlUIElementBase	controlElement;
		private UIElement				element;
		private DrawCache				drawCache;
		private Rectangle				clipRect;
		private DrawPhase				drawPhase;
		private bool					textNeedsClipping;
		private bool					usesThemes;
		private bool					forceDrawAsFocused;

		/// <summary>
		/// The resolved appearance of the element being drawn.
		/// </summary>
		public AppearanceData			AppearanceData;

		/// <summary>
		/// Indicates whether we are in the before or after drawing phase.
		/// </summary>
		public DrawPhase DrawPhase { get { return this.drawPhase; } }

		/// <summary>
		/// Internal so only the drawing loop advances the phase; DrawPhaseAlphaLevel depends on it.
		/// </summary>
		internal void SetDrawPhase( DrawPhase drawPhase ) { this.drawPhase	 = drawPhase; }

		/// <summary>
		/// Constructor. 
		/// </summary>
		/// <param name="element">UIElement to be drawn.  Element's must have at least a parent UIElement and the 
		/// top level element must be a <see cref="ControlUIElementBase"/>-derived object.</param>
		/// <param name="drawCache">Contains underlying device related information.  This parameters is required.</param>
		/// <param name="invalidRect">Indicates the clipping rectangle for the area to be drawn.</param>
		/// <param name="appearanceData">Initial appearance settings</param>
		/// <param name="textNeedsClipping">Indicates TextRenderer library does not do proper clipping.</param>
		/// <param name="usesThemes">Indicates if UIElements should use themes available on the underlying graphics device, such as display adapter.</param>
		/// <param name="forceDrawAsFocused">Indiciates whether to draw the element as focused.</param>
		public UIElementDrawParams( UIElement element,
			DrawCache				drawCache,
			Rectangle				invalidRect,
			ref AppearanceData		appearanceData,
			bool textNeedsClipping,
			bool usesThemes, bool forceDrawAsFocused )
		{
			// Both arguments are dereferenced right away, so null is rejected here with
			// ArgumentNullException.
			if ( null == element )
				throw new System.ArgumentNullException(SR.GetString("LE_ArgumentNullException_16"));

			if ( null == drawCache )
				throw new System.ArgumentNullException(SR.GetString("LE_ArgumentNullException_17"));

			this.controlElement = element.ControlElement;
			this.element		= element;
			this.drawCache		= drawCache;
			// Cache the resolved appearance.
			// 
			this.AppearanceData = appearanceData;
			this.drawPhase	 = Win.DrawPhase.BeforeDrawElement;
			this.textNeedsClipping = textNeedsClipping;
			this.usesThemes		 = usesThemes;
			this.forceDrawAsFocused = forceDrawAsFocused;

			// An invalid rectangle that misses the element gives an empty clip rectangle; the
			// element's Rect is still used as the viewport.
			this.clipRect = Rectangle.Intersect( this.element.Rect, invalidRect );
			// The draw cache viewport is set once here; Reuse changes the element and clip
			// rectangle but does not call this again.
			this.drawCache.SetViewportOrg( this.element.Rect, this.clipRect );
		}


		// Used to pass off the saved UIElementDrawParams around to the elements.
		//
		internal void Reuse( UIElement newElement, Rectangle newClipRect )
		{
			// Only the element and clip change; the appearance, phase and flags stay as the
			// previous element left them.
			this.element	= newElement;
			this.clipRect = newClipRect;
		}

		internal void AdjustForClone( UIElement newElement, ref AppearanceData newAppData )
		{
			this.element	= newElement;
			this.AppearanceData = newAppData;

			// Restarts the phase sequence for the new element so alpha is chosen for the first
			// phase.
			this.drawPhase = Win.DrawPhase.BeforeDrawElement;
		}

		/// <summary>
		/// Creates a font with the settings from the <see cref="Element"/>.
		/// </summary>
		public System.Drawing.Font		Font		{ get { return this.drawCache.GetFont( ref this ); } }

		/// <summary>
		/// Indicates if the system is in printer metafile mode.
		/// </summary>
		internal bool IsPrint { get { return this.drawCache.IsPrint; } }

        /// <summary>
        /// Indicaes represented text needs to be clipped explicitly because GDI+ Text drawing 
		/// API's do not do a proper job of clipping to specified rectangles.
        /// </summary>
        internal bool TextNeedsClipping
        {
            get { return this.textNeedsClipping; }
        }

		/// <summary>
		/// Returns a value indicating whether Alpha blending is supported.
		/// </summary>
		public bool IsAlphaBlendingSupported { get { return this.drawCache.IsAlphaBlendingSupported; } }

        /// <summary>
        /// Indicates whether themes are enabled with the current underlying graphics device.
        /// </summary>
        public bool UsesThemes { get { return this.usesThemes; } }

		/// <summary>
		/// Indicates if the element should force draw it self as focused regardless of whether
		/// it's focused or not.
		/// </summary>
		public bool ForceDrawAsFocused { get { return this.forceDrawAsFocused; } }




		/// <summary>
		/// Returns a handle to DC on the underlying device for drawing.
		/// </summary>
		internal IntPtr NativeDC { get { return this.drawCache.GetNativeDC( ref this ); } }

		/// <summary>
		/// For GDI+ drawing, this method creates (if necessary) a <see cref="Graphics"/> object
		/// which can be passed to members of the <see cref="Graphics"/> object.
		/// </summary>
		public System.Drawing.Graphics	Graphics			
		{ 
			get 
			{ 
				// Fetched from the draw cache on every read, transformed for the current element.
				return this.drawCache.GetTransformedGraphics( ref this );
			} 
		}
		
		/// <summary>
		/// Returns the alpha level to use for the current draw phase.
		/// </summary>
		public short DrawPhaseAlphaLevel 
		{
			get
			{
				short alphaLevel;

				// Any phase not listed keeps Opaque and so draws at 255.
				Alpha alpha = Alpha.Opaque;
				switch ( this.DrawPhase )
				{
					case DrawPhase.BeforeDrawTheme:
					case DrawPhase.AfterDrawTheme:
						alpha = this.AppearanceData.ThemedElementAlpha;
						break;
					case DrawPhase.AfterDrawBackColor:
					case DrawPhase.BeforeDrawBackColor:
						alpha = this.AppearanceData.BackColorAlpha;
						break;
					case DrawPhase.AfterDrawImageBackground:
					case DrawPhase.BeforeDrawImageBackground:
						alpha = this.AppearanceData.ImageBackgroundAlpha;
						break;
					case DrawPhase.BeforeDrawBorders:
					case DrawPhase.AfterDrawBorders:
						alpha = this.AppearanceData.BorderAlpha;
						break;
					case DrawPhase.BeforeDrawForeground:
					case DrawPhase.AfterDrawForeground:
						alpha = this.AppearanceData.ForegroundAlpha;
						break;
					case DrawPhase.BeforeDrawImage:
					case DrawPhase.AfterDrawImage:
						alpha = this.AppearanceData.ImageAlpha;
						break;
				}

				switch ( alpha )
				{
					case Alpha.Opaque:
						alphaLevel = (short)255;
						break;

					case Alpha.Transparent:
						alphaLevel = (short)0;
						break;

					// For any other Alpha value, AlphaLevel is used only when positive; zero or a
					// negative value falls back to 255 rather than drawing invisibly. AlphaLevel
					// 128 gives 128, AlphaLevel 0 gives 255.
					default:
						if ( this.AppearanceData.AlphaLevel > 0 )
							alphaLevel = this.AppearanceData.AlphaLevel;
						else
							alphaLevel = (short)255;
						break;
				}

				return alphaLevel;
			}
		}
		

		/// <summary>
		/// Returns a brush initialized using the Element's resolved back color.
		/// </summary>
		public System.Drawing.Brush		BackBrush	
		{ 
			get 
			{ 
				// Uses the disabled back colour when the element is disabled.
				return this.drawCache.GetBackBrush( this.AppearanceData.GetBackColor( this.element.Enabled ) ); 
			} 
		}

        /// <summary>
        /// Returns pen of the specified color.
        /// </summary>
		/// <param name="penType"><see cref="DrawCache.PenType"/>.</param>
        /// <param name="color">Color of the pen</param>
        /// <returns><see cref="Pen"/> object</returns>
        public Pen GetPen( DrawCache.PenType penType, System.Drawing.Color color )
        {
            return this.drawCache.GetPen( penType, color );
        }

		/// <summary>
		/// Returns a brush initialized using the resolved <see cref="ColorUIElementBase.ForeColor"/>.
		/// </summary>
		public System.Drawing.Brush		TextBrush	
		{ 
			get 
			{ 
				return this.drawCache.GetTextBrush( this.AppearanceData.GetForeColor( this.element.Enabled ) ); 
			} 
		}

		#region DrawBuuttonBorders (new)

		/// <summary>
		/// Draws the borders for an UIElement. This method by default draws button borders.
		/// </summary>
		/// <param name="buttonStyle">Style of the button</param>
		/// <param name="buttonState">State of the button</param>
		public void				DrawButtonBorders( UIElementButtonStyle buttonStyle, UIElementButtonState buttonState )
		{
			// Uses the element's sides and rect and the current InvalidRect.
			this.DrawButtonBorders( buttonStyle, buttonState, element.BorderSides, element.Rect, this.InvalidRect );
		}


		/// <summary>
		/// Draws the borders for an UIElement. This method by default draws button borders.
		/// </summary>
		/// <param name="buttonStyle">Style of the button</param>
		/// <param name="buttonState">State of the button</param>
        /// <param name="sides">Sides of the button</param>
		public void				DrawButtonBorders( UIElementButtonStyle buttonStyle, UIElementButtonState buttonState, Border3DSide sides )
		{
			this.DrawButtonBorders( buttonStyle, buttonState, sides, element.Rect, this.InvalidRect );
		}


		/// <summary>
		/// Draws the borders for an UIElement.
		/// </summary>
		/// <param name="buttonStyle">Style of the button</param>
		/// <param name="buttonState">State of the button</param>
		/// <param name="sides">Sides of the button</param>
		/// <param name="rect">Rectangle to draw within.</param>
		/// <param name="clipRect">Clipping rectangle.</param>
		public void DrawButtonBorders( UIElementButtonStyle buttonStyle, UIElementButtonState buttonState, 
			Border3DSide sides, Rectangle rect, Rectangle clipRect )
		{
			// An unset 3D base colour falls back to the element's back colour, so the shading
			// follows the background.
			Color borderColor3DBase = this.AppearanceData.BorderColor3DBase;
			if ( borderColor3DBase == Color.Empty )
				borderColor3DBase = this.AppearanceData.GetBackColor( this.Element.Enabled );

			Color borderColor = this.AppearanceData.BorderColor;
			// An unset border colour falls back to the system WindowFrame colour.
			if ( borderColor == Color.Empty )
				borderColor = SystemColors.WindowFrame;

            // The rect and clipRect given by the caller are passed here.
            this.drawCache.DrawButtonBorders(
				this.Graphics,
                buttonStyle,
				buttonState, 
				sides, 
				borderColor3DBase,
				borderColor, 
				rect,
				clipRect,
                ControlElement.UltraControl.IsFlatMode );
		}
		#endregion //DrawButtonBorders (new)

		#region DrawBorders (new)

		/// <summary>
		/// Draws the borders for an UIElement. This method by default draws 3d borders.
		/// </summary>
		public void				DrawBorders()
		{
			// Uses the element's own style and sides; a None style draws nothing.
			this.DrawBorders( this.element.BorderStyle, this.element.BorderSides );
		}


		/// <summary>
		/// Draws the borders for an UIElement. This method by default draws 3d borders.
		/// </summary>
        /// <param name="style">Border style to draw with.</param>
        /// <param name="sides">Sides of the button</param>
		public void				DrawBorders( UIElementBorderStyle style, Border3DSide sides )
		{
			// Return if the border style is None.
			//
			if ( sides == 0 || style == UIElementBorderStyle.None || style == 0 )
				return;

			Color borderColor = this.AppearanceData.BorderColor;
			bool enabled = this.Element.Enabled;
			// An unset border colour falls back to the fore colour, the disabled one when the
			// element is disabled.
			if ( borderColor == Color.Empty )
				borderColor = this.AppearanceData.GetForeColor( enabled );

			this.DrawBorders( style, sides, borderColor, this.element.Rect, this.InvalidRect );
		}


		/// <summary>
		/// Draws borders at the specified coordinats with specified border style and color.
		/// </summary>
		/// <param name="style">Border style to draw with</param>
		/// <param name="sides">Border sides to draw</param>
		/// <param name="borderColor">Border color to use</param>
		/// <param name="rect">Rectangle to draw at</param>
		/// <param name="clipRect">Clipping rectangle</param>
		public void DrawBorders( UIElementBorderStyle style, Border3DSide sides, 
			Color borderColor, Rectangle rect, Rectangle clipRect )
		{
			// Return if the border style is None.
			//
			if ( sides == 0 || style == UIElementBorderStyle.None || style == 0 )
				return;

			Color borderColor3DBase = this.AppearanceData.BorderColor3DBase;
			if ( borderColor3DBase == Color.Empty )
				borderColor3DBase = this.AppearanceData.GetBackColor( this.Element.Enabled );

			// As in DrawButtonBorders, the rect and clipRect given by the caller are used here.
			this.drawCache.DrawBorders( this.Graphics,
				style,
				sides,
				borderColor,
				borderColor3DBase, 
				rect,
				clipRect,
				ControlElement.UltraControl.IsFlatMode );
		}
		#endregion //DrawBorders (new)

		/// <summary>
		/// Draws a standard background at the specified rectangle.
		/// </summary>
		/// <param name="rect">Rectangle to draw within</param>
		public void DrawBackColor( Rectangle rect )
		{
			// The element's Rect is the full background area and rect limits the painting, so
			// gradients line up across partial repaints.
			this.drawCache.DrawBackColor( this.Graphics, ref this.AppearanceData, element.Rect, rect, this.element.Enabled );
		}

		/// <summary>
		/// Returns the <see cref="ControlUIElementBase"/> this Element is associated with.
		/// </summary>
		public ControlUIElementBase	ControlElement		{ get { return this.controlElement; } }

		/// <summary>
		/// Returns the Element currently being drawn.
		/// </summary>
		public UIElement				Element		{ get { return this.element; } }

		/// <summary>
		/// Returns the rectangle which should be drawn within. This rectangle is the intersection of the Element's Rect and itsclipping rectangle.
		/// </summary>
		public Rectangle				InvalidRect			{ get { return this.clipRect; } }

		#region DrawArrowIndicator

		/// <summary>
		/// Draw an arrow in the specified direction at the specified rectangle. The arrow will be 
		/// drawn in the specific button state. 
		/// </summary>
		/// <param name="direction">Forward (Down or Right), Back (Top, Left)</param>
		/// <param name="rect">The rectangle that the arrow will be drawn within. If this is larger
		/// than the maxSize, it will be constrained to the maxSize.</param>
		/// <param name="buttonState">Button state of the arrow</param>
        public void DrawArrowIndicator(ScrollButton direction, Rectangle rect, UIElementButtonState buttonState)
        {
            // The rectangle size is the cap, and the arrow is also capped to the system scroll bar
            // arrow size.
            this.DrawArrowIndicator(direction, rect, rect.Size, buttonState, true);
        }
		#endregion //DrawArrowIndicator

        #region DrawArrownIndicator (2)

        /// <summary>
        /// Draws the arrow indicator
        /// </summary>
        /// <param name="direction">Direction of the scroll arrow.</param>
        /// <param name="rect">Rectangle to draw within.</param>
        /// <param name="offsetSize">Offset size for 3d button.</param>
		/// <param name="baseOnSystemSize">Indicates whether the size of the arrow should be based
		/// on the size of the scroll bar arrows.</param>
		/// <param name="isMinMax">Indicates whether this is man or max portion of the scroll bar which is odd
		/// looking in Windows 95 style.</param>
        public void DrawArrowIndicator( ScrollButton direction, Rectangle rect, Size offsetSize, bool baseOnSystemSize, bool isMinMax )
        {
            this.DrawArrowIndicator( direction, rect, rect.Size, offsetSize, baseOnSystemSize, isMinMax );
        }

        /// <summary>
        /// Draws the arrow indicator
        /// </summary>
        /// <param name="direction">Direction of the scroll arrow.</param>
        /// <param name="rect">Rectangle to draw within.</param>
        /// <param name="maxSize">Maximum size to draw the arrow within.</param>
        /// <param name="buttonState">Button state</param>
        /// <param name="baseOnSystemScrollBarSize">Indicates whether we should check to make sure not to draw an arrow
        /// larger than scroll bar arrow.</param>
        public void DrawArrowIndicator( ScrollButton direction, Rectangle rect, 
            Size maxSize, UIElementButtonState buttonState, bool baseOnSystemScrollBarSize )
        {
            // The offset shifts the arrow to match how a pushed push button moves its content in
            // the element's adjusted button style.
            Size offsetSize = DrawCache.GetButtonImageOffset( buttonState,
                DrawUtility.AdjustedButtonStyle( UIElementButtonStyle.Button, this.Element ), UIElementButtonType.PushButton );

            this.DrawArrowIndicator( direction, rect, maxSize, offsetSize, baseOnSystemScrollBarSize, false );
        }

        /// <summary>
        /// Draws the arrow indicator
        /// </summary>
        /// <param name="direction">Direction of the scroll arrow.</param>
        /// <param name="rect">Rectangle to draw within.</param>
        /// <param name="maxSize">Maximum size to draw the arrow within.</param>
        /// <param name="buttonState">Button state</param>
        /// <param name="buttonStyle">Button style</param>
        /// <param name="buttonType">Button type</param>
        /// <param name="baseOnSystemScrollBarSize">Indicates whether we should check to make sure not to draw an arrow
        /// larger than scroll bar arrow.</param>
		/// <param name="isMinMax">Indicates whether this is man or max portion of the scroll bar which is odd
		/// looking in Windows 95 style.</param>
        public void DrawArrowIndicator( ScrollButton direction, Rectangle rect, 
            Size maxSize, UIElementButtonState buttonState, UIElementButtonStyle buttonStyle, UIElementButtonType buttonType,
            bool baseOnSystemScrollBarSize, bool isMinMax )
        {
            Size offsetSize = DrawCache.GetButtonImageOffset( buttonState,
                DrawUtility.AdjustedButtonStyle( buttonStyle, this.Element ), buttonType );
            this.DrawArrowIndicator( direction, rect, maxSize, offsetSize, baseOnSystemScrollBarSize, isMinMax );
        }

        #endregion

	    // Added an outline only parameter to draw only the outline of the indicator.
		#region DrawArrowIndicator

		/// <summary>
		/// Draws the arrow indicator
		/// </summary>
		/// <param name="direction">Direction of the scroll arrow.</param>
		/// <param name="rect">Rectangle to draw within.</param>
		/// <param name="maxSize">Maximum size to draw the arrow within.</param>
		/// <param name="buttonState">Button state</param>
		/// <param name="buttonStyle">Button style</param>
		/// <param name="buttonType">Button type</param>
		/// <param name="baseOnSystemScrollBarSize">Indicates whether we should check to make sure not to draw an arrow
		/// larger than scroll bar arrow.</param>
		/// <param name="isMinMax">Indicates whether this is man or max portion of the scroll bar which is odd
		/// looking in Windows 95 style.</param>
		/// <param name="outlineOnly">Draws an arrow with just the outline indicating either direction.</param>
		public void DrawArrowIndicator( ScrollButton direction, Rectangle rect, 
			Size maxSize, UIElementButtonState buttonState, UIElementButtonStyle buttonStyle, UIElementButtonType buttonType,
			bool baseOnSystemScrollBarSize, bool isMinMax, bool outlineOnly )
		{
			Size offsetSize = DrawCache.GetButtonImageOffset( buttonState,
				DrawUtility.AdjustedButtonStyle( buttonStyle, this.Element ), buttonType );
			this.DrawArrowIndicator( direction, rect, maxSize, offsetSize, baseOnSystemScrollBarSize, isMinMax, outlineOnly );
		}
		#endregion //DrawArrowIndicator

		#region DrawArrowIndicator (7)

	    /// <summary>
	    /// Draws the arrow indicator
	    /// </summary>
	    /// <param name="direction">Direction of the scroll arrow.</param>
	    /// <param name="rect">Rectangle to draw within.</param>
	    /// <param name="maxSize">Maximum size to draw the arrow within.</param>
	    /// <param name="offsetSize">Offset size for 3d button.</param>
		/// <param name="baseOnSystemScrollBarSize">Indicates whether the size of the arrow should be based
		/// on the size of the scroll bar arrows.</param>
		/// <param name="isMinMax">Indicates whether this is man or max portion of the scroll bar which is odd
		/// looking in Windows 95 style.</param>
	    public void DrawArrowIndicator( ScrollButton direction, Rectangle rect, Size maxSize, Size offsetSize, bool baseOnSystemScrollBarSize, bool isMinMax )
	    {
            this.DrawArrowIndicator( direction, rect, maxSize, offsetSize, baseOnSystemScrollBarSize, isMinMax, false );
        }

	    /// <summary>
	    /// Draws the arrow indicator
	    /// </summary>
	    /// <param name="direction">Direction of the scroll arrow.</param>
	    /// <param name="rect">Rectangle to draw within.</param>
	    /// <param name="maxSize">Maximum size to draw the arrow within.</param>
	    /// <param name="offsetSize">Offset size for 3d button.</param>
		/// <param name="baseOnSystemScrollBarSize">Indicates whether the size of the arrow should be based
		/// on the size of the scroll bar arrows.</param>
		/// <param name="isMinMax">Indicates whether this is man or max portion of the scroll bar which is odd
		/// looking in Windows 95 style.</param>
		/// <param name="outlineOnly">Draws an arrow with just the outline indicating either direction.</param>
	    public void DrawArrowIndicator( ScrollButton direction, Rectangle rect, Size maxSize, Size offsetSize, bool baseOnSystemScrollBarSize, bool isMinMax, bool outlineOnly )
	    {
            Color baseIndicatorColor = this.AppearanceData.GetForeColor( this.Element.Enabled );
            // Outline-only draws with a transparent fill and keeps the fore colour for the edge.
            Color indicatorColor = outlineOnly
                                         ? Color.Transparent
                                         : baseIndicatorColor;

            // Caps each side to the system scroll bar size; for example, a 40x40 limit with
            // 17-pixel scroll bars becomes 17x17.
            if ( baseOnSystemScrollBarSize )
            {
                maxSize.Width = Math.Min( maxSize.Width, SystemInformation.VerticalScrollBarWidth );
                maxSize.Height = Math.Min( maxSize.Height, SystemInformation.HorizontalScrollBarHeight );
            }
            
            // The given rect positions the arrow, and maxSize limits its size.
            this.drawCache.DrawArrowIndicator( this.Graphics, rect, maxSize,
                direction, offsetSize, baseIndicatorColor, indicatorColor, isMinMax );
        }
        #endregion //DrawArrowIndicator (7)
    }
}
