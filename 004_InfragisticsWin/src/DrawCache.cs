using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Holds the graphics and the pens, brushes and fonts created while one element tree is drawn,
	/// and draws borders, button borders and arrows for the <see cref="UIElementDrawParams"/>.
	/// Everything it created is disposed with it.
	/// </summary>
	public class DrawCache : IDisposable
	{
		#region PenType

		/// <summary>
		/// The shade a pen takes from the color it is asked for.
		/// </summary>
		public enum PenType
		{
			/// <summary>The color itself.</summary>
			Solid = 0,
			/// <summary>A lighter shade of the color.</summary>
			Light = 1,
			/// <summary>The lightest shade of the color.</summary>
			LightLight = 2,
			/// <summary>A darker shade of the color.</summary>
			Dark = 3,
			/// <summary>The darkest shade of the color.</summary>
			DarkDark = 4,
			/// <summary>The color itself, for a border drawn over an invalid area.</summary>
			InvalidPen = 5,
			/// <summary>The bottom and right border of a raised button: the color itself.</summary>
			Office2000ButtonBottomRightBorders = 6,
			/// <summary>The top and left border of a pressed button: the color itself.</summary>
			Office2000ButtonPressedBorders = 7,
		}

		#endregion // PenType

		#region Members

		private Graphics graphics;
		private UIElement element;
		private bool isAlphaBlendingSupported;
		private bool doubleBuffer;
		private Hashtable pens = new Hashtable();
		private Hashtable brushes = new Hashtable();
		private ArrayList fonts = new ArrayList();

		#endregion // Members

		#region Constructor

		/// <summary>
		/// Creates a cache that draws on graphics for the element tree of element.
		/// </summary>
		public DrawCache( Graphics graphics, UIElement element, bool isAlphaBlendingSupported, bool doubleBuffer )
		{
			if ( graphics == null )
				throw new ArgumentNullException( "graphics" );

			this.graphics = graphics;
			this.element = element;
			this.isAlphaBlendingSupported = isAlphaBlendingSupported;
			this.doubleBuffer = doubleBuffer;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// True when the drawing goes to a printer.
		/// </summary>
		public bool IsPrint
		{
			get
			{
				ControlUIElementBase controlElement = this.element != null ? this.element.ControlElement : null;
				return controlElement != null && controlElement.IsPrint;
			}
		}

		/// <summary>
		/// True when alpha blended colors may be drawn.
		/// </summary>
		public bool IsAlphaBlendingSupported
		{
			get { return this.isAlphaBlendingSupported; }
		}

		/// <summary>
		/// True when the caller asked for double buffered drawing.
		/// </summary>
		public bool DoubleBuffer
		{
			get { return this.doubleBuffer; }
		}

		#endregion // Properties

		#region Graphics

		/// <summary>
		/// Elements draw in their control's client coordinates on the graphics they were given, so
		/// no viewport origin is moved.
		/// </summary>
		internal void SetViewportOrg( Rectangle elementRect, Rectangle clipRect )
		{
		}

		internal Graphics GetTransformedGraphics( ref UIElementDrawParams drawParams )
		{
			return this.graphics;
		}

		/// <summary>
		/// No native device context is handed out; callers then take one from the Graphics.
		/// </summary>
		internal IntPtr GetNativeDC( ref UIElementDrawParams drawParams )
		{
			return IntPtr.Zero;
		}

		#endregion // Graphics

		#region Fonts, brushes and pens

		/// <summary>
		/// Returns the element's control font changed by the appearance's font data.
		/// </summary>
		internal Font GetFont( ref UIElementDrawParams drawParams )
		{
			Control control = drawParams.Element != null ? drawParams.Element.Control : null;
			Font baseFont = control != null ? control.Font : Control.DefaultFont;

			Font font = drawParams.AppearanceData.CreateFont( baseFont );
			if ( font == null )
				return baseFont;

			this.fonts.Add( font );
			return font;
		}

		internal Brush GetBackBrush( Color color )
		{
			return this.GetBrush( color );
		}

		internal Brush GetTextBrush( Color color )
		{
			return this.GetBrush( color );
		}

		private Brush GetBrush( Color color )
		{
			Brush brush = (Brush)this.brushes[color];
			if ( brush == null )
			{
				brush = new SolidBrush( color );
				this.brushes[color] = brush;
			}

			return brush;
		}

		/// <summary>
		/// Returns a one pixel pen of the requested shade of color.
		/// </summary>
		public Pen GetPen( PenType penType, Color color )
		{
			switch ( penType )
			{
				case PenType.Light:
					color = ControlPaint.Light( color );
					break;
				case PenType.LightLight:
					color = ControlPaint.LightLight( color );
					break;
				case PenType.Dark:
					color = ControlPaint.Dark( color );
					break;
				case PenType.DarkDark:
					color = ControlPaint.DarkDark( color );
					break;
			}

			Pen pen = (Pen)this.pens[color];
			if ( pen == null )
			{
				pen = new Pen( color );
				this.pens[color] = pen;
			}

			return pen;
		}

		#endregion // Fonts, brushes and pens

		#region Button offsets

		/// <summary>
		/// Returns how far the image of a button moves while it is pressed.
		/// </summary>
		public static Size GetButtonImageOffset( UIElementButtonState buttonState, UIElementButtonStyle buttonStyle, UIElementButtonType buttonType )
		{
			return GetButtonImageOffset( buttonState, buttonStyle, buttonType, false );
		}

		/// <summary>
		/// Returns how far the image of a button moves while it is pressed; with largestOffset the
		/// offset of the pressed state is returned whatever the state, for sizing.
		/// </summary>
		public static Size GetButtonImageOffset( UIElementButtonState buttonState, UIElementButtonStyle buttonStyle, UIElementButtonType buttonType, bool largestOffset )
		{
			return GetButtonContentOffset( buttonState, buttonStyle, buttonType, largestOffset );
		}

		/// <summary>
		/// Returns how far the text of a button moves while it is pressed.
		/// </summary>
		public static Size GetButtonTextOffset( UIElementButtonState buttonState, UIElementButtonStyle buttonStyle, UIElementButtonType buttonType )
		{
			return GetButtonTextOffset( buttonState, buttonStyle, buttonType, false );
		}

		/// <summary>
		/// Returns how far the text of a button moves while it is pressed; with largestOffset the
		/// offset of the pressed state is returned whatever the state, for sizing.
		/// </summary>
		public static Size GetButtonTextOffset( UIElementButtonState buttonState, UIElementButtonStyle buttonStyle, UIElementButtonType buttonType, bool largestOffset )
		{
			return GetButtonContentOffset( buttonState, buttonStyle, buttonType, largestOffset );
		}

		private static Size GetButtonContentOffset( UIElementButtonState buttonState, UIElementButtonStyle buttonStyle, UIElementButtonType buttonType, bool largestOffset )
		{
			// Only the styles drawn sunken when pressed move their content.
			switch ( buttonStyle )
			{
				case UIElementButtonStyle.Default:
				case UIElementButtonStyle.Button:
				case UIElementButtonStyle.Button3D:
				case UIElementButtonStyle.Button3DOldStyle:
				case UIElementButtonStyle.ButtonSoft:
				case UIElementButtonStyle.ButtonSoftExtended:
				case UIElementButtonStyle.Popup:
				case UIElementButtonStyle.PopupBorderless:
				case UIElementButtonStyle.PopupSoft:
				case UIElementButtonStyle.PopupSoftBorderless:
					break;
				default:
					return Size.Empty;
			}

			if ( largestOffset || IsPressed( buttonState, buttonType ) )
				return new Size( 1, 1 );

			return Size.Empty;
		}

		private static bool IsPressed( UIElementButtonState buttonState, UIElementButtonType buttonType )
		{
			if ( ( buttonState & UIElementButtonState.MouseDownAndOver ) == UIElementButtonState.MouseDownAndOver )
				return true;

			return buttonType == UIElementButtonType.Toggle &&
				( buttonState & ( UIElementButtonState.StateButtonDown | UIElementButtonState.Indeterminate ) ) != 0;
		}

		#endregion // Button offsets

		#region DrawBackColor

		internal void DrawBackColor( Graphics graphics, ref AppearanceData appData, Rectangle elementRect, Rectangle invalidRect, bool enabled )
		{
			DrawUtility.DrawBackColor( graphics, ref appData, elementRect, invalidRect, enabled );
		}

		#endregion // DrawBackColor

		#region DrawBorders

		/// <summary>
		/// Draws the visible sides of a border style around rect.
		/// </summary>
		internal void DrawBorders( Graphics graphics, UIElementBorderStyle style, Border3DSide sides, Color borderColor,
			Color borderColor3DBase, Rectangle rect, Rectangle clipRect, bool flatMode )
		{
			if ( rect.Width <= 0 || rect.Height <= 0 || sides == 0 )
				return;

			if ( borderColor3DBase.IsEmpty )
				borderColor3DBase = SystemColors.Control;

			if ( flatMode )
			{
				switch ( style )
				{
					case UIElementBorderStyle.Inset:
					case UIElementBorderStyle.Raised:
					case UIElementBorderStyle.Etched:
						style = UIElementBorderStyle.Solid;
						borderColor = ControlPaint.Dark( borderColor3DBase );
						break;
				}
			}

			switch ( style )
			{
				case UIElementBorderStyle.Solid:
					this.DrawLines( graphics, rect, sides, borderColor, borderColor, DashStyle.Solid );
					break;
				case UIElementBorderStyle.Dotted:
					this.DrawLines( graphics, rect, sides, borderColor, borderColor, DashStyle.Dot );
					break;
				case UIElementBorderStyle.Dashed:
					this.DrawLines( graphics, rect, sides, borderColor, borderColor, DashStyle.Dash );
					break;
				case UIElementBorderStyle.Raised:
					this.Draw3DBorder( graphics, rect, sides, borderColor3DBase, true, true );
					break;
				case UIElementBorderStyle.Inset:
					this.Draw3DBorder( graphics, rect, sides, borderColor3DBase, false, true );
					break;
				case UIElementBorderStyle.RaisedSoft:
				case UIElementBorderStyle.RaisedSoftFill:
					this.Draw3DBorder( graphics, rect, sides, borderColor3DBase, true, false );
					break;
				case UIElementBorderStyle.InsetSoft:
					this.Draw3DBorder( graphics, rect, sides, borderColor3DBase, false, false );
					break;
				case UIElementBorderStyle.Etched:
					this.DrawLines( graphics, rect, sides, ControlPaint.Dark( borderColor3DBase ), ControlPaint.LightLight( borderColor3DBase ), DashStyle.Solid );
					rect.Inflate( -1, -1 );
					this.DrawLines( graphics, rect, sides, ControlPaint.LightLight( borderColor3DBase ), ControlPaint.Dark( borderColor3DBase ), DashStyle.Solid );
					break;
			}
		}

		/// <summary>
		/// Draws the visible sides of a button style around rect for the button's state.
		/// </summary>
		internal void DrawButtonBorders( Graphics graphics, UIElementButtonStyle buttonStyle, UIElementButtonState buttonState,
			Border3DSide sides, Color borderColor3DBase, Color borderColor, Rectangle rect, Rectangle clipRect, bool flatMode )
		{
			if ( rect.Width <= 0 || rect.Height <= 0 || sides == 0 )
				return;

			if ( borderColor3DBase.IsEmpty )
				borderColor3DBase = SystemColors.Control;

			buttonStyle = DrawUtility.AdjustedButtonStyle( buttonStyle, flatMode );

			bool pressed = ( buttonState & UIElementButtonState.MouseDownAndOver ) == UIElementButtonState.MouseDownAndOver ||
				( buttonState & ( UIElementButtonState.StateButtonDown | UIElementButtonState.Indeterminate ) ) != 0;
			bool hot = ( buttonState & ( UIElementButtonState.MouseOver | UIElementButtonState.Activated ) ) != 0 && 
				( buttonState & UIElementButtonState.Inactive ) == 0;

			switch ( buttonStyle )
			{
				case UIElementButtonStyle.Borderless:
					break;

				case UIElementButtonStyle.Button:
				case UIElementButtonStyle.Button3D:
				case UIElementButtonStyle.Button3DOldStyle:
					this.Draw3DBorder( graphics, rect, sides, borderColor3DBase, !pressed, true );
					break;

				case UIElementButtonStyle.ButtonSoft:
				case UIElementButtonStyle.ButtonSoftExtended:
					this.Draw3DBorder( graphics, rect, sides, borderColor3DBase, !pressed, false );
					break;

				case UIElementButtonStyle.Flat:
				case UIElementButtonStyle.WindowsXPCommandButton:
					this.DrawLines( graphics, rect, sides, borderColor, borderColor, DashStyle.Solid );
					break;

				case UIElementButtonStyle.FlatBorderless:
				case UIElementButtonStyle.FlatButton:
					if ( hot || pressed )
						this.DrawLines( graphics, rect, sides, borderColor, borderColor, DashStyle.Solid );
					break;

				case UIElementButtonStyle.Popup:
				case UIElementButtonStyle.PopupSoft:
					if ( hot || pressed )
						this.Draw3DBorder( graphics, rect, sides, borderColor3DBase, !pressed, false );
					else
						this.DrawLines( graphics, rect, sides, ControlPaint.Dark( borderColor3DBase ), ControlPaint.Dark( borderColor3DBase ), DashStyle.Solid );
					break;

				case UIElementButtonStyle.PopupBorderless:
				case UIElementButtonStyle.PopupSoftBorderless:
					if ( hot || pressed )
						this.Draw3DBorder( graphics, rect, sides, borderColor3DBase, !pressed, false );
					break;

				default:
					// The toolbar styles show a single line only while hot, pressed or checked.
					if ( hot || pressed )
						this.DrawLines( graphics, rect, sides, borderColor, borderColor, DashStyle.Solid );
					break;
			}
		}

		private void Draw3DBorder( Graphics graphics, Rectangle rect, Border3DSide sides, Color baseColor, bool raised, bool twoLines )
		{
			Color outerLight = twoLines ? ControlPaint.LightLight( baseColor ) : ControlPaint.Light( baseColor );
			Color outerDark = twoLines ? ControlPaint.DarkDark( baseColor ) : ControlPaint.Dark( baseColor );

			if ( raised )
				this.DrawLines( graphics, rect, sides, outerLight, outerDark, DashStyle.Solid );
			else
				this.DrawLines( graphics, rect, sides, outerDark, outerLight, DashStyle.Solid );

			if ( !twoLines )
				return;

			rect.Inflate( -1, -1 );
			if ( raised )
				this.DrawLines( graphics, rect, sides, ControlPaint.Light( baseColor ), ControlPaint.Dark( baseColor ), DashStyle.Solid );
			else
				this.DrawLines( graphics, rect, sides, ControlPaint.Dark( baseColor ), ControlPaint.Light( baseColor ), DashStyle.Solid );
		}

		/// <summary>
		/// Draws one pixel lines on the visible sides just inside rect: the top and left in
		/// topLeft, the bottom and right in bottomRight.
		/// </summary>
		private void DrawLines( Graphics graphics, Rectangle rect, Border3DSide sides, Color topLeft, Color bottomRight, DashStyle dashStyle )
		{
			if ( rect.Width <= 0 || rect.Height <= 0 )
				return;

			int right = rect.Right - 1;
			int bottom = rect.Bottom - 1;

			using ( Pen topLeftPen = new Pen( topLeft ) )
			using ( Pen bottomRightPen = new Pen( bottomRight ) )
			{
				topLeftPen.DashStyle = dashStyle;
				bottomRightPen.DashStyle = dashStyle;

				if ( ( sides & Border3DSide.Top ) != 0 )
					graphics.DrawLine( topLeftPen, rect.Left, rect.Top, right, rect.Top );
				if ( ( sides & Border3DSide.Left ) != 0 )
					graphics.DrawLine( topLeftPen, rect.Left, rect.Top, rect.Left, bottom );
				if ( ( sides & Border3DSide.Bottom ) != 0 )
					graphics.DrawLine( bottomRightPen, rect.Left, bottom, right, bottom );
				if ( ( sides & Border3DSide.Right ) != 0 )
					graphics.DrawLine( bottomRightPen, right, rect.Top, right, bottom );
			}
		}

		#endregion // DrawBorders

		#region DrawArrowIndicator

		/// <summary>
		/// Draws a triangle pointing in direction, centered in rect and no larger than maxSize,
		/// moved by offset. isMinMax adds a bar at the tip. A transparent indicatorColor draws only
		/// the outline, in baseColor.
		/// </summary>
		internal void DrawArrowIndicator( Graphics graphics, Rectangle rect, Size maxSize, ScrollButton direction, Size offset,
			Color baseColor, Color indicatorColor, bool isMinMax )
		{
			int width = Math.Min( rect.Width, maxSize.Width );
			int height = Math.Min( rect.Height, maxSize.Height );

			bool horizontal = direction == ScrollButton.Left || direction == ScrollButton.Right;
			bool towardStart = direction == ScrollButton.Left || direction == ScrollButton.Up;
			bool withBar = isMinMax;

			// The triangle's base runs across the arrow and is twice its depth.
			int depth = Math.Max( 1, ( horizontal ? Math.Min( width, height / 2 ) : Math.Min( height, width / 2 ) ) / 2 );
			int half = depth;

			int cx = rect.X + rect.Width / 2 + offset.Width;
			int cy = rect.Y + rect.Height / 2 + offset.Height;

			Point[] points;
			if ( horizontal )
			{
				int tip = towardStart ? cx - depth / 2 : cx + depth / 2;
				int back = towardStart ? tip + depth : tip - depth;
				points = new Point[] { new Point( tip, cy ), new Point( back, cy - half ), new Point( back, cy + half ) };
			}
			else
			{
				int tip = towardStart ? cy - depth / 2 : cy + depth / 2;
				int back = towardStart ? tip + depth : tip - depth;
				points = new Point[] { new Point( cx, tip ), new Point( cx - half, back ), new Point( cx + half, back ) };
			}

			SmoothingMode oldMode = graphics.SmoothingMode;
			graphics.SmoothingMode = SmoothingMode.None;
			try
			{
				if ( indicatorColor.A != 0 )
				{
					using ( Brush brush = new SolidBrush( indicatorColor ) )
						graphics.FillPolygon( brush, points );
				}

				using ( Pen pen = new Pen( indicatorColor.A != 0 ? indicatorColor : baseColor ) )
				{
					graphics.DrawPolygon( pen, points );

					if ( withBar )
					{
						if ( horizontal )
						{
							int x = towardStart ? points[0].X - 1 : points[0].X + 1;
							graphics.DrawLine( pen, x, cy - half, x, cy + half );
						}
						else
						{
							int y = towardStart ? points[0].Y - 1 : points[0].Y + 1;
							graphics.DrawLine( pen, cx - half, y, cx + half, y );
						}
					}
				}
			}
			finally
			{
				graphics.SmoothingMode = oldMode;
			}
		}

		#endregion // DrawArrowIndicator

		#region IDisposable

		/// <summary>
		/// Disposes the pens, brushes and fonts created for the drawing.
		/// </summary>
		public void Dispose()
		{
			foreach ( Pen pen in this.pens.Values )
				pen.Dispose();
			this.pens.Clear();

			foreach ( Brush brush in this.brushes.Values )
				brush.Dispose();
			this.brushes.Clear();

			foreach ( Font font in this.fonts )
				font.Dispose();
			this.fonts.Clear();
		}

		#endregion // IDisposable
	}
}
