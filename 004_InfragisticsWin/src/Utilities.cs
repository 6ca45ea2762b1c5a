namespace Infragistics.Win
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Drawing.Imaging;
	using System.Text;
	using System.Resources;
	using System.Reflection;
	using System.Windows.Forms;
	using System.Runtime.CompilerServices;
	using System.Security.Permissions;
	using System.Security;
	using Microsoft.Win32;

	/// <summary>
	/// Provides Utility methods associated with Infragistics.Win assembly
	/// </summary>
	public class Utilities
	{
		#region Private Variables and Constants

		/// <summary>
		/// Filled once, lazily. It stays null when the unmanaged code permission cannot be
		/// asserted.
		/// </summary>
		private static LocalizedKeyDescription[] localizedKeyDescriptions = null;

		// Default separator between the key descriptions of a shortcut.
		//
		private const char KeySeparator = '+';

		#endregion Private Variables and Constants

		#region LocalizedKeyDescriptions

		/// <summary>
		/// If the assert fails, this returns null and the fallback is tried again on every call;
		/// once filled, the cached array is returned without locking.
		/// </summary>
		private static LocalizedKeyDescription[] LocalizedKeyDescriptions
		{
			get
			{
				if ( null != localizedKeyDescriptions )
					return localizedKeyDescriptions;

				lock ( typeof( LocalizedKeyDescription ) )
				{
					// The key names can only be retrieved with unmanaged code permission.
					//
					try
					{
						new SecurityPermission( SecurityPermissionFlag.UnmanagedCode ).Assert();
					}
					catch
					{
						return null;
					}

					// Only these keys can be parsed from localized names; other keys parse to
					// Shortcut.None.
					Keys[] keys = new Keys[]
					{
						Keys.Menu, Keys.ControlKey, Keys.ShiftKey, Keys.Back, Keys.Delete, Keys.Insert,
						Keys.D0, Keys.D1, Keys.D2, Keys.D3, Keys.D4, Keys.D5, Keys.D6, Keys.D7, Keys.D8, Keys.D9,
						Keys.A, Keys.B, Keys.C, Keys.D, Keys.E, Keys.F, Keys.G, Keys.H, Keys.I, Keys.J, Keys.K, Keys.L, Keys.M,
						Keys.N, Keys.O, Keys.P, Keys.Q, Keys.R, Keys.S, Keys.T, Keys.U, Keys.V, Keys.W, Keys.X, Keys.Y, Keys.Z,
						Keys.F1, Keys.F2, Keys.F3, Keys.F4, Keys.F5, Keys.F6, Keys.F7, Keys.F8, Keys.F9, Keys.F10, Keys.F11, Keys.F12
					};

					localizedKeyDescriptions = new LocalizedKeyDescription[ keys.Length ];

					for ( int i = 0; i < keys.Length; i++ )
						localizedKeyDescriptions[ i ] = new LocalizedKeyDescription( keys[ i ], GetKeyName( keys[ i ] ) );
				}

				return localizedKeyDescriptions;
			}
		}

		#endregion LocalizedKeyDescriptions

		#region Serialize/Deserialize Keys

		/// <summary>
		/// Parses the string representation of a <see cref="System.Windows.Forms.Shortcut"/>.
		/// </summary>
		/// <param name="shortcutString">String representation of the shortcut</param>
		/// <returns>Returns a <see cref="Shortcut"/> enum value.</returns>
		public static Shortcut ParseShortcutString( string shortcutString )
		{
            return ParseShortcutString(shortcutString, KeySeparator);
		}


		/// <summary>
		/// Parses the string representation of a <see cref="System.Windows.Forms.Shortcut"/>.
		/// </summary>
		/// <param name="shortcutString">String representation of the shortcut</param>
		/// <param name="separator">Separator character that separates the key descriptions in the <paramref name="shortcutString"/>.</param>
		/// <returns>Returns a <see cref="Shortcut"/> enum value.</returns>
		public static Shortcut ParseShortcutString( string shortcutString, char separator )
		{
			// Without localized key descriptions parse the string as the enum name.
			//
			if ( null == LocalizedKeyDescriptions )
			{
				string tmpStr;

				try
				{
					// In the fallback, the separators are removed so that "Ctrl+A" becomes "CtrlA"
					// and is parsed as a Shortcut name, case-insensitively.
					tmpStr = shortcutString.Replace( separator.ToString(), string.Empty );
					return (Shortcut) Enum.Parse( typeof( Shortcut ), tmpStr, true );
				}
				catch
				{
					return Shortcut.None;
				}
			}

			// The string is split into at most 3 parts, so a third part keeps any further
			// separators and then fails the name lookup.
			string[] keyDescs = shortcutString.Split( new char[] { separator }, 3 );
			Shortcut shortcut = Shortcut.None;
			Keys key;

			foreach ( string description in keyDescs )
			{
				key = Keys.None;

				// Compare without regard to case.
				foreach ( LocalizedKeyDescription tmpDesc in LocalizedKeyDescriptions )
				{
					if ( 0 == string.Compare( description, tmpDesc.Description, true ) )
					{
						key = tmpDesc.Key;
						break;
					}
				}

				// Any unrecognized part makes the whole shortcut None.
				if ( key == Keys.None )
					return Shortcut.None;

				switch ( key )
				{
					case Keys.ControlKey:										
						// Modifier keys become their modifier flag rather than their key code.
						shortcut |= (Shortcut)Keys.Control;
						continue;

					case Keys.ShiftKey:
						shortcut |= (Shortcut)Keys.Shift;
						continue;

					case Keys.Menu:
						shortcut |= (Shortcut)Keys.Alt;
						continue;

					default:
						break;
				}

				shortcut |= (Shortcut)key;
			}

			// Combinations that are not Shortcut members, such as a modifier alone, become None.
			if ( !Enum.IsDefined( typeof( Shortcut ), shortcut ) )
				return Shortcut.None;

			return shortcut;
		}
		
		/// <summary>
		/// Returns the string representation of the shortcut.
		/// </summary>
		/// <param name="shortcut"><see cref="Shortcut"/> enum value representing the shortcut</param>
		/// <returns>The description of the shortcut.</returns>
		public static string GetLocalizedShortcutString( Shortcut shortcut )
		{

            return GetLocalizedShortcutString(shortcut, KeySeparator);
		}

		/// <summary>
		/// Returns the string representation of the shortcut.
		/// </summary>
		/// <param name="shortcut"><see cref="Shortcut"/> enum value representing the shortcut</param>
		/// <param name="separator">Separator character that separates the key descriptions in the resulting string.</param>
		/// <returns>The description of the shortcut.</returns>
		public static string GetLocalizedShortcutString( Shortcut shortcut, char separator )
		{
			if ( Shortcut.None == shortcut )
				return string.Empty;

			// Shortcut values use the same bit layout as Keys, so the cast keeps the modifiers.
			return GetLocalizedKeyString( (Keys)(uint)shortcut, separator );
		}

		/// <summary>
		/// Returns the string representation of the key data.
		/// </summary>
		/// <param name="keys"><see cref="Keys"/> enum value representing the key data</param>
		/// <returns>The localized description of the keys.</returns>
        public static string GetLocalizedKeyString(Keys keys)
        {

            return GetLocalizedKeyString(keys, KeySeparator);
		}

		/// <summary>
		/// Returns the string representation of the key data.
		/// </summary>
		/// <param name="keys"><see cref="Keys"/> enum value representing the key data</param>
		/// <param name="separator">Separator character that separates the key descriptions in the resulting string.</param>
		/// <returns>The localized description of the keys.</returns>
		public static string GetLocalizedKeyString( Keys keys, char separator )
		{
			bool bAlt = 0 != ((long)keys & (long)Keys.Alt);
			bool bControl = 0 != ((long)keys & (long)Keys.Control);
			bool bShift = 0 != ((long)keys & (long)Keys.Shift);

			// This keeps the low 16 key-code bits. For example, Control|A (0x20041) becomes 0x41.
			long nKey = (long)(int)keys & (long)Keys.KeyCode; // remove all modifiers

			Keys k = (Keys)Enum.ToObject( typeof( Keys ), nKey );

			bool bWin2KSupport = false;

			try
			{
				// When the assert fails, names fall back to the enum names, such as "Menu" for
				// Alt, instead of the system's localized names.
				new SecurityPermission( SecurityPermissionFlag.UnmanagedCode ).Assert();

				bWin2KSupport = true;
			}
			catch
			{
			}

			StringBuilder text = new StringBuilder();

			// A modifier is not printed twice when the key itself is that modifier.
			if ( bAlt && ( k != Keys.Menu ) )
			{
				if ( bWin2KSupport )
					text.Append( GetKeyName( Keys.Menu ) );
				else
					text.Append( Keys.Menu.ToString() );

				text.Append( separator );
			}
			if ( bControl && ( k != Keys.ControlKey ) )
			{
				if ( bWin2KSupport )
					text.Append( GetKeyName( Keys.ControlKey ) );
				else
					text.Append( Keys.ControlKey.ToString() );

				text.Append( separator );
			}
			if ( bShift && ( k != Keys.ShiftKey ) )
			{
				if ( bWin2KSupport )
					text.Append( GetKeyName( Keys.ShiftKey ) );
				else
					text.Append( Keys.ShiftKey.ToString() );

				text.Append( separator );
			}

			if ( bWin2KSupport )
				text.Append( GetKeyName( k ) );
			else
				text.Append( k.ToString() );

			return text.ToString();
		}
		
		private static string GetKeyName( Keys key )
		{
			string keyName = GetKeyDescription( key );

			// An empty name from the system falls back to the enum name.
			if ( keyName == string.Empty )
				return key.ToString();

			return keyName;
		}

		private static string GetKeyDescription( Keys key )
		{
			// Modifier bits are removed before mapping, because MapVirtualKey takes a bare virtual
			// key.
			long nKey = (long)key & (long)Keys.KeyCode;

            StringBuilder sb = new StringBuilder(256);

			// The scan code goes into bits 16-23 of the lParam that GetKeyNameText expects.
			long lp;
			try
			{
				lp = (long)UnsafeNativeMethods.MapVirtualKey( (uint)nKey, 0 );
			}
			catch ( TypeLoadException )
			{
				// Where the system has no user32 key names (Mono), GetKeyName falls back to the
				// enum name.
				return string.Empty;
			}
			lp <<= 16;

			//playing around in this area is a _bad_idea_ and may lead
			//to lost time and money.  This logic is not explained in
			//MSDN at all.  I played with this until I got what I
			//expected.  That means you should check and test each key
			//after making a change, all the way through xlat reach.
			if ( nKey == (long)Keys.Delete || nKey == (long)Keys.Insert ||
				nKey == (long)Keys.NumLock || ( nKey >= (long)Keys.PageUp &&
				nKey <= (long)Keys.Down ) )
			{
				// Bit 24 marks an extended key; without it these keys are named as their
				// numeric-keypad versions.
				lp |= 1L << 24;
			}

			UnsafeNativeMethods.GetKeyNameText( (int)lp, sb, 256 );

			return sb.ToString();
		}

		#endregion // Serialize/Deserialize Keys


        #region CopyGraphics

        /// <summary>
        /// Copy the image from one graphics object to another.
        /// </summary>
        /// <param name="destGraphics">Destination</param>
        /// <param name="destLocation">Where to copy to on the destination</param>
        /// <param name="sourceGraphics">Source</param>
        /// <param name="sourceRect">Area on the source object copy</param>
        /// <returns>true if success</returns>
        public static bool CopyGraphics(Graphics destGraphics, Point destLocation,
                                        Graphics sourceGraphics, Rectangle sourceRect)
        {
            try
            {
                // An assert failure falls into the catch and returns false.
                new SecurityPermission(SecurityPermissionFlag.UnmanagedCode).Assert();

                IntPtr hDC       = IntPtr.Zero;
                IntPtr hDCTarget = IntPtr.Zero;

                try
                {
                    hDC       = sourceGraphics.GetHdc();
                    // Both device contexts are held at once; each is released in finally only if
                    // it was obtained.
                    hDCTarget = destGraphics.GetHdc();

                    // Copy the source to the target (SRCCOPY raster operation)
                    //
                    UnsafeNativeMethods.BitBlt(
                        hDCTarget,
                        destLocation.X, destLocation.Y,
                        sourceRect.Width, sourceRect.Height,
                        hDC,
                        sourceRect.Left, sourceRect.Top,
                        0x00CC0020);
                }
                finally
                {
                    if (hDC != IntPtr.Zero)
                        sourceGraphics.ReleaseHdc(hDC);

                    if (hDCTarget != IntPtr.Zero)
                        destGraphics.ReleaseHdc(hDCTarget);
                }

                // Skipped when an exception is thrown; the assert then lasts until this frame
                // ends.
                CodeAccessPermission.RevertAssert();
			}
			catch
			{
			    return false;
			} // try-catch

			return true;

		} // CopyGraphics

		#endregion //CopyGraphics

		#region CaptureScreen

		/// <summary>
		/// Capture an area of the screen into a bitmap.
		/// </summary>
		/// <param name="pt">Center of the area to capture.</param>
		/// <param name="size">Area to capture in screen units.</param>
		/// <returns>A bitmap object or NULL on error or security problem</returns>
		public static Bitmap CaptureScreen(Point pt, Size size)
		{
			Rectangle rect = new Rectangle(pt, size);

			// Take the center point and convert to the upper left.
			rect.Offset(-size.Width / 2, -size.Height / 2);

			return CaptureScreen(rect);
		}

		/// <summary>
		/// Capture an area of the screen into a bitmap.
		/// </summary>
		/// <param name="rect">RealizableRectangle of the area to capture.</param>
		/// <returns>A bitmap object or NULL on error or security problem</returns>
		/// <remarks>
		/// <p class="body">Security Exception:  if the code isn't being run in 
		/// fully-trusted mode, an exception is thrown.
		/// </p>
		/// </remarks>
		public static Bitmap CaptureScreen( Rectangle rect )
		{
			// Check valid input.
			if ( 0 == rect.Width || 0 == rect.Height )
				return null;

			SecurityPermission sp = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
			Graphics screenGraphics=null;

			try
			{
				// SECURITY:  be sure we can capture the screen.
				//
				sp.Demand();

				// Create a bitmap and grab a graphics object to write it.
				//
				Bitmap bitmap = new Bitmap( rect.Width, rect.Height );

				screenGraphics = Graphics.FromImage( bitmap );

				// Grab a graphics object of the screen device.
				//
				Graphics copyFromGraphics = Graphics.FromHwnd( IntPtr.Zero );

				// Copy screen to bitmap
				//
				if (Utilities.CopyGraphics(screenGraphics, Point.Empty, 
						copyFromGraphics, rect))
                    return bitmap;
               
				// On failure return null, so we don't return an empty bitmap.
				//
				return null;
			}
			catch
			{
				return null;
			}
			finally
			{
				if(null != screenGraphics)
					screenGraphics.Dispose();
			} // finally

		} // CaptureScreen

		#endregion // CaptureScreen

		#region Private Structures

		private class LocalizedKeyDescription
		{
			private Keys key;
			private string description;

			internal LocalizedKeyDescription( Keys key, string description )
			{
				this.key = key;
				this.description = description;
			}

			internal Keys Key
			{
				get
				{
					return this.key;
				}
			}

			internal string Description
			{
				get
				{
					return this.description;
				}
			}
		}

		#endregion //Private Structures
	}
}
