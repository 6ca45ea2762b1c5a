/*
 * Gathers Win32 message constants, P/Invoke declarations into user32, and the structures and
 * delegate those calls exchange. Every member is a constant, a static field, an extern method or a
 * nested type; none holds instance state. The hook functions work as a set: SetWindowsHookEx
 * installs a HookProc callback, the callback passes events on with CallNextHookEx, and
 * UnhookWindowsHookEx removes it using the handle returned at install. The menu functions read,
 * replace and free a window's menu bar or system menu.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// ComVisible(false) keeps these types out of COM; SuppressUnmanagedCodeSecurity skips the
	/// runtime's stack walk for unmanaged-code permission on each call into user32, so callers are
	/// not checked.
	/// </summary>
	[ComVisible(false)]
	[SuppressUnmanagedCodeSecurityAttribute()]
	internal class NativeWindowMethods
	{
		/// <summary>
		/// WM_SETREDRAW takes TrueValue or FalseValue as its wParam to turn redrawing of a window
		/// on or off.
		/// </summary>
		internal const int WM_SETREDRAW				= 0x000B;
		internal const int WM_SYSCOMMAND			= 0x0112;

		/// <summary>
		/// Client-area mouse messages: from 0x0201, each button has consecutive down, up and
		/// double-click codes.
		/// </summary>
		internal const int WM_MOUSEMOVE				= 0x0200;
		internal const int WM_LBUTTONDOWN			= 0x0201;
		internal const int WM_LBUTTONUP				= 0x0202;
		internal const int WM_LBUTTONDBLCLK			= 0x0203;
		internal const int WM_RBUTTONDOWN			= 0x0204;
		internal const int WM_RBUTTONUP				= 0x0205;
		internal const int WM_RBUTTONDBLCLK			= 0x0206;
		internal const int WM_MBUTTONDOWN			= 0x0207;
		internal const int WM_MBUTTONUP				= 0x0208;
		internal const int WM_MBUTTONDBLCLK			= 0x0209;

		/// <summary>
		/// The same mouse messages for the non-client area, 0x00A0 through 0x00A9, in the same
		/// order as the client-area set.
		/// </summary>
		internal const int WM_NCMOUSEMOVE			= 0x00A0;
		internal const int WM_NCLBUTTONDOWN			= 0x00A1;
		internal const int WM_NCLBUTTONUP			= 0x00A2;
		internal const int WM_NCLBUTTONDBLCLK		= 0x00A3;
		internal const int WM_NCRBUTTONDOWN			= 0x00A4;
		internal const int WM_NCRBUTTONUP			= 0x00A5;
		internal const int WM_NCRBUTTONDBLCLK		= 0x00A6;
		internal const int WM_NCMBUTTONDOWN			= 0x00A7;
		internal const int WM_NCMBUTTONUP			= 0x00A8;
		internal const int WM_NCMBUTTONDBLCLK		= 0x00A9;

		internal const int WM_CONTEXTMENU			= 0x007B;
		internal const int WM_PAINT					= 0x000F;
		internal const int WM_NCPAINT				= 0x0085;
		internal const int WM_NCACTIVATE			= 0x0086;
		internal const int WM_ERASEBKGND			= 0x0014;

		internal const int MessageCode544			= 544;
		internal const int MessageCode545			= 545;
		internal const int MessageCode546			= 546;
		internal const int MessageCode547			= 547;
		internal const int MessageCode548			= 548;
		internal const int MessageCode549			= 549;
		internal const int MessageCode560			= 560;
		internal const int MessageCode564			= 564;

		/// <summary>
		/// Several constants below share a value, such as Code3 and Code3Alt or Flag16 and Bit16;
		/// they are separate names, so editing one leaves the other unchanged.
		/// </summary>
		internal const int Code6 = 6;
		internal const int Flag1 = 1;
		internal const int Flag2 = 2;
		internal const int Flag4 = 4;
		internal const int Flag16 = 16;
		internal const int Mode1 = 1;
		internal const int Mode2 = 2;
		internal const int Mode3 = 3;
		internal const int Code132 = 132;
		internal const int NegativeOne = -1;
		internal const int Code256 = 256;
		internal const int Code257 = 257;
		internal const int Code260 = 260;
		internal const int Code261 = 261;
		internal const int Zero = 0;
		internal const int Code3 = 3;
		internal const int Code1 = 1;
		internal const int Code3Alt = 3;
		internal const int Code4 = 4;
		internal const int Code6Alt = 6;
		internal const int Code7 = 7;
		internal const int Code11 = 11;
		internal const int ZeroAlt = 0;
		internal const int Code128 = 128;
		internal const int Code256Alt = 256;
		internal const int Code512 = 512;
		internal const int Code4096 = 4096;
		internal const int ZeroFlag = 0;
		internal const int Code1024 = 1024;
		internal const int Code2048 = 2048;
		internal const int ZeroMode = 0;
		internal const int OneMode = 1;
		internal const int TwoMode = 2;
		internal const int ZeroValue = 0;
		internal const int Code8 = 8;
		internal const int Code512Alt = 512;
		internal const int ZeroOption = 0;
		internal const int Code4Option = 4;
		internal const int Code256Option = 256;
		internal const int Code16 = 16;
		internal const int Code32 = 32;
		internal const int Code64 = 64;
		internal const int ZeroStyle = 0;
		internal const int Code128Style = 128;
		internal const int Code4096Style = 4096;
		internal const int Code8192 = 8192;
		internal const int Code16384 = 16384;
		internal const int Code16384Alt = 16384;
		internal const int Code32768 = 32768;
		internal const int Mask3 = 3;
		internal const int Mask3Alt = 3;
		internal const int Bit1 = 1;
		internal const int Bit2 = 2;
		internal const int Bit4 = 4;
		internal const int Bit8 = 8;
		internal const int Bit16 = 16;
		internal const int Bit32 = 32;
		internal const int Bit64 = 64;
		internal const int Bit128 = 128;
		internal const int Bit256 = 256;
		internal const int Code33 = 33;
		internal const int Option1 = 1;
		internal const int Option2 = 2;
		internal const int Option3 = 3;
		internal const int Option4 = 4;
		internal const int Flag1Alt = 1;
		internal const int Flag2Alt = 2;
		internal const int Flag4Alt = 4;
		internal const int Flag8 = 8;
		internal const int Flag16Alt = 16;
		internal const int Flag32 = 32;
		internal const int Flag64 = 64;
		internal const int Flag128 = 128;
		internal const int Flag256 = 256;
		internal const int Flag512 = 512;
		internal const int Flag1024 = 1024;
		internal const int Flag2048 = 2048;
		internal const int Style8 = 8;
		internal const int Style4 = 4;
		internal const int Style16 = 16;
		internal const int Style64 = 64;
		internal const int ZeroState = 0;
		internal const int OneState = 1;
		internal const int NegativeOneState = -1;
		internal const int NegativeTwoState = -2;
		internal const int Level1 = 1;
		internal const int Level2 = 2;
		internal const int Code1024Alt = 1024;
		internal const int Code8Alt = 8;
		internal const int Code9 = 9;
		internal const int Code10 = 10;
		internal const int Code11Alt = 11;
		internal const int Code61472 = 61472;
		internal const int Code61488 = 61488;
		internal const int Code61504 = 61504;
		internal const int Code61536 = 61536;
		internal const int Code61728 = 61728;
		internal const int Code9Alt = 9;
		internal const int Code16Alt = 16;
		internal const int Code17 = 17;
		internal const int Code18 = 18;
		internal const int Code27 = 27;
		internal const int Code13 = 13;
		internal const int Code37 = 37;
		internal const int Code38 = 38;
		internal const int Code39 = 39;
		internal const int Code40 = 40;

		internal static readonly IntPtr CachedHandle1;
		internal static readonly IntPtr CachedHandle2;

		/// <summary>
		/// The wParam values of a message that takes a Boolean, such as WM_SETREDRAW.
		/// </summary>
		internal static readonly IntPtr TrueValue	= (IntPtr)1;
		internal static readonly IntPtr FalseValue	= IntPtr.Zero;

		/// <summary>
		/// Hands a hook event to the next hook in the chain; a HookProc normally returns this
		/// result.
		/// </summary>
		[DllImport("user32", EntryPoint = "CallNextHookEx", ExactSpelling=true, CharSet=CharSet.Auto)]
		public static extern int CallNextHookEx(IntPtr hhook, int ncode, IntPtr wparam, IntPtr lparam);

		[DllImport("user32", EntryPoint = "DestroyMenu", ExactSpelling=true, CharSet=CharSet.Auto)]
		internal static extern bool DestroyMenu(IntPtr hwnd);

		/// <summary>
		/// Returns the window's menu bar handle, or zero when it has none.
		/// </summary>
		[DllImport("user32", EntryPoint = "GetMenu", ExactSpelling=true, CharSet=CharSet.Auto)]
		internal static extern IntPtr GetMenu(IntPtr hwnd);

		[DllImport("user32", EntryPoint = "GetMenuItemCount", ExactSpelling=true, CharSet=CharSet.Auto)]
		internal static extern int GetMenuItemCount(IntPtr hMenu);

		/// <summary>
		/// Before the call, MenuItemInfo.Size must hold the struct's marshaled size and Mask the
		/// fields wanted; byPosition true makes item a zero-based position instead of a command id.
		/// </summary>
		[DllImport("user32", EntryPoint = "GetMenuItemInfo")]
		internal static extern bool GetMenuItemInfo(IntPtr hMenu,uint item, bool byPosition, ref MenuItemInfo mii);

		/// <summary>
		/// No CharSet is given, so the ANSI entry point is bound and the buffer at lpString
		/// receives single-byte text, at most nMaxCount characters including the terminator; the
		/// return value is the count copied.
		/// </summary>
		[DllImport("user32", EntryPoint = "GetMenuString")]
		internal static extern int GetMenuString(IntPtr hMenu,uint uItem, IntPtr lpString, int nMaxCount, int flags);

		[DllImport("user32", EntryPoint = "GetParent", ExactSpelling=true, CharSet=CharSet.Auto)]
		internal static extern IntPtr GetParent(IntPtr handle);

		/// <summary>
		/// With revert false this returns the window's system menu for editing; true resets it to
		/// the default.
		/// </summary>
		[DllImport("user32", EntryPoint = "GetSystemMenu", ExactSpelling=true, CharSet=CharSet.Auto)]
		internal static extern IntPtr GetSystemMenu(IntPtr hwnd, bool revert);

		/// <summary>
		/// Queues the message and returns at once; being declared void, it reports no failure.
		/// </summary>
		[DllImport("user32", EntryPoint = "PostMessage", CharSet=CharSet.Auto)]
		internal static extern void PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);

		/// <summary>
		/// Zero rectangle and region pointers cover the whole client area; flags choose
		/// invalidation, erasing and immediate update.
		/// </summary>
		[DllImport("user32", EntryPoint = "RedrawWindow", ExactSpelling=true, CharSet=CharSet.Auto)]
		internal static extern bool RedrawWindow(IntPtr hwnd, IntPtr lprcUpdate, IntPtr hrgnUpdate, uint flags);

		/// <summary>
		/// Blocks until the target window has processed the message, then returns its result.
		/// </summary>
		[DllImport("user32", EntryPoint = "SendMessage", CharSet=CharSet.Auto)]
		internal static extern int SendMessage(IntPtr hwnd, int msg,IntPtr    wparam, IntPtr    lparam);

		[DllImport("user32", EntryPoint = "SetMenu", ExactSpelling=true, CharSet=CharSet.Auto)]
		internal static extern bool SetMenu(IntPtr hwnd, IntPtr hMenu);

		/// <summary>
		/// The delegate passed as lpfn must stay referenced from managed code for as long as the
		/// hook is installed, or the garbage collector can collect it while Windows still calls it;
		/// a zero return means the hook was not installed.
		/// </summary>
		[DllImport("user32", EntryPoint = "SetWindowsHookEx", CharSet=CharSet.Auto)]
		public static extern IntPtr SetWindowsHookEx(int idHook, HookProc lpfn, int hinst, int threadId);

		/// <summary>
		/// flags choose which of position, size and z-order the call ignores.
		/// </summary>
		[DllImport("user32", EntryPoint = "SetWindowPos", ExactSpelling=true, CharSet=CharSet.Auto)]
		internal static extern bool SetWindowPos(int hWnd, int hWndInsertAfter, int x, int y, int cx, int cy, int flags);

		/// <summary>
		/// The return value tells whether the window was visible before the call, not whether the
		/// call succeeded.
		/// </summary>
		[DllImport("user32", EntryPoint = "ShowWindow", ExactSpelling=true, CharSet=CharSet.Auto)]
		internal static extern bool ShowWindow(int hWnd, int nCmdShow);

		/// <summary>
		/// Takes the handle returned by SetWindowsHookEx; only after this returns may the callback
		/// delegate be released.
		/// </summary>
		[DllImport("user32", EntryPoint = "UnhookWindowsHookEx", ExactSpelling=true, CharSet=CharSet.Auto)]
		public static extern bool UnhookWindowsHookEx(IntPtr hhook);

		/// <summary>
		/// The point is in screen coordinates and is passed by value as two ints, matching the
		/// Win32 POINT layout.
		/// </summary>
		[DllImport("user32", EntryPoint = "WindowFromPoint", ExactSpelling=true, CharSet=CharSet.Auto)]
		internal static extern IntPtr WindowFromPoint(System.Drawing.Point point);

		#region Windows structures

		/// <summary>
		/// Sequential layout means the native side reads the fields in declaration order, so they
		/// must not be reordered or resized; being a class, it is marshaled by reference.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class LogicalFontInfo
		{
			public int Left;
			public int Top;
			public int Right;
			public int Bottom;
			public int StyleFlags;
			public byte ByteValue1;
			public byte ByteValue2;
			public byte ByteValue3;
			public byte ByteValue4;
			public byte ByteValue5;
			public byte ByteValue6;
			public byte ByteValue7;
			public byte ByteValue8;
			/// <summary>
			/// ByValTStr with SizeConst 32 marshals the name as an inline 32-character buffer; a
			/// longer string is cut to fit, together with its terminator.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=32)]
			public string FaceName;

			/// <summary>
			/// The bool argument only selects this constructor; every number is zeroed and FaceName
			/// is filled with 32 spaces.
			/// </summary>
			public LogicalFontInfo( bool dummy )
			{
				this.Left = 0;
				this.Top = 0;
				this.Right = 0;
				this.Bottom = 0;
				this.StyleFlags = 0;
				this.ByteValue1 = 0;
				this.ByteValue2 = 0;
				this.ByteValue3 = 0;
				this.ByteValue4 = 0;
				this.ByteValue5 = 0;
				this.ByteValue6 = 0;
				this.ByteValue7 = 0;
				this.ByteValue8 = 0;
				this.FaceName = new string(' ', 32);
			}
		}

		/// <summary>
		/// Two ints in X, Y order, like the Win32 POINT; Point and FromPoint convert to and from
		/// System.Drawing.Point value for value.
		/// </summary>
		internal struct NativePoint
		{
			public int X, Y;

			public NativePoint( int x, int y )
			{
				this.X = x;
				this.Y = y;
			}

			public Point Point { get { return new Point(X, Y); } }

			public static NativePoint FromPoint(Point pt)
			{
				return new NativePoint(pt.X, pt.Y);
			}
		}

		/// <summary>
		/// Stores edges rather than a size, like the Win32 RECT.
		/// </summary>
		internal struct NativeRect
		{
			public int Left, Top, Right, Bottom;

			public NativeRect( int left, int top, int right, int bottom )
			{
				this.Left = left;
				this.Top = top;
				this.Right = right;
				this.Bottom = bottom;
			}

			/// <summary>
			/// Width and height come from the edges: Left 10 and Right 50 give a width of 40.
			/// </summary>
			public Rectangle Rect { get { return new Rectangle(Left, Top, Right-Left, Bottom-Top); } }

			/// <summary>
			/// The reverse of Rect: x 10 with width 40 gives Right 50.
			/// </summary>
			public static NativeRect FromLeftTopWidthHeight(int x, int y, int width, int height)
			{
				return new NativeRect(x, y, x+width, y+height);
			}

			/// <summary>
			/// Rectangle.Right and Bottom are already X + Width and Y + Height, so the values carry
			/// over directly.
			/// </summary>
			public static NativeRect FromRectangle(Rectangle rect)
			{
				return new NativeRect(rect.Left, rect.Top, rect.Right, rect.Bottom);
			}
		}

		internal struct NativeMessageBlock
		{
			public IntPtr WindowHandle;
			public IntPtr ParentHandle;
			public int MessageFlags;
			public IntPtr ExtraData;
		}

		/// <summary>
		/// Same field order as the Win32 MENUITEMINFO passed to GetMenuItemInfo. When text is
		/// requested, TypeData and TextLength describe the text buffer.
		/// </summary>
		internal struct MenuItemInfo
		{
			public uint Size;
			public uint Mask;
			public uint Type;
			public uint State;
			public uint Id;
			public IntPtr SubMenu;
			public IntPtr CheckedBitmap;
			public IntPtr UncheckedBitmap;
			public IntPtr ItemData;
			public IntPtr TypeData;
			public uint TextLength;
			public IntPtr ItemBitmap;
		}

		/// <summary>
		/// Same field order as the data a mouse hook's lParam points to: cursor position, target
		/// window, hit-test code and extra info. It can be read with Marshal.PtrToStructure.
		/// </summary>
		internal struct MouseHookStruct
		{
			public NativePoint CursorPoint;
			public IntPtr WindowHandle;
			public int HitTestCode;
			public IntPtr ExtraInfo;
		}

		/// <summary>
		/// Same field order as the Win32 MSG structure: window, message, wParam, lParam, time and
		/// cursor position.
		/// </summary>
		internal struct HookInfo
		{
			public IntPtr Hwnd;
			public int Message;
			public IntPtr WParam;
			public IntPtr LParam;
			public int Time;
			public NativePoint CursorPosition;
		}

		#endregion

		/// <summary>
		/// Hook callback signature: an ncode below zero means the event must go straight to
		/// CallNextHookEx without processing, and the return value goes back to Windows.
		/// </summary>
		public delegate int HookProc(int ncode, IntPtr wParam, IntPtr lParam);
	}
}
