/*
 * Collects Win32 entry points, constants and record layouts from user32, gdi32 and msimg32 for
 * painting, window placement, message hooks and key names. Each method is an extern declaration
 * bound by DllImport, so calls go straight to the native library. Callers own any handle they get
 * back and must pair creation with the matching delete or unhook call. The structs mirror native
 * records field for field, and POINT and RECT add conversions to System.Drawing types.
 * CaretBlinkTime is the one managed helper, wrapping a private import with a permission assert and
 * a fallback.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;	// for StructLayout, etc.







namespace Infragistics.Win
{
	/// <summary>
	/// ComVisible(false) keeps the type out of COM, and SuppressUnmanagedCodeSecurity drops the
	/// per-call stack walk for unmanaged code permission that platform invoke would otherwise
	/// perform.
	/// </summary>
	[ComVisible(false)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal class UnsafeNativeMethods
	{
		#region Constants

		/// <summary>
		/// Values are passed to or compared against the native calls as given; the SWP_ entries are
		/// distinct powers of two and combine with bitwise OR, e.g. SWP_NOSIZE | SWP_NOMOVE |
		/// SWP_NOACTIVATE is 1 + 2 + 16 = 19.
		/// </summary>
		internal const int BITSPIXEL				= 12;
		internal const int SWP_NOREDRAW				= 8;
		internal const int SWP_NOZORDER				= 4;
		internal const int SWP_NOACTIVATE			= 16;
		internal const int SWP_SHOWWINDOW			= 64;
		/// <summary>
		/// Negative, and passed as hWndInsertAfter in SetWindowPos rather than combined into the
		/// flags.
		/// </summary>
		internal const int HWND_TOPMOST				= -1;
		internal const int SWP_NOSIZE				= 1;
		internal const int SWP_NOMOVE				= 2;
		internal const int WM_USER					= 1024;
		internal const int WM_MOUSEMOVE				= 512;
		internal const int WM_LBUTTONDOWN			= 513;
		internal const int WM_LBUTTONUP				= 514;
		internal const int WM_LBUTTONDBLCLK			= 515;
		internal const int WM_RBUTTONDOWN			= 516;
		internal const int WM_RBUTTONUP				= 517;
		internal const int WM_RBUTTONDBLCLK			= 518;
		internal const int WM_MBUTTONDOWN			= 519;
		internal const int WM_MBUTTONUP				= 520;
		internal const int WM_MBUTTONDBLCLK			= 521;
		internal const int WM_NCLBUTTONDOWN			= 161;
		internal const int WM_NCRBUTTONDOWN			= 164;
		internal const int WM_NCMBUTTONDOWN			= 167;
		internal const int WM_ACTIVATE				= 6;
		internal const int WM_ACTIVATEAPP			= 28;
		internal const int WM_MDIACTIVATE			= 546;
		internal const int WM_MOUSEACTIVATE			= 33;
		internal const int WA_INACTIVE				= 0;
		internal const int WA_ACTIVE				= 1;
		internal const int WA_CLICKACTIVE			= 2;
		internal const int MA_ACTIVATE				= 1;
		internal const int MA_ACTIVATEANDEAT		= 2;
		internal const int MA_NOACTIVATE			= 3;
		internal const int MA_NOACTIVATEANDEAT		= 4;
		internal const int SW_SCROLLCHILDREN		= 1;
		internal const int SW_INVALIDATE			= 2;
		internal const int SW_ERASE					= 4;
		internal const int SW_SMOOTHSCROLL			= 16;
		internal const int HTCLIENT					= 1;
		internal const int HTCAPTION				= 2;
		internal const int HTSYSMENU				= 3;
		internal const int WM_NCHITTEST				= 132;
		internal const int HTTRANSPARENT			= -1;
		internal const int SW_SHOWNOACTIVATE		= 4;
		internal const int SW_HIDE					= 0;
		internal const int HC_NOREMOVE				= 3;
		internal const int PM_REMOVE				= 1;
		/// <summary>
		/// Hook types given as the code argument of SetWindowsHookEx.
		/// </summary>
		internal const int WH_GETMESSAGE			= 3;
		internal const int WH_CALLWNDPROC			= 4;
		internal const int WH_SYSMSGFILTER			= 6;
		internal const int WH_MOUSE					= 7;
		internal const int WH_FOREGROUNDIDLE		= 11;
		internal const int VK_TAB					= 9;
		internal const int VK_ESCAPE				= 27;
		internal const int VK_RETURN				= 13;
		internal const int WM_KEYDOWN				= 256;
		internal const int WM_KEYUP					= 257;
		internal const int WM_CHAR					= 258;
		internal const int WM_SETCURSOR				= 32;
		internal const int WM_DESTROY				= 2;
		internal const int WM_CONTEXTMENU			= 123;
		internal const int WM_KILLFOCUS				= 8;
		/// <summary>
		/// Negative offsets passed as nIndex to GetWindowLong.
		/// </summary>
		internal const int GWL_STYLE				= -16;
		internal const int GWL_EXSTYLE				= -20;

		#endregion // Constants

		#region NativeMethods

		/// <summary>
		/// blendFunction carries the four-byte blend descriptor packed into one int; with
		/// ExactSpelling the entry point is looked up only by the name as written.
		/// </summary>
		[DllImport("msimg32",ExactSpelling=true,CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		internal static extern bool AlphaBlend(
			IntPtr hdcDest,					// handle to destination DC 
			int nXOriginDest,				// x-coord of upper-left corner of dest. rect. 
			int nYOriginDest,				// y-coord of upper-left corner of dest. rect. 
			int nWidthDest,					// width of destination rectangle destination
			int nHeightDest,				// height of destination rectangle destination
			IntPtr hdcSrc,					// handle to source DC 
			int nXOriginSrc,				// x-coord of upper-left corner of source rect.
			int nYOriginSrc,				// y-coord of upper-left corner of source rect.
			int nWidthSrc,					// width of source rectangle
			int nHeightSrc,					// height of source rectangle
			int blendFunction				// alpha-blending function
			);

		[DllImport("gdi32",ExactSpelling=true,CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		internal static extern bool BitBlt (
			IntPtr hdcDest,					// handle to destination DC 
			int nXDest,						// x-coord of destination upper-left corner 
			int nYDest,						// y-coord of destination upper-left corner 
			int nWidth,						// width of destination rectangle 
			int nHeight,					// height of destination rectangle 
			IntPtr hdcSrc,					// handle to source DC 
			int nXSrc,						// x-coordinate of source upper-left corner 
			int nYSrc,						// y-coordinate of source upper-left corner 
			int dwRop						// raster operation code 
			);

		/// <summary>
		/// Called from a hook procedure with the handle SetWindowsHookEx returned, so the other
		/// hooks in the chain still run; the procedure normally returns its result.
		/// </summary>
		[DllImport("user32",ExactSpelling=true,CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		public static extern int CallNextHookEx(IntPtr hhook, int code, IntPtr wParam, IntPtr lParam);

		/// <summary>
		/// The returned bitmap handle belongs to the caller and is released with DeleteObject once
		/// it is no longer selected into any DC.
		/// </summary>
		[DllImport("gdi32",ExactSpelling=true,CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		internal static extern IntPtr CreateCompatibleBitmap(
			IntPtr hDC,						// device context
			int nWidth,						// width
			int nHeight						// height
			);

		/// <summary>
		/// The memory DC is released with DeleteDC, not DeleteObject.
		/// </summary>
		[DllImport("gdi32",ExactSpelling=true,CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		internal static extern IntPtr CreateCompatibleDC(
			IntPtr hDC						// device context to read bitmap handle from
			);

		[DllImport("gdi32",ExactSpelling=true,CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		internal static extern bool DeleteObject(
			IntPtr hObject					// handle to graphic object 
			);

		[DllImport("gdi32",ExactSpelling=true,CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		internal static extern bool DeleteDC(
			IntPtr hDC						// handle to DC 
			);

		[DllImport("user32",ExactSpelling=true,CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		public static extern IntPtr GetActiveWindow();

		/// <summary>
		/// ExactSpelling binds the wide W entry point by this name; nMaxCount caps the characters
		/// written, so the StringBuilder needs at least that capacity.
		/// </summary>
		[DllImport("user32",ExactSpelling=true,CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		public static extern int GetClassNameW(IntPtr hWnd, System.Text.StringBuilder lpClassName, int nMaxCount);

		[DllImport("user32",ExactSpelling=true,CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		public static extern IntPtr GetDesktopWindow();

		/// <summary>
		/// nIndex takes values such as BITSPIXEL above.
		/// </summary>
		[DllImport("gdi32",ExactSpelling=true,CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		public static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

		[DllImport("user32",ExactSpelling=true,CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		public static extern IntPtr GetWindow(IntPtr hWnd, int uCmd);

		[DllImport("gdi32",ExactSpelling=true,CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		internal static extern bool OffsetViewportOrgEx(
			IntPtr hdc,						// device context
			int nXOffset,					// horizontal offset
			int nYOffset,					// vertical offset
			IntPtr lpPoint					// previous origin   
			);
		
		/// <summary>
		/// All three rectangles are passed by ref, so callers must supply a RECT for each rather
		/// than null.
		/// </summary>
		[DllImport("user32",ExactSpelling=true,CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		public static extern int ScrollWindowEx(
			IntPtr hWnd,
			int dx,
			int dy,
			ref RECT prcScroll,
			ref RECT prcClip,
			IntPtr hrgnUpdate,
			ref RECT prcUpdate,
			int flags
			);

		/// <summary>
		/// Returns the object previously selected into the DC; selecting it back before deleting
		/// the new object keeps the DC valid.
		/// </summary>
		[DllImport("gdi32",ExactSpelling=true,CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		internal static extern IntPtr SelectObject(
			IntPtr hDC,						// device context
			IntPtr hObject					// handle to object
			);

		/// <summary>
		/// The delegate instance given to SetWindowsHookEx has to stay referenced while the hook is
		/// installed, since native code keeps only a pointer to it and the garbage collector would
		/// otherwise reclaim it.
		/// </summary>
		public delegate int HookProc( int ncode, IntPtr wParam, IntPtr lParam );

		/// <summary>
		/// Provides access to an unmanaged (DLL) version of the SetWindowsHookEx Function. Be very certain it is
		/// set back to its initial value!
		/// </summary>
		/// <param name="code">The type of hook to install.</param>
		/// <param name="proc">The hook procedure.</param>
		/// <param name="threadID">The module handle containing the hook procedure.</param>
		/// <param name="dwFlags">The thread the hook procedure is associated with.</param>
		/// <returns>A handle to the hook procedure.</returns>
		[DllImport("user32",CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		public static extern IntPtr SetWindowsHookEx( int code, HookProc proc, int threadID, int dwFlags );

		[DllImport("user32",ExactSpelling=true,CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		internal static extern bool SetWindowPos(
			int hWnd,						//window handle
			int hWndInsertAfter,			//placement order
			int X,	
			int Y,	
			int cx,	
			int cy,
			int flags
			);

		[DllImport("user32",ExactSpelling=true,CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		internal static extern bool ShowWindow(
			int hWnd,						// handle to window
			int nCmdShow					// show state
			);

		/// <summary>
		/// Removes a hook installed with SetWindowsHookEx; only after this returns may the hook
		/// delegate be released.
		/// </summary>
		[DllImport("user32",ExactSpelling=true,CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		public static extern bool UnhookWindowsHookEx( IntPtr hhook );

		[DllImport("user32",ExactSpelling=true,CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		public static extern IntPtr WindowFromPoint( Point point );

		[DllImport("user32.dll")]
		internal static extern int MapVirtualKey(uint uCode, uint uMapType);
		
		// For looking up localized key combination strings 
		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		internal static extern int GetKeyNameText(int lParam, System.Text.StringBuilder lpString, int nSize);

		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		private static extern int GetCaretBlinkTime();

		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		internal static extern int SendMessage(int hWnd, UInt32 Msg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32", CharSet=CharSet.Auto)]
		internal static extern int GetWindowLong(IntPtr hWnd, int nIndex);

		/// <summary>
		/// Asserts unmanaged code permission before the native call so callers without that
		/// permission can still read the value; any exception, including a failed assert, yields
		/// 500 milliseconds.
		/// </summary>
		internal static int CaretBlinkTime
		{
			get
			{
				System.Security.Permissions.SecurityPermission securityPermission = new System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode );

				try
				{
					securityPermission.Assert();
					return InternalGetCaretBlinkTime();
				}
				catch
				{
					return 500;
				}
			}

		}

		/// <summary>
		/// Calls the private import directly with no assert or fallback; reads go through
		/// CaretBlinkTime.
		/// </summary>
		private static int InternalGetCaretBlinkTime()
		{
			return GetCaretBlinkTime();
		}


		#endregion // NativeMethods			

		#region StructureDefinitions

		#region LOGFONT

		/// <summary>
		/// A class rather than a struct, so it marshals by reference when passed to native code;
		/// Sequential layout keeps the fields in native order.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class LOGFONT
		{
			public int lfHeight;
			public int lfWidth;
			public int lfEscapement;
			public int lfOrientation;
			public int lfWeight;
			public byte lfItalic;
			public byte lfUnderline;
			public byte lfStrikeOut;
			public byte lfCharSet;
			public byte lfOutPrecision;
			public byte lfClipPrecision;
			public byte lfQuality;
			public byte lfPitchAndFamily;
			/// <summary>
			/// Marshalled inline as a fixed buffer of 32 characters, the native face-name size; a
			/// longer string is cut to fit.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=32)]
			public string lfFaceName;
			
			/// <summary>
			/// The bool argument is ignored; every numeric field is zeroed and the face name
			/// becomes 32 spaces.
			/// </summary>
			public LOGFONT(bool dummy)
			{
				lfHeight			= 0;
				lfWidth				= 0;
				lfEscapement		= 0;
				lfOrientation		= 0;
				lfWeight			= 0;
				lfItalic			= 0;
				lfUnderline			= 0;
				lfStrikeOut			= 0;
				lfCharSet			= 0;
				lfOutPrecision		= 0;
				lfClipPrecision		= 0;
				lfQuality			= 0;
				lfPitchAndFamily	= 0;
				lfFaceName			= (new string(' ',32));
			}
		}

		#endregion // LOGFONT

		#region POINT
		
		/// <summary>
		/// Default sequential layout of X then Y matches the native point, so it can sit inline in
		/// MOUSEHOOKSTRUCT and MSG.
		/// </summary>
		public struct POINT
		{
			public int X;
			public int Y;

			public POINT(int x, int y)
			{
				X = x;
				Y = y;
			}
			public System.Drawing.Point Point { get { return new Point(X, Y); } }
			public static POINT FromPoint(Point pt) { return new POINT(pt.X, pt.Y); }
		}
		#endregion // POINT

		#region RECT

		/// <summary>
		/// Stores edges, not size: FromXYWH(10, 20, 30, 40) gives left 10, top 20, right 40, bottom
		/// 60, and Rect turns that back into a Rectangle at (10, 20) sized 30 by 40.
		/// </summary>
		public struct RECT
		{
			public int left;
			public int top;
			public int right;
			public int bottom;

			public RECT(int left, int top, int right, int bottom)
			{
				this.left = left;
				this.top = top;
				this.right = right;
				this.bottom = bottom;
			}

			public System.Drawing.Rectangle Rect { get { return new Rectangle(this.left, this.top, this.right - this.left, this.bottom - this.top); } }

			public static RECT FromXYWH(int x, int y, int width, int height)
			{
				return new RECT(x, y, x + width, y + height);
			}
            
			/// <summary>
			/// Rectangle's Right and Bottom are X + Width and Y + Height, so the conversion keeps
			/// width and height unchanged.
			/// </summary>
			public static RECT FromRectangle( Rectangle rect )
			{
				return new RECT( rect.Left, rect.Top, rect.Right, rect.Bottom );
			}
		}
		#endregion // RECT

		#region WindowClasses
		
		internal enum WindowClasses 
		{
			COLOR_SCROLLBAR			= 13369376,
			COLOR_BACKGROUND		= 15597702,
			COLOR_ACTIVECAPTION		= 8913094,
			COLOR_INACTIVECAPTION	= 6684742,
			COLOR_MENU				= 4457256,
			COLOR_WINDOW			= 3342344,
			COLOR_WINDOWFRAME		= 1114278,
			COLOR_BTNFACE			= 12583114,
			COLOR_BTNSHADOW			= 12255782,
			COLOR_BTNHIGHLIGHT		= 15728673,
			COLOR_3DHIGHLIGHT		= 16452105,
			COLOR_3DSHADOW			= 5898313,
			COLOR_3DDKSHADOW		= 5570569,
			COLOR_STATUSBAR			= 66,
			COLOR_ERROR				= 16711778,
		}

		#endregion // WindowClasses

		#region CWPSTRUCT

		/// <summary>
		/// Field order follows the native record the call-window hook receives, lParam first;
		/// reordering would misread every later field.
		/// </summary>
		internal struct CWPSTRUCT
		{
			public IntPtr lParam;
			public IntPtr wParam;
			public int message;
			public IntPtr hwnd;
		}

		#endregion // CWPSTRUCT

		#region MOUSEHOOKSTRUCT

		/// <summary>
		/// Laid out like the native mouse hook record, with POINT embedded by value so its two ints
		/// sit inline.
		/// </summary>
		internal struct MOUSEHOOKSTRUCT
		{
			public POINT pt;
			public IntPtr hwnd;
			public int wHitTestCode;
			public IntPtr dwExtraInfo;
		}

		#endregion // MOUSEHOOKSTRUCT

		#region MSG

		/// <summary>
		/// Same layout as the native message record; pt is embedded by value and time is a 32-bit
		/// tick count.
		/// </summary>
		internal struct MSG
		{
			public IntPtr hwnd;
			public int message;
			public IntPtr wParam;
			public IntPtr lParam;
			public int time;
			public POINT pt;
		}

		#endregion // MSG

		#endregion // StructureDefinitions
	}
}
