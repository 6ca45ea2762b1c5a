using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Static helpers that the UI elements use to measure borders, align rectangles and fill
	/// backgrounds.
	/// </summary>
	public sealed class DrawUtility
	{
		private DrawUtility()
		{
		}

		#region Border widths

		/// <summary>
		/// Returns the width of each visible side for a border style.
		/// </summary>
		public static UIElementBorderWidths CalculateBorderWidths( UIElementBorderStyle style, Border3DSide sides )
		{
			return CalculateBorderWidths( style, sides, null );
		}

		/// <summary>
		/// Returns the width of each visible side for a border style drawn on the element.
		/// </summary>
		public static UIElementBorderWidths CalculateBorderWidths( UIElementBorderStyle style, Border3DSide sides, UIElement element )
		{
			int width;

			switch ( style )
			{
				case UIElementBorderStyle.Inset:
				case UIElementBorderStyle.Raised:
				case UIElementBorderStyle.Etched:
					width = 2;
					break;
				case UIElementBorderStyle.Solid:
				case UIElementBorderStyle.Dotted:
				case UIElementBorderStyle.Dashed:
				case UIElementBorderStyle.InsetSoft:
				case UIElementBorderStyle.RaisedSoft:
				case UIElementBorderStyle.RaisedSoftFill:
					width = 1;
					break;
				default:
					width = 0;
					break;
			}

			// A control in flat mode draws its 3D borders as a single line.
			if ( width > 1 && IsFlatMode( element ) )
				width = 1;

			return WidthsForSides( width, sides );
		}

		/// <summary>
		/// Returns the width of each visible side for a button style.
		/// </summary>
		/// <param name="buttonStyle">The button style.</param>
		/// <param name="buttonState">The state of the button.</param>
		/// <param name="sides">The visible sides.</param>
		/// <param name="element">The button element, or null.</param>
		/// <param name="largestWidths">True to return the widths the style can take in any state.</param>
		public static UIElementBorderWidths CalculateButtonBorderWidths( UIElementButtonStyle buttonStyle, UIElementButtonState buttonState,
			Border3DSide sides, UIElement element, bool largestWidths )
		{
			UIElementButtonStyle style = AdjustedButtonStyle( buttonStyle, element );
			int width;

			switch ( style )
			{
				case UIElementButtonStyle.Button:
				case UIElementButtonStyle.Button3D:
				case UIElementButtonStyle.Button3DOldStyle:
					width = 2;
					break;
				case UIElementButtonStyle.Borderless:
					width = 0;
					break;
				default:
					// The soft, flat, popup and toolbar styles draw one line; their borderless
					// variants keep the room for the line they show while the mouse is over them.
					width = 1;
					break;
			}

			return WidthsForSides( width, sides );
		}

		/// <summary>
		/// Returns the part of rect left inside the borders of a button style.
		/// </summary>
		public static Rectangle CalculateSmallestButtonClientRect( UIElementButtonStyle buttonStyle, Rectangle rect, UIElement element )
		{
			UIElementBorderWidths widths = CalculateButtonBorderWidths( buttonStyle, UIElementButtonState.Normal, Border3DSide.All, element, true );

			rect.X += widths.Left;
			rect.Y += widths.Top;
			rect.Width -= widths.Left + widths.Right;
			rect.Height -= widths.Top + widths.Bottom;

			if ( rect.Width < 0 )
				rect.Width = 0;
			if ( rect.Height < 0 )
				rect.Height = 0;

			return rect;
		}

		/// <summary>
		/// Resolves the Default style to Button, and the raised styles to Flat when the element's
		/// control is in flat mode.
		/// </summary>
		public static UIElementButtonStyle AdjustedButtonStyle( UIElementButtonStyle buttonStyle, UIElement element )
		{
			return AdjustedButtonStyle( buttonStyle, IsFlatMode( element ) );
		}

		/// <summary>
		/// Resolves the Default style to Button, and the raised styles to Flat in flat mode.
		/// </summary>
		internal static UIElementButtonStyle AdjustedButtonStyle( UIElementButtonStyle buttonStyle, bool flatMode )
		{
			if ( buttonStyle == UIElementButtonStyle.Default )
				buttonStyle = UIElementButtonStyle.Button;

			if ( flatMode )
			{
				switch ( buttonStyle )
				{
					case UIElementButtonStyle.Button:
					case UIElementButtonStyle.Button3D:
					case UIElementButtonStyle.Button3DOldStyle:
					case UIElementButtonStyle.ButtonSoft:
						return UIElementButtonStyle.Flat;
				}
			}

			return buttonStyle;
		}

		private static bool IsFlatMode( UIElement element )
		{
			ControlUIElementBase controlElement = element != null ? element.ControlElement : null;

			return controlElement != null && controlElement.UltraControl != null && controlElement.UltraControl.IsFlatMode;
		}

		private static UIElementBorderWidths WidthsForSides( int width, Border3DSide sides )
		{
			UIElementBorderWidths widths = new UIElementBorderWidths();

			if ( ( sides & Border3DSide.Left ) != 0 )
				widths.Left = width;
			if ( ( sides & Border3DSide.Top ) != 0 )
				widths.Top = width;
			if ( ( sides & Border3DSide.Right ) != 0 )
				widths.Right = width;
			if ( ( sides & Border3DSide.Bottom ) != 0 )
				widths.Bottom = width;

			return widths;
		}

		#endregion // Border widths

		#region Alignment

		/// <summary>
		/// Moves rect horizontally inside area; Default aligns to the left.
		/// </summary>
		public static void AdjustHAlign( HAlign hAlign, ref Rectangle rect, Rectangle area )
		{
			switch ( hAlign )
			{
				case HAlign.Center:
					rect.X = area.X + ( area.Width - rect.Width ) / 2;
					break;
				case HAlign.Right:
					rect.X = area.Right - rect.Width;
					break;
				default:
					rect.X = area.X;
					break;
			}
		}

		/// <summary>
		/// Moves rect vertically inside area; Default aligns to the top.
		/// </summary>
		public static void AdjustVAlign( VAlign vAlign, ref Rectangle rect, Rectangle area )
		{
			switch ( vAlign )
			{
				case VAlign.Middle:
					rect.Y = area.Y + ( area.Height - rect.Height ) / 2;
					break;
				case VAlign.Bottom:
					rect.Y = area.Bottom - rect.Height;
					break;
				default:
					rect.Y = area.Y;
					break;
			}
		}

		/// <summary>
		/// Turns alignments given along the text of a vertical element into screen alignments.
		/// Vertical text reads downward (its top faces right), or upward when rotated.
		/// </summary>
		public static void VerticalTranslateAlignment( ref HAlign hAlign, ref VAlign vAlign, bool rotated )
		{
			VAlign newVAlign;
			switch ( hAlign )
			{
				case HAlign.Center:
					newVAlign = VAlign.Middle;
					break;
				case HAlign.Right:
					newVAlign = rotated ? VAlign.Top : VAlign.Bottom;
					break;
				default:
					newVAlign = rotated ? VAlign.Bottom : VAlign.Top;
					break;
			}

			HAlign newHAlign;
			switch ( vAlign )
			{
				case VAlign.Middle:
					newHAlign = HAlign.Center;
					break;
				case VAlign.Bottom:
					newHAlign = rotated ? HAlign.Right : HAlign.Left;
					break;
				default:
					newHAlign = rotated ? HAlign.Left : HAlign.Right;
					break;
			}

			hAlign = newHAlign;
			vAlign = newVAlign;
		}

		/// <summary>
		/// Turns a text placement given along the text of a vertical element into the screen
		/// placement; Default is treated as RightOfImage.
		/// </summary>
		public static void VerticalTranslateTextPlacement( ref TextPlacement textPlacement, bool rotated )
		{
			switch ( textPlacement )
			{
				case TextPlacement.LeftOfImage:
					textPlacement = rotated ? TextPlacement.BelowImage : TextPlacement.AboveImage;
					break;
				case TextPlacement.AboveImage:
					textPlacement = rotated ? TextPlacement.LeftOfImage : TextPlacement.RightOfImage;
					break;
				case TextPlacement.BelowImage:
					textPlacement = rotated ? TextPlacement.RightOfImage : TextPlacement.LeftOfImage;
					break;
				default:
					textPlacement = rotated ? TextPlacement.AboveImage : TextPlacement.BelowImage;
					break;
			}
		}

		#endregion // Alignment

		#region Graphics, images and fonts

		private static Bitmap referenceBitmap = null;

		/// <summary>
		/// Returns a new Graphics for measuring, matching the control's when it has a window. The
		/// caller disposes it.
		/// </summary>
		public static Graphics CreateReferenceGraphics( Control control )
		{
			if ( control != null && control.IsHandleCreated && !control.IsDisposed )
			{
				try
				{
					return control.CreateGraphics();
				}
				catch ( Exception )
				{
				}
			}

			lock ( typeof( DrawUtility ) )
			{
				if ( referenceBitmap == null )
					referenceBitmap = new Bitmap( 1, 1 );

				return Graphics.FromImage( referenceBitmap );
			}
		}

		/// <summary>
		/// Returns the image of the appearance, looked up in imageList when it is an index.
		/// </summary>
		public static Image GetImageFromObject( AppearanceData appData, ImageList imageList )
		{
			return appData.GetImage( imageList );
		}

		/// <summary>
		/// True when the named font is installed with a regular style, so text can be shown in it.
		/// </summary>
		public static bool CanFontDisplayUnicodeText( string fontName )
		{
			if ( fontName == null || fontName.Length == 0 )
				return false;

			try
			{
				using ( FontFamily family = new FontFamily( fontName ) )
					return family.IsStyleAvailable( FontStyle.Regular );
			}
			catch ( ArgumentException )
			{
				return false;
			}
		}

		#endregion // Graphics, images and fonts

		#region DrawBackColor

		/// <summary>
		/// Fills the part of elementRect inside invalidRect with the appearance's back color,
		/// gradient or hatch, at the appearance's back color alpha.
		/// </summary>
		public static void DrawBackColor( Graphics graphics, ref AppearanceData appData, Rectangle elementRect, Rectangle invalidRect, bool enabled )
		{
			Rectangle fillRect = Rectangle.Intersect( elementRect, invalidRect );
			if ( fillRect.Width <= 0 || fillRect.Height <= 0 )
				return;

			Color backColor = appData.GetBackColor( enabled );
			if ( backColor.IsEmpty )
				return;

			int alpha;
			switch ( appData.BackColorAlpha )
			{
				case Alpha.Transparent:
					return;
				case Alpha.Opaque:
					alpha = 255;
					break;
				case Alpha.UseAlphaLevel:
					alpha = appData.AlphaLevel > 0 ? Math.Min( (int)appData.AlphaLevel, 255 ) : 255;
					break;
				default:
					alpha = backColor.A;
					break;
			}

			if ( alpha == 0 )
				return;

			backColor = Color.FromArgb( alpha * backColor.A / 255, backColor );
			Color backColor2 = appData.GetBackColor2( enabled );
			if ( !backColor2.IsEmpty )
				backColor2 = Color.FromArgb( alpha * backColor2.A / 255, backColor2 );

			Brush brush = null;
			try
			{
				GradientStyle gradient = appData.BackGradientStyle;
				BackHatchStyle hatch = appData.BackHatchStyle;

				if ( appData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) && gradient != GradientStyle.Default && gradient != GradientStyle.None
					&& elementRect.Width > 0 && elementRect.Height > 0 )
					brush = new LinearGradientBrush( elementRect, backColor, backColor2, GradientAngle( gradient ) );
				else if ( hatch != BackHatchStyle.Default && hatch != BackHatchStyle.None )
				{
					// The hatch lines take BackColor2 when it is set, else the fore color.
					Color hatchColor = appData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) ? backColor2 : appData.GetForeColor( enabled );
					if ( hatchColor.IsEmpty )
						hatchColor = SystemColors.ControlText;
					brush = new HatchBrush( AppearanceData.ConvertToHatchStyle( hatch ), hatchColor, backColor );
				}
				else
					brush = new SolidBrush( backColor );

				graphics.FillRectangle( brush, fillRect );
			}
			finally
			{
				if ( brush != null )
					brush.Dispose();
			}
		}

		private static float GradientAngle( GradientStyle gradient )
		{
			switch ( gradient )
			{
				case GradientStyle.Horizontal:
				case GradientStyle.HorizontalBump:
					return 0f;
				case GradientStyle.ForwardDiagonal:
					return 45f;
				case GradientStyle.BackwardDiagonal:
					return 135f;
				default:
					return 90f;
			}
		}

		#endregion // DrawBackColor
	}
}
