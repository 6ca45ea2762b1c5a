using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Provides access to themes in Windows XP.
	/// </summary>
	public class XPThemes
	{
		#region Member Variables
		/// <summary>
		/// Set once by the static constructor from the platform check and cleared if initialization
		/// fails; every themed query returns false while this is false.
		/// </summary>
		private static bool	m_themesSupported	= false;
		private static bool	m_isAppThemed	= false;
		private static bool	m_isThemeActive	= false;
		private static EventHandler	m_appExit	= null;
		private static ThemeNotificationForm	m_host		= null;
		private static EventHandler	m_hostTheme	= null;
		// Component data members.
		private static ThemedComboBox	m_comboBox		= null;
		private static ThemedScrollBar	m_scrollBar		= null;
		private static ThemedButton		m_button		= null;
		private static ThemedSpinButton	m_spinButton	= null;
		private static ThemedTreeView	m_treeView		= null;
		private static ThemedHeader		m_header		= null;
		private static ThemedProgress	m_progressBar	= null;
		private static ThemedWindow		m_window		= null;
		private static ThemedRebar		m_rebar			= null;
		private static ThemedStatusBar	m_statusBar		= null;
		private static ThemedTab		m_tab			= null;
		private static ThemedPage		m_page			= null;
		private static ThemedExplorer	m_explorer		= null;
		private static ThemedEdit		m_edit			= null;
		private static ThemedToolbar	m_toolBar		= null;
		#endregion //Member Variables
		
		public static event EventHandler ThemeChanged;
		
		private static void InitializeThemes ()
		{
			// Only set up state and events if themes are supported.
			if ( m_themesSupported == true )
			{
				// Both flags are read only once here. Afterwards only m_isThemeActive is
				// refreshed, on a theme change, so m_isAppThemed keeps its startup value.
				m_isAppThemed	= ( NativeMethods.IsAppThemed () == 0 ? false : true );
				m_isThemeActive	= ( NativeMethods.IsThemeActive () == 0 ? false : true );
				m_appExit	= new EventHandler (OnApplicationExit);
				// The exit handler closes the hidden form and unhooks its events, so it must be
				// registered before the form is created.
				Application.ApplicationExit += m_appExit;
				try
				{
					// The hidden form is the only source of theme change notifications. If it
					// cannot be created, theming is reported as unsupported.
					m_host		= new ThemeNotificationForm ();
					m_hostTheme	= new EventHandler (OnThemeChanged);
					m_host.ThemeChanged += m_hostTheme;
					// The form has to be shown once so that its window handle exists and it can
					// receive WM_THEMECHANGED; it is hidden again immediately.
					m_host.Show ();
					m_host.Visible = false;
				}
				catch (Exception)
				{
					// The Form, which requires user32.dll, couldn't load.
					m_themesSupported = false;
				}
			}
		}
		
		/// <summary>
		/// Runs once, before the first use of any member, so ThemesSupported and the two theme
		/// flags are fixed before any caller reads them.
		/// </summary>
		static XPThemes ()
		{
			// Verify that the system supports themes.
			m_themesSupported = IsThemingSupportedOnThisPlatform ();
			if ( m_themesSupported == true )
			{
				// The .Assert call is necessary to guard against SecurityExceptions. It will
				// allow full usage of the unmanaged code privilege while this assertion is in
				// scope. The .RevertAssert call must be made before returning or an exception
				// will result.
				try
				{
					SecurityPermission	unmanagedPermission	= new SecurityPermission (SecurityPermissionFlag.UnmanagedCode);
					unmanagedPermission.Assert ();
					// InitializeThemes calls into uxtheme.dll and creates a window, so it must run
					// while the assertion is in effect.
					InitializeThemes ();
					SecurityPermission.RevertAssert ();
				}
				catch
				{
					// Unexpected.
					m_themesSupported = false;
				}
			}
		}
		
		#region Public Properties
		
		/// <summary>
		/// Indicates whether the current operating system is XP with the minimum size resources required for visual styles.
		/// </summary>
		public static bool ThemesSupported
		{
			get { return m_themesSupported; }
		}
		
		/// <summary>
		/// Indicates whether the current application is using a Windows XP visual style that
		/// is set by the user.
		/// </summary>
		/// <remarks>
		/// <para>To indicate whether the visual style in use is active, the <see cref="IsThemeActive"/>
		/// property must also be used.</para>
		/// </remarks>
		public static bool IsAppThemed
		{
			get
			{
				if ( ThemesSupported == false )
					return false;
				return m_isAppThemed;
			}
		}
		
		/// <summary>
		/// Indicates whether a visual style is active on the operating system.
		/// </summary>
		public static bool IsThemeActive
		{
			get
			{
				if ( ThemesSupported == false )
					return false;
				return m_isThemeActive;
			}
		}
		
		/// <summary>
		/// Indicates whether the application is running under XP and is visually themed.
		/// </summary>
		/// <remarks>
		/// <para>The application uses the <see cref="IsAppThemed"/> and <see cref="IsThemeActive"/>
		/// properties to check if this property should return True.</para>
		/// </remarks>
		public static bool IsAppThemeActive
		{
			// This is true only when the application is themed and a visual style is currently
			// active.
			get { return IsAppThemed && IsThemeActive; }
		}
		
		/// <summary>
		/// Indicates whether the non-client areas of the application's windows use their themed rendering.
		/// </summary>
		public static bool NonClientAreaThemed
		{
			get
			{
				if ( ThemesSupported == false )
					return false;
				return GetAppProperty (NativeMethods.XpThemeApplyToFlags.NonClientArea);
			}
		}
		
		/// <summary>
		/// Indicates whether controls of the application use their themed rendering.
		/// </summary>
		public static bool AppControlsThemeThemed
		{
			// There is no ThemesSupported check here because GetAppProperty already returns false
			// when themes are unsupported.
			get { return GetAppProperty (NativeMethods.XpThemeApplyToFlags.AppControlsTheme); }
		}
		
		/// <summary>
		/// Indicates whether web content of the application uses its themed rendering.
		/// </summary>
		public static bool AppWebContentThemed
		{
			get { return GetAppProperty (NativeMethods.XpThemeApplyToFlags.AppWebContent); }
		}
		#endregion //Public Properties
		
		#region Component Accessors
		
		/// <summary>
		/// Returns the Theme Manager component for theme rendering of a <see cref="ComboBox"/> control.
		/// </summary>
		public static ThemedComboBox ComboBox
		{
			get
			{
				// Each renderer is created on first access and then shared by all callers. This
				// lazy creation has no locking.
				if ( m_comboBox == null )
					m_comboBox = new ThemedComboBox ();
				return m_comboBox;
			}
		}
		
		/// <summary>
		/// Returns the Theme Manager component for theme rendering of a <see cref="ScrollBar"/> control.
		/// </summary>
		public static ThemedScrollBar ScrollBar
		{
			get
			{
				if ( m_scrollBar == null )
					m_scrollBar = new ThemedScrollBar ();
				return m_scrollBar;
			}
		}
		
		/// <summary>
		/// Returns the Theme Manager component for theme rendering of a <see cref="Button"/> control.
		/// </summary>
		public static ThemedButton Button
		{
			get
			{
				if ( m_button == null )
					m_button = new ThemedButton ();
				return m_button;
			}
		}

		/// <summary>
		/// Returns the Theme Manager component for theme rendering of a <see cref="NumericUpDown"/> control.
		/// </summary>
		public static ThemedSpinButton SpinButton
		{
			get
			{
				if ( m_spinButton == null )
					m_spinButton = new ThemedSpinButton ();
				return m_spinButton;
			}
		}

		/// <summary>
		/// Returns the Theme Manager component for theme rendering of a <see cref="TreeView"/> control.
		/// </summary>
		public static ThemedTreeView TreeView
		{
			get
			{
				if ( m_treeView == null )
					m_treeView = new ThemedTreeView ();
				return m_treeView;
			}
		}
		
		/// <summary>
		/// Returns the Theme Manager component for theme rendering of a <see cref="ListView"/> control.
		/// </summary>
		public static ThemedHeader Header
		{
			get
			{
				if ( m_header == null )
					m_header = new ThemedHeader ();
				return m_header;
			}
		}
		
		/// <summary>
		/// Returns the Theme Manager component for theme rendering of a <see cref="ProgressBar"/> control.
		/// </summary>
		public static ThemedProgress ProgressBar
		{
			get
			{
				if ( m_progressBar == null )
					m_progressBar = new ThemedProgress ();
				return m_progressBar;
			}
		}

		/// <summary>
		/// Returns the Theme Manager component for theme rendering of a <see cref="Window"/> control.
		/// </summary>
		public static ThemedWindow Window
		{
			get
			{
				if ( m_window == null )
					m_window = new ThemedWindow ();
				return m_window;
			}
		}
		
		/// <summary>
		/// Returns the Theme Manager component for theme rendering of a <see cref="Rebar"/> control.
		/// </summary>
		public static ThemedRebar Rebar
		{
			get
			{
				if ( m_rebar == null )
					m_rebar = new ThemedRebar ();
				return m_rebar;
			}
		}

		/// <summary>
		/// Returns the Theme Manager component for theme rendering of a <see cref="StatusBar"/> control.
		/// </summary>
		public static ThemedStatusBar StatusBar
		{
			get
			{
				if ( m_statusBar == null )
					m_statusBar = new ThemedStatusBar ();
				return m_statusBar;
			}
		}
		
		/// <summary>
		/// Returns the Theme Manager component for theme rendering of a <see cref="TabControl"/> control.
		/// </summary>
		public static ThemedTab Tab
		{
			get
			{
				if ( m_tab == null )
					m_tab = new ThemedTab ();
				return m_tab;
			}
		}

		/// <summary>
		/// Returns the Theme Manager component for theme rendering of a <see cref="TabPage"/> control.
		/// </summary>
		public static ThemedPage Page
		{
			get
			{
				if ( m_page == null )
					m_page = new ThemedPage ();
				return m_page;
			}
		}

		/// <summary>
		/// Returns the Theme Manager component for theme rendering of an explorer bar control.
		/// </summary>
		public static ThemedExplorer Explorer
		{
			get
			{
				if ( m_explorer == null )
					m_explorer = new ThemedExplorer ();
				return m_explorer;
			}
		}
		
		/// <summary>
		/// Returns the Theme Manager component for theme rendering of a <see cref="TextBox"/> control.
		/// </summary>
		public static ThemedEdit Edit
		{
			get
			{
				if ( m_edit == null )
					m_edit = new ThemedEdit ();
				return m_edit;
			}
		}
		
		/// <summary>
		/// Returns the Theme Manager component for theme rendering of a <see cref="ToolBar"/> control.
		/// </summary>
		public static ThemedToolbar ToolBar
		{
			get
			{
				if ( m_toolBar == null )
					m_toolBar = new ThemedToolbar ();
				return m_toolBar;
			}
		}
		#endregion //Component Accessors
		
		#region Internal Methods
		
		/// <summary>
		/// Maps the element's flags onto ButtonState bits. For example, Inactive together with
		/// MouseDownAndOver, while the mouse has entered, gives Inactive | Flat | Pushed.
		/// </summary>
		internal static ButtonState ButtonStateFromUIElementButtonState (UIElementButtonState buttonState, bool mouseHasEntered)
		{
			ButtonState		theState	= ButtonState.Normal;
			
			if ((buttonState & UIElementButtonState.Inactive) == UIElementButtonState.Inactive)
				theState |= ButtonState.Inactive;
			
			// Flat marks hot tracking, so it is set only after the mouse has entered.
			if ( mouseHasEntered )
				theState |= ButtonState.Flat;

			if ((buttonState & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver)
				theState |= ButtonState.Pushed;

			// Both these UIElementButtonStates equate to ButtonState.Checked.
			if ((buttonState & UIElementButtonState.StateButtonDown) == UIElementButtonState.StateButtonDown)
				theState |= ButtonState.Checked;
			else if ((buttonState & UIElementButtonState.Indeterminate) == UIElementButtonState.Indeterminate)
				theState |= ButtonState.Checked;

			return theState;
		}
		/// <summary>
		/// This conversion loses information. Flat is not mapped back, and Checked always becomes
		/// StateButtonDown, never Indeterminate.
		/// </summary>
		internal static UIElementButtonState UIElementButtonStateFromButtonState (ButtonState buttonState)
		{
			// Starts with no flags set, so an input of ButtonState.Normal maps to an empty state.
			UIElementButtonState		theState	= (UIElementButtonState)0x0;

			if ((buttonState & ButtonState.Inactive) == ButtonState.Inactive)
				theState |= UIElementButtonState.Inactive;

			if ((buttonState & ButtonState.Pushed) == ButtonState.Pushed)
				theState |= UIElementButtonState.MouseDownAndOver;
			
			if ((buttonState & ButtonState.Checked) == ButtonState.Checked)
				theState |= UIElementButtonState.StateButtonDown;
			
			return theState;
		}
		#endregion //Internal Methods
		
		#region Private Methods
	
		#region Event handling
		private static void OnThemeChanged (object sender, EventArgs e)
		{
			// The active state is read again before the renderers and subscribers are notified, so
			// IsThemeActive already holds the new value when they run.
			m_isThemeActive = ( NativeMethods.IsThemeActive() == 0 ? false : true );
			OnComponentThemeChanged ();
			if ( ThemeChanged != null )
				ThemeChanged (null, e);
		}

		/// <summary>
		/// Only renderers that have already been created are notified; renderers created later
		/// start from the current theme.
		/// </summary>
		private static void OnComponentThemeChanged ()
		{
			if ( m_comboBox != null )
				m_comboBox.OnThemeChanged ();
			if ( m_scrollBar != null )
				m_scrollBar.OnThemeChanged ();
			if ( m_button != null )
				m_button.OnThemeChanged ();
			if ( m_spinButton != null )
				m_spinButton.OnThemeChanged ();
			if ( m_treeView != null )
				m_treeView.OnThemeChanged ();
			if ( m_header != null )
				m_header.OnThemeChanged ();
			if ( m_progressBar != null )
				m_progressBar.OnThemeChanged ();
			if ( m_window != null )
				m_window.OnThemeChanged ();
			if ( m_rebar != null )
				m_rebar.OnThemeChanged ();
			if ( m_statusBar != null )
				m_statusBar.OnThemeChanged ();
			if ( m_tab != null )
				m_tab.OnThemeChanged ();
			if ( m_page != null )
				m_page.OnThemeChanged ();
			if ( m_explorer != null )
				m_explorer.OnThemeChanged ();
			if ( m_edit != null )
				m_edit.OnThemeChanged ();
			if ( m_toolBar != null )
				m_toolBar.OnThemeChanged ();
		}

		private static void OnApplicationExit (object sender, EventArgs e)
		{
			// The handler unhooks itself first so it can run only once.
			Application.ApplicationExit -= m_appExit;
			// The renderers are notified at exit as well, which lets them react while the hidden
			// form is being closed.
			OnComponentThemeChanged ();
			if ( m_host != null )
			{
				// The handler is removed before Close so that closing the form cannot raise a
				// theme change back into this class.
				m_host.ThemeChanged -= m_hostTheme;
				m_host.Close ();
			}
		}
		#endregion //Event Handling

		#region Helpers
		private static bool GetAppProperty (NativeMethods.XpThemeApplyToFlags flag)
		{
			if ( ThemesSupported == false )
				return false;
			// The .Assert call is necessary to guard against SecurityExceptions. It will
			// allow full usage of the unmanaged code privilege while this assertion is in
			// scope.
			try
			{
				SecurityPermission	unmanagedPermission	= new SecurityPermission (SecurityPermissionFlag.UnmanagedCode);
				unmanagedPermission.Assert ();
				// The whole flag must be present in the native property mask. Example: a mask of
				// 0x5 reports NonClientArea (0x1) and AppWebContent (0x4) as set and
				// AppControlsTheme (0x2) as not set.
				return ( ( NativeMethods.GetThemeAppProperties () & (int)flag ) == (int)flag );
			}
			catch
			{
			}
			return false;
		}
		private static void SetAppProperty (NativeMethods.XpThemeApplyToFlags flag, bool fSet)
		{
			if ( ThemesSupported == false )
				return;
			// The .Assert call is necessary to guard against SecurityExceptions. It will
			// allow full usage of the unmanaged code privilege while this assertion is in
			// scope.
			try
			{
				SecurityPermission	unmanagedPermission	= new SecurityPermission (SecurityPermissionFlag.UnmanagedCode);
				unmanagedPermission.Assert ();
				NativeMethods.XpThemeApplyToFlags	currentState	= (NativeMethods.XpThemeApplyToFlags)NativeMethods.GetThemeAppProperties ();
				// The test needs every bit of the flag to be set, not just one of them.
				bool				isSet			= ( currentState & flag ) == flag ? true : false;
				// When the flag already has the requested value, SetThemeAppProperties is not
				// called at all.
				if ( isSet == fSet )
					return;
				// Only the requested bit is changed and all other application theme flags are
				// kept. Example: with current flags 0x3 and flag 0x2, setting gives 0x3 and
				// clearing gives 0x3 & ~0x2 = 0x1.
				int					flagSet			= ( fSet == true ? (int)currentState | (int)flag : ( (int)currentState ) & (~(int)flag) );
				NativeMethods.SetThemeAppProperties (flagSet);
			}
			catch
			{
				// Fail gracefully.
			}
		}
		private static bool IsThemingSupportedOnThisPlatform ()
		{
			OperatingSystem	osInfo	= Environment.OSVersion;
			// Requires an NT platform at version 5.1 or later. Example: 5.0 fails the check, 5.1
			// and 6.0 pass it.
			return ( osInfo.Platform == PlatformID.Win32NT &&
				( osInfo.Version.Major > 5 || ( osInfo.Version.Major == 5 && osInfo.Version.Minor >= 1 ) ) );
		}
		#endregion //Helpers
		#endregion //Private Methods
		
		#region Nested Types
		
		/// <summary>
		/// SuppressUnmanagedCodeSecurity skips the stack walk on these calls. Callers in this class
		/// still assert UnmanagedCode before using them.
		/// </summary>
		[System.Security.SuppressUnmanagedCodeSecurity] internal class NativeMethods
		{
			#region Private Structs
			internal struct RECT
			{
				public int Left;
				public int Top;
				public int Right;
				public int Bottom;

				internal RECT (int left, int top, int right, int bottom)
				{
					Left	= left;
					Top		= top;
					Right	= right;
					Bottom	= bottom;
				}
				
				internal RECT (Rectangle rectangle)
				{
					Left	= rectangle.Left;
					Top		= rectangle.Top;
					Right	= rectangle.Right;
					Bottom	= rectangle.Bottom;
				}
			}
			internal struct SIZE
			{
				public int Width;
				public int Height;
			}
			#endregion //Private Structs

			// Message related declarations
			internal const int	WM_THEMECHANGED					= 0x031A;

			/// <summary>
			/// These are the class names passed to OpenThemeData.
			/// </summary>
			internal const int	MAX_INTLIST_COUNT				= 10;
			internal const int	DTT_GRAYED						= 1;

			// Theme class names
			internal const string	WINDOW						= "WINDOW";
			internal const string	BUTTON						= "BUTTON";
			internal const string	REBAR						= "REBAR";
			internal const string	STATUS						= "STATUS";
			internal const string	LISTVIEW					= "LISTVIEW";
			internal const string	HEADER						= "HEADER";
			internal const string	PROGRESS					= "PROGRESS";
			internal const string	TAB							= "TAB";
			internal const string	TRACKBAR					= "TRACKBAR";
			internal const string	TOOLTIP						= "TOOLTIP";
			internal const string	TREEVIEW					= "TREEVIEW";
			internal const string	SPIN						= "SPIN";
			internal const string	SCROLLBAR					= "SCROLLBAR";
			internal const string	EDIT						= "EDIT";
			internal const string	COMBOBOX					= "COMBOBOX";

			internal const string	TASKBAR						= "TASKBAR";
			internal const string	TASKBAND					= "TASKBAND";
			internal const string	STARTPANEL					= "STARTPANEL";
			internal const string	EXPLORERBAR					= "EXPLORERBAR";
			internal const string	PAGE						= "PAGE";
			internal const string	TOOLBAR						= "TOOLBAR";
			
			// Theme property accessors
			[DllImport("uxtheme.dll",SetLastError=true)]
			internal extern static int IsAppThemed ();
			
			[DllImport("uxtheme.dll")]
			internal extern static void EnableTheming(short fEnable);

			[DllImport("uxtheme.dll",SetLastError=true)]
			internal extern static int IsThemeActive ();

			/// <summary>
			/// The theme handle is an int, so callers pass a window handle as an int and get an int
			/// handle back.
			/// </summary>
			[DllImport("uxtheme.dll",SetLastError=true)]
			internal extern static int OpenThemeData (int hwnd,
				[In, MarshalAs (UnmanagedType.LPWStr)] string pszClassList);

			[DllImport("uxtheme.dll")]
			internal extern static void CloseThemeData (int hTheme);

			[DllImport("uxtheme.dll")]
			internal extern static void DrawThemeBackground (int hTheme, IntPtr hdc, int iPartId, int iStateId, ref RECT pRect, ref RECT pClipRect);

			/// <summary>
			/// This overload takes IntPtr.Zero in place of a clip rectangle, and unlike the other
			/// overload it returns the native result.
			/// </summary>
			[DllImport("uxtheme.dll")]
			internal extern static int DrawThemeBackground (int hTheme, IntPtr hdc, int iPartId, int iStateId, ref RECT rect, IntPtr pClipRect);

			[DllImport("uxtheme.dll",SetLastError=true)]
			internal extern static int IsThemePartDefined (int hTheme, int iPartId, int iStateId);

			[DllImport("uxtheme.dll",SetLastError=true)]
			internal extern static int GetThemeAppProperties ();

			[DllImport("uxtheme.dll",SetLastError=true)]
			internal extern static void SetThemeAppProperties (int flags);

			[DllImport("uxtheme.dll")]
			internal extern static void GetThemeBackgroundContentRect(int hTheme, IntPtr hdc, int iPartId, int iStateId, ref RECT pBoundingRect, ref RECT pContentRect);

			[DllImport("uxtheme.dll")]
			internal extern static void GetThemeBackgroundExtent(int hTheme, IntPtr hdc, int iPartId, int iStateId, ref RECT pContentRect, ref RECT pExtentRect);

			[DllImport("uxtheme.dll")]
			internal extern static void DrawThemeText(int hTheme, IntPtr hdc, int iPartId, int iStateId, [MarshalAs (UnmanagedType.LPWStr)] string text,
					int charCount, int textFlags, int textFlags2, ref RECT rect);
	
			[DllImport("uxtheme.dll")]
			internal extern static void DrawThemeEdge(int hTheme, IntPtr hdc, int iPartId, int iStateId, ref RECT pDestRect,
				uint uEdge, uint uFlags, ref RECT pContentRect);

			[DllImport("uxtheme.dll")]
			internal extern static void GetThemePartSize(int hTheme, IntPtr hdc, int iPartId, int iStateId, IntPtr prc, THEMESIZE eSize, ref SIZE psz);
			
			[DllImport("uxtheme.dll")]
			internal extern static void GetThemeColor(int hTheme, int iPartId, int iStateId, int iPropId, ref int pColor);
			
			#region Enumerations
			
			/// <summary>
			/// Part and state numbers start at 1 and are passed as the iPartId and iStateId
			/// arguments of the drawing calls.
			/// </summary>
			internal enum CP
			{
				DROPDOWNBUTTON				= 1,
			}

			internal enum CBXS
			{
				NORMAL						= 1,
				HOT							= 2,
				PRESSED						= 3,
				DISABLED					= 4,
			}

			internal enum EBP
			{
				HEADERBACKGROUND			= 1,
				HEADERCLOSE					= 2,
				HEADERPIN					= 3,
				IEBARMENU					= 4,
				NORMALGROUPBACKGROUND		= 5,
				NORMALGROUPCOLLAPSE			= 6,
				NORMALGROUPEXPAND			= 7,
				NORMALGROUPHEAD				= 8,
				SPECIALGROUPBACKGROUND		= 9,
				SPECIALGROUPCOLLAPSE		= 10,
				SPECIALGROUPEXPAND			= 11,
				SPECIALGROUPHEAD			= 12,
			}

			internal enum EBHC
			{
				NORMAL						= 1,
				HOT							= 2,
				PRESSED						= 3,
			}

			internal enum EBHP
			{
				NORMAL						= 1,
				HOT							= 2,
				PRESSED						= 3,
				SELECTEDNORMAL				= 4,
				SELECTEDHOT					= 5,
				SELECTEDPRESSED				= 6,
			}

			internal enum EBM
			{
				NORMAL						= 1,
				HOT							= 2,
				PRESSED						= 3,
			}

			internal enum EBNGC
			{
				NORMAL						= 1,
				HOT							= 2,
				PRESSED						= 3,
			}

			internal enum EBNGE
			{
				NORMAL						= 1,
				HOT							= 2,
				PRESSED						= 3,
			}

			internal enum EBSGC
			{
				NORMAL						= 1,
				HOT							= 2,
				PRESSED						= 3,
			}

			internal enum EBSGE
			{
				NORMAL						= 1,
				HOT							= 2,
				PRESSED						= 3,
			}

			/// <summary>
			/// These bit values are combined with the mask that GetThemeAppProperties returns and
			/// that SetThemeAppProperties accepts.
			/// </summary>
			[Flags]
			internal enum XpThemeApplyToFlags 
			{
				NonClientArea				= 0x1,
				AppControlsTheme			= 0x2,
				AppWebContent				= 0x4,
			}

			internal enum THEMESIZE
			{
				MIN							= 0,
				TRUE						= 1,
				DRAW						= 2,
			}

			[Flags]
			internal enum DT
			{
				BOTTOM						= 0x00000008,
				CALCRECT					= 0x00000400,
				CENTER						= 0x00000001,
				EDITCONTROL					= 0x00002000,
				END_ELLIPSIS				= 0x00008000,
				EXPANDTABS					= 0x00000040,
				EXTERNALLEADING				= 0x00000200,
				HIDEPREFIX					= 0x00100000,
				LEFT						= 0x00000000,
				MODIFYSTRING				= 0x00010000,
				NOCLIP						= 0x00000100,
				NOFULLWIDTHCHARBREAK		= 0x00080000,
				NOPREFIX					= 0x00000800,
				PATH_ELLIPSIS				= 0x00004000,
				PREFIXONLY					= 0x00200000,
				RIGHT						= 0x00000002,
				RTLREADING					= 0x00020000,
				SINGLELINE					= 0x00000020,
				TABSTOP						= 0x00000080,
				TOP							= 0x00000000,
				VCENTER						= 0x00000004,
				WORDBREAK					= 0x00000010,
				WORD_ELLIPSIS				= 0x00040000,
			}

			internal enum BDR : uint
			{
				RAISEDOUTER					= 0x0001,
				SUNKENOUTER					= 0x0002,
				RAISEDINNER					= 0x0004,
				SUNKENINNER					= 0x0008,
				OUTER						= 0x0003,
				INNER						= 0x000c,
				RAISED						= 0x0005,
				SUNKEN						= 0x000a,
				EDGE_RAISED					= 0x0005,
				EDGE_SUNKEN					= 0x000a,
				EDGE_ETCHED					= 0x0006,
				EDGE_BUMP					= 0x0009,
			}

			internal enum BF : uint
			{
				LEFT						= 0x0001,
				TOP							= 0x0002,
				RIGHT						= 0x0004,
				BOTTOM						= 0x0008,
				TOPLEFT						= 0x0003,
				TOPRIGHT					= 0x0006,
				BOTTOMLEFT					= 0x0009,
				BOTTOMRIGHT					= 0x000c,
				RECT						= 0x000f,
				DIAGONAL					= 0x0010,
				DIAGONAL_ENDTOPRIGHT		= 0x0016,
				DIAGONAL_ENDTOPLEFT			= 0x0013,
				DIAGONAL_ENDBOTTOMLEFT		= 0x0019,
				DIAGONAL_ENDBOTTOMRIGHT		= 0x001c,
				MIDDLE						= 0x0800,
				SOFT						= 0x1000,
				ADJUST						= 0x2000,
				FLAT						= 0x4000,
				MONO						= 0x8000,
			}

			internal enum WP
			{
				CAPTION						= 1,
				SMALLCAPTION				= 2,
				MINCAPTION					= 3,
				SMALLMINCAPTION				= 4,
				MAXCAPTION					= 5,
				SMALLMAXCAPTION				= 6,
				FRAMELEFT					= 7,
				FRAMERIGHT					= 8,
				FRAMEBOTTOM					= 9,
				SMALLFRAMELEFT				= 10,
				SMALLFRAMERIGHT				= 11,
				SMALLFRAMEBOTTOM			= 12,
				SYSBUTTON					= 13,
				MDISYSBUTTON				= 14,
				MINBUTTON					= 15,
				MDIMINBUTTON				= 16,
				MAXBUTTON					= 17,
				CLOSEBUTTON					= 18,
				SMALLCLOSEBUTTON			= 19,
				MDICLOSEBUTTON				= 20,
				RESTOREBUTTON				= 21,
				MDIRESTOREBUTTON			= 22,
				HELPBUTTON					= 23,
				MDIHELPBUTTON				= 24,
				HORZSCROLL					= 25,
				HORZTHUMB					= 26,
				VERTSCROLL					= 27,
				VERTTHUMB					= 28,
				DIALOG						= 29,
				CAPTIONSIZINGTEMPLATE		= 30,
				SMALLCAPTIONSIZINGTEMPLATE	= 31,
				FRAMELEFTSIZINGTEMPLATE		= 32,
				SMALLFRAMELEFTSIZINGTEMPLATE	= 33,
				FRAMERIGHTSIZINGTEMPLATE	= 34,
				SMALLFRAMERIGHTSIZINGTEMPLATE	= 35,
				FRAMEBOTTOMSIZINGTEMPLATE	= 36,
				SMALLFRAMEBOTTOMSIZINGTEMPLATE	= 37,
			}

			internal enum FS
			{
				ACTIVE						= 1,
				INACTIVE					= 2,
			}

			internal enum CS
			{
				ACTIVE						= 1,
				INACTIVE					= 2,
				DISABLED					= 3,
			}

			internal enum WBS
			{
				NORMAL						= 1,
				HOT							= 2,
				PUSHED						= 3,
				DISABLED					= 4,
			}

			internal enum BP
			{
				BUTTON						= 1,
				RADIOBUTTON					= 2,
				CHECKBOX					= 3,
				GROUPBOX					= 4,
				USERBUTTON					= 5,
			}

			internal enum BSS
			{
				NORMAL						= 1,
				HOT							= 2,
				PUSHED						= 3,
				DISABLED					= 4,
				DEFAULTED					= 5,
			}

			internal enum RBS
			{
				UNCHECKEDNORMAL				= 1,
				UNCHECKEDHOT				= 2,
				UNCHECKEDPRESSED			= 3,
				UNCHECKEDDISABLED			= 4,
				CHECKEDNORMAL				= 5,
				CHECKEDHOT					= 6,
				CHECKEDPRESSED				= 7,
				CHECKEDDISABLED				= 8,
			}

			internal enum CBS
			{
				UNCHECKEDNORMAL				= 1,
				UNCHECKEDHOT				= 2,
				UNCHECKEDPRESSED			= 3,
				UNCHECKEDDISABLED			= 4,
				CHECKEDNORMAL				= 5,
				CHECKEDHOT					= 6,
				CHECKEDPRESSED				= 7,
				CHECKEDDISABLED				= 8,
				MIXEDNORMAL					= 9,
				MIXEDHOT					= 10,
				MIXEDPRESSED				= 11,
				MIXEDDISABLED				= 12,
			}

			internal enum GBS
			{
				NORMAL						= 1,
				DISABLED					= 2,
			}

			internal enum RP
			{
				GRIPPER						= 1,
				GRIPPERVERT					= 2,
				BAND						= 3,
				CHEVRON						= 4,
				CHEVRONVERT					= 5,
			}

			internal enum CHEVS
			{
				NORMAL						= 1,
				HOT							= 2,
				PRESSED						= 3,
			}

			internal enum TP
			{
				BUTTON						= 1,
				DROPDOWNBUTTON				= 2,
				SPLITBUTTON					= 3,
				SPLITBUTTONDROPDOWN			= 4,
				SEPARATOR					= 5,
				SEPARATORVERT				= 6,
			}

			internal enum TS
			{
				NORMAL						= 1,
				HOT							= 2,
				PRESSED						= 3,
				DISABLED					= 4,
				CHECKED						= 5,
				HOTCHECKED					= 6,
			}

			internal enum SP
			{
				PANE						= 1,
				GRIPPERPANE					= 2,
				GRIPPER						= 3,
			}

			internal enum MP
			{
				MENUITEM					= 1,
				MENUDROPDOWN				= 2,
				MENUBARITEM					= 3,
				MENUBARDROPDOWN				= 4,
				CHEVRON						= 5,
				SEPARATOR					= 6,
			}

			internal enum MS
			{
				NORMAL						= 1,
				SELECTED					= 2,
				DEMOTED						= 3,
			}

			internal enum HP
			{
				HEADERITEM					= 1,
				HEADERITEMLEFT				= 2,
				HEADERITEMRIGHT				= 3,
				HEADERSORTARROW				= 4,
			}

			internal enum HBS
			{
				NORMAL						= 1,
				HOT							= 2,
				PRESSED						= 3,
			}

			internal enum HSAS
			{
				SORTEDUP					= 1,
				SORTEDDOWN					= 2,
			}

			internal enum PP
			{
				BAR							= 1,
				BARVERT						= 2,
				CHUNK						= 3,
				CHUNKVERT					= 4,
			}

			internal enum TABP
			{
				TABITEM						= 1,
				TABITEMLEFTEDGE				= 2,
				TABITEMRIGHTEDGE			= 3,
				TABITEMBOTHEDGE				= 4,
				TOPTABITEM					= 5,
				TOPTABITEMLEFTEDGE			= 6,
				TOPTABITEMRIGHTEDGE			= 7,
				TOPTABITEMBOTHEDGE			= 8,
				PANE						= 9,
				BODY						= 10,
			}

			internal enum TIS
			{
				NORMAL						= 1,
				HOT							= 2,
				SELECTED					= 3,
				DISABLED					= 4,
				FOCUSED						= 5,
			}

			internal enum TTP
			{
				STANDARD					= 1,
				STANDARDTITLE				= 2,
				BALLOON						= 3,
				BALLOONTITLE				= 4,
				CLOSE						= 5,
			}

			internal enum TTCS
			{
				NORMAL						= 1,
				HOT							= 2,
				PRESSED						= 3,
			}

			internal enum TVP
			{
				TREEITEM					= 1,
				GLYPH						= 2,
				BRANCH						= 3,
			}

			internal enum GLPS
			{
				CLOSED						= 1,
				OPENED						= 2,
			}

			internal enum SPNP
			{
				UP							= 1,
				DOWN						= 2,
				UPHORZ						= 3,
				DOWNHORZ					= 4,
			}

			internal enum UPS
			{
				NORMAL						= 1,
				HOT							= 2,
				PRESSED 					= 3,
				DISABLED 					= 4,
			}

			internal enum DNS
			{
				NORMAL						= 1,
				HOT							= 2,
				PRESSED 					= 3,
				DISABLED 					= 4,
			}

			internal enum SBP
			{
				ARROWBTN					= 1,
				THUMBBTNHORZ				= 2,
				THUMBBTNVERT				= 3,
				LOWERTRACKHORZ				= 4,
				UPPERTRACKHORZ				= 5,
				LOWERTRACKVERT				= 6,
				UPPERTRACKVERT				= 7,
				GRIPPERHORZ					= 8,
				GRIPPERVERT					= 9,
				SIZEBOX						= 10,
			}

			internal enum ABS
			{
				UPNORMAL					= 1,
				UPHOT						= 2,
				UPPRESSED					= 3,
				UPDISABLED					= 4,
				DOWNNORMAL					= 5,
				DOWNHOT						= 6,
				DOWNPRESSED					= 7,
				DOWNDISABLED				= 8,
				LEFTNORMAL					= 9,
				LEFTHOT						= 10,
				LEFTPRESSED					= 11,
				LEFTDISABLED				= 12,
				RIGHTNORMAL					= 13,
				RIGHTHOT					= 14,
				RIGHTPRESSED				= 15,
				RIGHTDISABLED				= 16,
			}

			internal enum SBS
			{
				NORMAL						= 1,
				HOT							= 2,
				PRESSED						= 3,
				DISABLED					= 4,
			}

			internal enum SZB
			{
				RIGHTALIGN					= 1,
				LEFTALIGN					= 2,
			}

			internal enum EP
			{
				EDITTEXT					= 1,
				CARET						= 2,
			}

			internal enum ETS
			{
				NORMAL						= 1,
				HOT							= 2,
				SELECTED					= 3,
				DISABLED					= 4,
				FOCUSED						= 5,
				READONLY					= 6,
				ASSIST						= 7,
			}
			#endregion // Enumerations
			
		}
		#endregion // Nested Types
		#region Form Class
		/// <summary>
		/// A hidden, borderless window that never appears in the taskbar. Its only job is to
		/// receive WM_THEMECHANGED.
		/// </summary>
		private class ThemeNotificationForm : Form
		{
			// this form is here to receive the WM_THEMECHANGED messages.
			EventHandler	m_themeChanged;
			public event EventHandler ThemeChanged
			{
				add { m_themeChanged += value; }
				remove { m_themeChanged -= value; }
			}
			
			public ThemeNotificationForm ()
				: base ()
			{
				ControlBox		= false;
				MinimizeBox		= false;
				MaximizeBox		= false;
				MinimumSize		= new Size (0, 0);
				// Required for OnNotifyMessage to be called.
				SetStyle (ControlStyles.EnableNotifyMessage, true);
				SetStyle (ControlStyles.Selectable, false);
				SetStyle (ControlStyles.ContainerControl, false);
				SetStyle (ControlStyles.CacheText, true);
				SetStyle (ControlStyles.StandardClick, false);
				ShowInTaskbar = false;
				// A window without a title bar.
				FormBorderStyle = FormBorderStyle.None;
				Visible = false;
				// The text is set so the window can be identified; it is never shown.
				Text = "ThemeManagerNotification";
				Size = new Size (0, 0);
			}
			
			// WM_THEMECHANGED requires a special handler.
			protected override void OnNotifyMessage(Message m)
			{
				base.OnNotifyMessage (m);
				// WM_THEMECHANGED is turned into the ThemeChanged event. All other messages only
				// go to the base handler.
				if ( m.Msg == NativeMethods.WM_THEMECHANGED )
					OnThemeChanged (EventArgs.Empty);
			}

			protected virtual void OnThemeChanged (EventArgs e)
			{
				if ( m_themeChanged != null )
					m_themeChanged (this,e);
			}
		}
		#endregion //Form Class
	}
}
