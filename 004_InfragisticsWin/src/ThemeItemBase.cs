using System;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using System.Security.Permissions;



namespace Infragistics.Win
{
	/// <summary>
	/// This class facilitates accessing a specific element or group of 
	/// elements within a theme.
	/// </summary>
	public class ThemeItemBase
	{
		/// <summary>
		/// Class list string passed to OpenThemeData when the handle is first requested; fixed for
		/// the lifetime of the item.
		/// </summary>
		private readonly string classList;
		/// <summary>
		/// Zero means no open theme handle; it is opened lazily and reset to zero by OnThemeChanged so
		/// the next access reopens it.
		/// </summary>
		private int themeHandle = 0;

		// constructor
		//
		internal ThemeItemBase( string classList )
		{
			this.classList = classList;
		}
		
		// Explicitly close the theme handle
		//
		internal void OnThemeChanged()
		{
			// Nothing to close; this also makes repeated calls harmless.
			if ( 0 == this.themeHandle ) return;
			// Any failure while closing is swallowed, and the handle is cleared regardless so a
			// stale handle is never reused.
			try
			{
				SecurityPermission p = 
					new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
				p.Assert();
				XPThemes.NativeMethods.CloseThemeData( this.themeHandle );
			}
			catch ( Exception )
			{}

			this.themeHandle = 0;
		}

		/// <summary>
		/// Theme handle for this item
		/// </summary>
		private int ThemeHandle
		{
			get
			{
				// With themes unsupported no handle is ever opened, so every caller sees zero and
				// falls back.
				if ( ! XPThemes.ThemesSupported ) return 0;
				// Opened once and cached; if OpenThemeData fails the field stays zero and the open
				// is retried on the next access.
				if ( this.themeHandle == 0 )
				{
					// Since the handle is only obtained once, we should only
					// assert once, not for each call
					//
					try
					{
						SecurityPermission p = 
							new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
						p.Assert();
						// Passing 0 as the window handle opens theme data not tied to any window.
						this.themeHandle = XPThemes.NativeMethods.OpenThemeData( 0, this.classList );
					}
					catch ( Exception )
					{}
				}
				return themeHandle;
			}
		}

		/// <summary>
		/// Returns the full background extent the theme needs for content of the given rectangle,
		/// or Rectangle.Empty when themes are off or any step fails.
		/// </summary>
		internal Rectangle BackgroundBounds( ref UIElementDrawParams drawParams, int partId, int stateId, Rectangle rect )
		{
			Graphics g = drawParams.Graphics;

			if ( ! XPThemes.ThemesSupported ) return Rectangle.Empty;

			int theme = this.ThemeHandle;
			if ( theme == 0 ) return Rectangle.Empty;

			IntPtr gdc = IntPtr.Zero;
			IntPtr nativeDC = IntPtr.Zero;

			try
			{
				SecurityPermission p = 
					new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
				p.Assert();

				// Only the location is mapped through the Graphics transform because the native
				// call works in device coordinates; scaling or rotation does not resize the
				// rectangle. For example a translate of (10,5) moves a rect at (2,3) to (12,8).
				Matrix m = g.Transform;
				if ( null != m )
				{
					Point[] pa = new Point[1];
					pa[0] = rect.Location;
					m.TransformPoints( pa );

					rect.Location = pa[0];
				}

				// A native DC owned by the draw params is used as is and never released here; only
				// a DC obtained from GetHdc is released in the finally block.
				nativeDC = drawParams.NativeDC;
                if (nativeDC == IntPtr.Zero)
                    gdc = g.GetHdc();
                else
                    gdc = nativeDC;

				if ( gdc == IntPtr.Zero ) return Rectangle.Empty;

				XPThemes.NativeMethods.RECT rc = new XPThemes.NativeMethods.RECT( rect );
				// The second RECT starts as a copy of the first and receives the result.
				XPThemes.NativeMethods.RECT rc2 = rc;
				XPThemes.NativeMethods.GetThemeBackgroundExtent( theme, gdc, partId, stateId, ref rc, ref rc2 );

				return new Rectangle( rc2.Left, rc2.Top, rc2.Right-rc2.Left,rc2.Bottom-rc2.Top);
			}
			catch ( Exception )
			{
				return Rectangle.Empty;
			}
			finally
			{
                // Releasing a DC the draw params own would break later drawing through them, so
                // only an HDC taken from the Graphics is released.
                if (gdc != IntPtr.Zero && nativeDC == IntPtr.Zero)
					g.ReleaseHdc( gdc );
			}
		}

		/// <summary>
		/// Returns the content area inside a themed background of the given rectangle, with the
		/// same transform and DC handling as BackgroundBounds; Rectangle.Empty on any failure.
		/// </summary>
		internal Rectangle GetRectThatScales( ref UIElementDrawParams drawParams, int partId, int stateId, Rectangle rect )
		{
			Graphics g = drawParams.Graphics;

			if ( ! XPThemes.ThemesSupported ) return Rectangle.Empty;

			int theme = this.ThemeHandle;
			if ( theme == 0 ) return Rectangle.Empty;

			IntPtr gdc = IntPtr.Zero;
			IntPtr nativeDC = IntPtr.Zero;

			try
			{
				SecurityPermission p = 
					new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
				p.Assert();

				Matrix m = g.Transform;
				if ( null != m )
				{
					Point[] pa = new Point[1];
					pa[0] = rect.Location;
					m.TransformPoints( pa );

					rect.Location = pa[0];
				}

				nativeDC = drawParams.NativeDC;
                if (nativeDC == IntPtr.Zero )
					gdc = g.GetHdc();
                else
                    gdc = nativeDC;

				if ( gdc == IntPtr.Zero ) return Rectangle.Empty;

				XPThemes.NativeMethods.RECT rc = new XPThemes.NativeMethods.RECT( rect );
				XPThemes.NativeMethods.RECT rc2 = rc;
				// The inner rectangle written into rc2 is converted from left/top/right/bottom to
				// a location and size.
				XPThemes.NativeMethods.GetThemeBackgroundContentRect( theme, gdc, partId, stateId, ref rc, ref rc2 );

				return new Rectangle( rc2.Left, rc2.Top, rc2.Right-rc2.Left,rc2.Bottom-rc2.Top);
			}
			catch ( Exception  )
			{
				return Rectangle.Empty;
			}
			finally
			{
                if (gdc != IntPtr.Zero && nativeDC == IntPtr.Zero)
					g.ReleaseHdc( gdc );
			}

		}

		/// <summary>
		/// Draws the background for this ThemeItem.
		/// </summary>
		/// <param name="drawParams">Draw parameters</param>
		/// <param name="partId">Part id within theme item to draw from</param>
		/// <param name="stateId">State id within theme item to draw from</param>
		/// <param name="rect">Area in which to draw the item</param>
		/// <param name="clipRect">Portion of the rect which should not be overwritten</param>
		/// <returns>True if successfully drawn</returns>
		internal bool DrawElement( ref UIElementDrawParams drawParams, int partId, int stateId, Rectangle rect, Rectangle clipRect )
		{
			Graphics g = drawParams.Graphics;

			if ( ! XPThemes.ThemesSupported ) return false;

			int theme = this.ThemeHandle;
			if ( theme == 0 ) return false;

			IntPtr gdc = IntPtr.Zero;
			IntPtr nativeDC = IntPtr.Zero;

			try
			{
				SecurityPermission p = 
					new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
				p.Assert();

				// Both rectangles are shifted by the same transform so the clip stays aligned with
				// the part.
				Matrix m = g.Transform;
				if ( null != m )
				{
					Point[] pa = new Point[2];
					pa[0] = rect.Location;
					pa[1] = clipRect.Location;
					m.TransformPoints( pa );

					rect.Location = pa[0];
					clipRect.Location = pa[1];
				}

				nativeDC = drawParams.NativeDC;
                if (nativeDC == IntPtr.Zero)
					gdc = g.GetHdc();
                else
                    gdc = nativeDC;

				if ( gdc == IntPtr.Zero ) return false;

				XPThemes.NativeMethods.RECT rc = new XPThemes.NativeMethods.RECT( rect );
				XPThemes.NativeMethods.RECT rc2 = new XPThemes.NativeMethods.RECT( clipRect );
				// The result of DrawThemeBackground is not checked; true means only that the call
				// was made without throwing.
				XPThemes.NativeMethods.DrawThemeBackground( theme, gdc, partId, stateId, ref rc, ref rc2  );
				return true;
			}
			catch ( Exception  )
			{
				return false;
			}
			finally
			{
                if (gdc != IntPtr.Zero && nativeDC == IntPtr.Zero)
					g.ReleaseHdc( gdc );
			}
		}

		/// <summary>
		/// Draws the background for this ThemeItem on the specified graphics.
		/// </summary>
		/// <param name="g">The graphics on which to draw</param>
		/// <param name="partId">Part id within theme item to draw from</param>
		/// <param name="stateId">State id within theme item to draw from</param>
		/// <param name="rect">Area in which to draw the item</param>
		/// <param name="clipRect">Portion of the rect which should not be overwritten</param>
		/// <returns>True if successfully drawn</returns>
		internal bool DrawElement( Graphics g, int partId, int stateId, Rectangle rect, Rectangle clipRect )
		{
			// Unlike the draw-params overload, this one takes a bare Graphics and therefore always gets and
			// releases its own HDC.
			if ( g == null ) throw new ArgumentNullException();

			if ( ! XPThemes.ThemesSupported ) return false;

			int theme = this.ThemeHandle;
			if ( theme == 0 ) return false;

			IntPtr gdc = IntPtr.Zero;
			try
			{
				SecurityPermission p = 
					new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
				p.Assert();

				Matrix m = g.Transform;
				if ( null != m )
				{
					Point[] pa = new Point[2];
					pa[0] = rect.Location;
					pa[1] = clipRect.Location;
					m.TransformPoints( pa );

					rect.Location = pa[0];
					clipRect.Location = pa[1];
				}

				gdc = g.GetHdc();
				if ( gdc == IntPtr.Zero ) return false;

				XPThemes.NativeMethods.RECT rc = new XPThemes.NativeMethods.RECT( rect );
				XPThemes.NativeMethods.RECT rc2 = new XPThemes.NativeMethods.RECT( clipRect );
				XPThemes.NativeMethods.DrawThemeBackground( theme, gdc, partId, stateId, ref rc, ref rc2  );
				return true;
			}
			catch ( Exception  )
			{
				return false;
			}
			finally
			{
				if ( gdc != IntPtr.Zero )
					g.ReleaseHdc( gdc );
			}
		}

		/// <summary>
		/// Draws text with Visual Styles. Note this method uses the DrawParams passed to it and 
		/// obtains a native HDC from the DrawParams (this will get disposed by the drawparams)
		/// </summary>
		/// <param name="drawParams">Draw parameters</param>
		/// <param name="text">Text to be drawn</param>
		/// <param name="glowText">Whether the text should glow</param>
		/// <param name="textFormat">Format for the text</param>
		/// <param name="partId">Part id within theme item to draw from</param>
		/// <param name="stateId">State id within theme item to draw from</param>
		/// <param name="rect">Area in which to draw the item</param>
		/// <returns>True if text was drawn successfully, false otherwise</returns>
		internal bool DrawText( ref UIElementDrawParams drawParams, string text, bool glowText, StringFormat textFormat, int partId, int stateId, Rectangle rect )
		{
			// if there is no text, then don't attempt to draw it.
			if ( text == null )
				return true;

			// A null text counts as success before any theme check, so callers can pass missing
			// text without a false result.
			Graphics g = drawParams.Graphics;
			if ( ! XPThemes.ThemesSupported ) return false;

			int theme = this.ThemeHandle;
			if ( theme == 0 ) return false;

			// don't call the api function if there is no text
			if ( text.Length == 0 )
				return true;

			IntPtr gdc = IntPtr.Zero;
			IntPtr nativeDC = IntPtr.Zero;
			try
			{
				SecurityPermission p = 
					new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
				p.Assert();

				Matrix m = g.Transform;
				if ( null != m )
				{
					// The array has two slots but only the first is set and read; the second is
					// transformed as an empty point and ignored.
					Point[] pa = new Point[2];
					pa[0] = rect.Location;
					m.TransformPoints( pa );

					rect.Location = pa[0];
				}

				nativeDC = drawParams.NativeDC;
				if ( nativeDC == IntPtr.Zero )
					gdc = g.GetHdc();
                else
                    gdc = nativeDC;

				if ( gdc == IntPtr.Zero ) return false;

				XPThemes.NativeMethods.RECT rc = new XPThemes.NativeMethods.RECT( rect );
				
				// set the options for the text
				XPThemes.NativeMethods.DT dttFlags = 0;
				// With no StringFormat no DTT flags are set and the theme's default layout
				// applies.
				if ( null != textFormat )
				{
					System.Drawing.StringFormatFlags flags = textFormat.FormatFlags;

					if ( ( flags & StringFormatFlags.LineLimit ) == StringFormatFlags.LineLimit )
						dttFlags |= XPThemes.NativeMethods.DT.EDITCONTROL;

					if ( ( flags & StringFormatFlags.NoWrap ) == StringFormatFlags.NoWrap )
						dttFlags |=	XPThemes.NativeMethods.DT.SINGLELINE;
					
					bool rtlLayout = ( flags & StringFormatFlags.DirectionRightToLeft ) == StringFormatFlags.DirectionRightToLeft;

					if ( rtlLayout )
						dttFlags |=	XPThemes.NativeMethods.DT.RTLREADING;

					switch ( textFormat.Alignment )
					{
						case StringAlignment.Center:
							dttFlags |= XPThemes.NativeMethods.DT.CENTER;
							break;

						// In right-to-left layout the far edge is the left, so Far maps to left
						// and Near maps to right.
						case StringAlignment.Far:
                            if (rtlLayout)
                                dttFlags |= XPThemes.NativeMethods.DT.LEFT;
                            else
                                dttFlags |= XPThemes.NativeMethods.DT.RIGHT;
							break;

						case StringAlignment.Near:
                            if (rtlLayout)
                                dttFlags |= XPThemes.NativeMethods.DT.RIGHT;
                            else
                                dttFlags |= XPThemes.NativeMethods.DT.LEFT;
							break;
					}

					System.Drawing.Text.HotkeyPrefix hkp = textFormat.HotkeyPrefix;
					// HotkeyPrefix.Show adds no flag, so '&' marks an underlined mnemonic by
					// default.
					if ( hkp == System.Drawing.Text.HotkeyPrefix.None )
						dttFlags |= XPThemes.NativeMethods.DT.NOPREFIX;
					else if ( hkp == System.Drawing.Text.HotkeyPrefix.Hide )
						dttFlags |= XPThemes.NativeMethods.DT.HIDEPREFIX;

					switch ( textFormat.LineAlignment )
					{
						case StringAlignment.Center:
							dttFlags |= XPThemes.NativeMethods.DT.VCENTER;
							break;

						case StringAlignment.Near:
							dttFlags |= XPThemes.NativeMethods.DT.TOP;
							break;

						case StringAlignment.Far:
							dttFlags |= XPThemes.NativeMethods.DT.BOTTOM;
							break;
					}

					// Only the listed trimming modes add a flag; any other leaves text clipped to
					// the rectangle with no ellipsis.
					switch ( textFormat.Trimming )
					{
						case StringTrimming.None:
							dttFlags |= XPThemes.NativeMethods.DT.NOCLIP;
							break;

						case StringTrimming.EllipsisPath:
							dttFlags |= XPThemes.NativeMethods.DT.PATH_ELLIPSIS;
							break;

						case StringTrimming.EllipsisWord:
							dttFlags |= XPThemes.NativeMethods.DT.WORD_ELLIPSIS;
							break;

						case StringTrimming.Word:
							dttFlags |= XPThemes.NativeMethods.DT.WORDBREAK;
							break;

						case StringTrimming.EllipsisCharacter:
							dttFlags |= XPThemes.NativeMethods.DT.END_ELLIPSIS;
							break;
					}
				}

				// This value is 0 when glowText is true and 1 when false; the meaning the native
				// call gives to each is fixed by that call.
				int glow = glowText ? 0 : 1;

				XPThemes.NativeMethods.DrawThemeText( theme, gdc, partId, stateId, text, text.Length, (int)dttFlags, glow, ref rc );
				
				return true;
			}
			catch ( Exception  )
			{
				return false;
			}
			finally
			{
                if (gdc != IntPtr.Zero && nativeDC == IntPtr.Zero)
					g.ReleaseHdc( gdc );
			}
		}

		/// <summary>
		/// Draws a themed edge inside rect; the adjusted outer rectangle the native call writes
		/// back is discarded.
		/// </summary>
		internal bool DrawThemeEdge( ref UIElementDrawParams drawParams, int partId, int stateId, Rectangle rect, XPThemes.NativeMethods.BDR flags, XPThemes.NativeMethods.BF adjustFlags )
		{
			Graphics g = drawParams.Graphics;
			if ( ! XPThemes.ThemesSupported ) return false;

			int theme = this.ThemeHandle;
			if ( theme == 0 ) return false;

			IntPtr gdc = IntPtr.Zero;
			IntPtr nativeDC = IntPtr.Zero;

			try
			{
				SecurityPermission p = 
					new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
				p.Assert();

				Matrix m = g.Transform;
				if ( null != m )
				{
					Point[] pa = new Point[2];
					pa[0] = rect.Location;
					m.TransformPoints( pa );

					rect.Location = pa[0];
				}

				nativeDC = drawParams.NativeDC;
                if (nativeDC == IntPtr.Zero)
					gdc = g.GetHdc();
                else
                    gdc = nativeDC;

				if ( gdc == IntPtr.Zero ) return false;

				XPThemes.NativeMethods.RECT rc = new XPThemes.NativeMethods.RECT( rect );
				XPThemes.NativeMethods.RECT outerRect;
				outerRect = new XPThemes.NativeMethods.RECT();
				XPThemes.NativeMethods.DrawThemeEdge( theme, gdc, partId, stateId, ref rc, (uint)flags, (uint)adjustFlags, ref outerRect );
				
				return true;
			}
			catch ( Exception  )
			{
				return false;
			}
			finally
			{
                if (gdc != IntPtr.Zero && nativeDC == IntPtr.Zero)
					g.ReleaseHdc( gdc );
			}
		}

		/// <summary>
		/// Get the part size
		/// </summary>
		/// <param name="drawParams">Draw parameters</param>
		/// <param name="partId">Part id within theme item to draw from</param>
		/// <param name="stateId">State id within theme item to draw from</param>
		/// <returns>Size of part in pixels</returns>
		internal Size GetSize( ref UIElementDrawParams drawParams, int partId, int stateId )
		{
			// Returns the part's drawn size (TS_DRAW) in pixels, or Size.Empty when themes are off
			// or the call fails.
			Graphics g = drawParams.Graphics;
			if ( ! XPThemes.ThemesSupported ) return Size.Empty;

			int theme = this.ThemeHandle;
			if ( theme == 0 ) return Size.Empty;

			IntPtr gdc = IntPtr.Zero;
			IntPtr nativeDC = IntPtr.Zero;
		
			try
			{
				SecurityPermission p = 
					new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
				p.Assert();

                nativeDC = drawParams.NativeDC;
                if (nativeDC == IntPtr.Zero)
					gdc = g.GetHdc();
                else
                    gdc = nativeDC;

				if ( gdc == IntPtr.Zero ) return Size.Empty;

				XPThemes.NativeMethods.SIZE sz;
				sz = new XPThemes.NativeMethods.SIZE();
				// IntPtr.Zero passes no bounding rectangle, so the size is not constrained by a
				// target area.
				XPThemes.NativeMethods.GetThemePartSize( theme, gdc, partId, stateId, IntPtr.Zero, XPThemes.NativeMethods.THEMESIZE.DRAW, ref sz );
				
				return new Size( sz.Width, sz.Height );
			}
			catch ( Exception  )
			{
				return Size.Empty;
				
			}
			finally
			{
                if (gdc != IntPtr.Zero && nativeDC == IntPtr.Zero)
					g.ReleaseHdc( gdc );
			}
		}

		/// <summary>
		/// Get the part size
		/// </summary>
		/// <param name="g">Graphics to which the part will be drawn</param>
		/// <param name="partId">Part id within theme item to draw from</param>
		/// <param name="stateId">State id within theme item to draw from</param>
		/// <returns>Size of part in pixels</returns>
		internal Size GetSize( Graphics g, int partId, int stateId )
		{
			// Unlike the draw-params overload this one rejects a null Graphics up front instead of
			// failing inside the try.
			if ( null == g )
				throw new System.ArgumentNullException( Shared.SR.GetString("LE_ArgumentNullException_175") );

			if ( ! XPThemes.ThemesSupported ) return Size.Empty;

			int theme = this.ThemeHandle;
			if ( theme == 0 ) return Size.Empty;

			IntPtr gdc = IntPtr.Zero;
			try
			{
				SecurityPermission p = 
					new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
				p.Assert();

				gdc = g.GetHdc();
				if ( gdc == IntPtr.Zero ) return Size.Empty;

				XPThemes.NativeMethods.SIZE sz;
				sz = new XPThemes.NativeMethods.SIZE();
				XPThemes.NativeMethods.GetThemePartSize( theme, gdc, partId, stateId, IntPtr.Zero, XPThemes.NativeMethods.THEMESIZE.DRAW, ref sz );
				
				return new Size( sz.Width, sz.Height );
			}
			catch ( Exception  )
			{
				return Size.Empty;
				
			}
			finally
			{
				if ( gdc != IntPtr.Zero )
					g.ReleaseHdc( gdc );
			}
		}

		/// <summary>
		/// Draws a theme part into an offscreen bitmap of the part's size
		/// using smoothing and stretches the result into the specified area.
		/// </summary>
		/// <param name="drawParams">Draw parameters</param>
		/// <param name="partId">Part id within theme item to draw from</param>
		/// <param name="stateId">State id within theme item to draw from</param>
		/// <param name="rect">Area in which to draw the item</param>
		/// <returns>True if successfully drawn</returns>
		internal bool DrawElementThatScales(ref UIElementDrawParams drawParams, int partId, int stateId, Rectangle rect )
		{
			// create an offscreen bitmap so we can draw the part with smoothing using
			// the part's real size and then stretch it into the destination.
			Bitmap bmp = null;
			Graphics gDest = null;
			Size sz = this.GetSize( ref drawParams, partId, stateId );
			try
			{
				Rectangle r = new Rectangle( 0, 0, sz.Width, sz.Height );
				// The bitmap takes its resolution from the destination Graphics so the stretched
				// image matches its DPI.
				bmp = new Bitmap( r.Width, r.Height, drawParams.Graphics );
                    
				gDest = Graphics.FromImage( bmp );
				gDest.SmoothingMode = SmoothingMode.AntiAlias;
				gDest.CompositingQuality = CompositingQuality.HighQuality;
				bool ret = this.DrawElement( gDest, partId, stateId, r, r );

				// The image is copied even if DrawElement returned false, so a blank bitmap may
				// be stretched into rect.
				drawParams.Graphics.DrawImage( bmp, rect.Left, rect.Top, rect.Width, rect.Height );

				return ret;
			}
			catch
			{
				return false;
			}
			finally
			{
                // The Graphics is disposed before the bitmap it draws on.
                if (gDest != null)
					gDest.Dispose();

				if ( null != bmp )
					bmp.Dispose();
			}
		}

		/// <summary>
		/// Returns the theme color for the specified colorId
		/// </summary>
		/// <param name="partId">Part id within theme item to draw from</param>
		/// <param name="stateId">State id within theme item to draw from</param>
		/// <param name="colorId">ThemeColorProperty value representing the requested color</param>
		/// <returns>Color</returns>
		internal Color GetColor( int partId, int stateId, ThemeColorProperty colorId )
		{
			// Color.Empty signals no theme color, so callers can test for it and use a fallback.
			if ( ! XPThemes.ThemesSupported ) return Color.Empty;

			int theme = this.ThemeHandle;
			
			int color = 0;

			if ( theme == 0 ) return Color.Empty;

			try
			{
				SecurityPermission p = 
					new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
				p.Assert();

				XPThemes.NativeMethods.GetThemeColor( theme, partId, stateId, (int)colorId, ref color );
				// GetThemeColor returns a Win32 COLORREF, which FromWin32 converts; if the call
				// fails without throwing, color stays 0 and is converted like any other value.
				return System.Drawing.ColorTranslator.FromWin32( color );
			}
			catch
			{
				return Color.Empty;
			}
		}
	}
}
