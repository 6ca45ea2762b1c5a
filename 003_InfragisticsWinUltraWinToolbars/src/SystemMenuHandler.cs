using System;
using System.Runtime.InteropServices;

namespace Infragistics.Win.UltraWinToolbars
{
	#region SystemMenuHandler Class

	/// <summary>
	/// The popup tool shown at the start of the main menu bar while a maximized MDI child form is merged: it
	/// displays the child's icon and drops down the child's window (system) menu. Its tools are
	/// <see cref="MenuIdentifiedTool"/>s built from the native system menu of the child window; clicking one
	/// posts the command to that window.
	/// </summary>
	internal sealed class SystemMenuHandler : PopupMenuTool
	{
		#region Constants

		private const uint MIIM_STATE		= 0x0001;
		private const uint MIIM_ID			= 0x0002;
		private const uint MIIM_FTYPE		= 0x0100;
		private const uint MFT_SEPARATOR	= 0x0800;
		private const uint MFS_DISABLED		= 0x0003;
		private const int MF_BYCOMMAND		= 0x0000;
		private const int MF_BYPOSITION		= 0x0400;
		private const int SC_CLOSE			= 0xF060;
		private const int MaxTextLength		= 256;

		#endregion // Constants

		#region Member Variables

		private UltraToolbar	owner;
		private IntPtr			handle;
		private bool			menuRead = false;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Creates the system menu tool of the given window, shown on the given toolbar.
		/// </summary>
		/// <param name="owner">The main menu bar that displays the tool.</param>
		/// <param name="handle">The window whose system menu is shown.</param>
		internal SystemMenuHandler( UltraToolbar owner, IntPtr handle ) : base( string.Empty )
		{
			this.owner = owner;
			this.handle = handle;

			// The tool is never in the manager's Tools, so its shared props act for itself.
			this.SharedProps.ResetMiscAgent( this );
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// The window whose system menu the tool shows.
		/// </summary>
		internal IntPtr Handle
		{
			get { return this.handle; }
		}

		/// <summary>
		/// The toolbar that displays the tool; the tool is not in a tools collection.
		/// </summary>
		internal UltraToolbar OwnerInternal
		{
			get { return this.owner; }
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Reads the commands of the window's system menu into the <see cref="PopupMenuTool.Tools"/> of the tool.
		/// They are read once unless <paramref name="reread"/> is true.
		/// </summary>
		internal void KeepHooked( bool reread )
		{
			if ( this.menuRead && !reread )
				return;

			this.Tools.ClearInternal();
			this.menuRead = true;

			IntPtr menu = NativeWindowMethods.GetSystemMenu( this.handle, false );
			if ( IntPtr.Zero == menu )
				return;

			int count = NativeWindowMethods.GetMenuItemCount( menu );
			bool firstInGroup = false;

			for ( int i = 0; i < count; i++ )
			{
				NativeWindowMethods.MenuItemInfo info = new NativeWindowMethods.MenuItemInfo();
				info.Size = (uint)Marshal.SizeOf( typeof( NativeWindowMethods.MenuItemInfo ) );
				info.Mask = MIIM_STATE | MIIM_ID | MIIM_FTYPE;

				if ( !NativeWindowMethods.GetMenuItemInfo( menu, (uint)i, true, ref info ) )
					continue;

				// A separator starts a group with the next command.
				if ( ( info.Type & MFT_SEPARATOR ) != 0 )
				{
					firstInGroup = true;
					continue;
				}

				MenuIdentifiedTool tool = new MenuIdentifiedTool( "SystemMenu" + info.Id.ToString(), (int)info.Id, this.handle );

				tool.SharedProps.Caption = GetMenuText( menu, (uint)i, MF_BYPOSITION );
				tool.SharedProps.Enabled = ( info.State & MFS_DISABLED ) == 0;

				this.Tools.AddInternal( tool );
				tool.InstanceProps.IsFirstInGroup = firstInGroup;
				firstInGroup = false;
			}
		}

		/// <summary>
		/// Caches the text of the Close command of the window's system menu, without its mnemonic and
		/// accelerator, as the tooltip of the MDI close button. An existing text is kept unless <paramref name="reread"/> is true.
		/// </summary>
		internal void InitCachedCloseWindowTooltip( bool reread )
		{
			if ( null != ToolbarStringCache.CachedCloseWindowTooltip && !reread )
				return;

			IntPtr menu = NativeWindowMethods.GetSystemMenu( this.handle, false );
			if ( IntPtr.Zero == menu )
				return;

			string text = GetMenuText( menu, SC_CLOSE, MF_BYCOMMAND );

			if ( text.Length > 0 )
				ToolbarStringCache.CachedCloseWindowTooltip = text.Replace( "&", string.Empty );
		}

		/// <summary>
		/// Returns a copy of the tool for the same window and toolbar.
		/// </summary>
		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			SystemMenuHandler tool = new SystemMenuHandler( this.owner, this.handle );
			tool.InitializeFrom( this, cloneNewInstance );

			return tool;
		}

		/// <summary>
		/// Returns the text of a menu item without the accelerator that follows a tab in it.
		/// </summary>
		private static string GetMenuText( IntPtr menu, uint item, int flags )
		{
			IntPtr buffer = Marshal.AllocHGlobal( MaxTextLength );

			try
			{
				int length = NativeWindowMethods.GetMenuString( menu, item, buffer, MaxTextLength, flags );
				string text = length > 0 ? Marshal.PtrToStringAnsi( buffer, length ) : string.Empty;
				int tab = text.IndexOf( '\t' );

				return tab < 0 ? text : text.Substring( 0, tab );
			}
			finally
			{
				Marshal.FreeHGlobal( buffer );
			}
		}

		#endregion // Methods
	}

	#endregion // SystemMenuHandler Class
}
