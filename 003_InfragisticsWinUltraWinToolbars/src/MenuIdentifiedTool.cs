using System;

namespace Infragistics.Win.UltraWinToolbars
{
	#region MenuIdentifiedTool Class

	/// <summary>
	/// A button tool that stands for a command of a window's native system menu (restore, minimize, close...),
	/// identified by its menu command id. Clicking it posts the command to the window.
	/// </summary>
	internal class MenuIdentifiedTool : ButtonTool
	{
		#region Member Variables

		private int		menuID;
		private IntPtr	handle;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Creates a tool for the given command of the given window.
		/// </summary>
		/// <param name="key">The key of the tool.</param>
		/// <param name="menuID">The command id of the system menu item, e.g. 0xF060 for Close.</param>
		/// <param name="handle">The window that receives the command.</param>
		internal MenuIdentifiedTool( string key, int menuID, IntPtr handle ) : base( key )
		{
			this.menuID = menuID;
			this.handle = handle;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// The command id of the system menu item.
		/// </summary>
		internal int MenuID
		{
			get { return this.menuID; }
		}

		#endregion // Properties

		#region Base Class Overrides

		/// <summary>
		/// Returns a copy of the tool for the same command and window.
		/// </summary>
		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			MenuIdentifiedTool tool = new MenuIdentifiedTool( this.Key, this.menuID, this.handle );
			tool.InitializeFrom( this, cloneNewInstance );

			return tool;
		}

		/// <summary>
		/// Posts the system command to the window, as the native menu would.
		/// </summary>
		protected internal override void OnToolClick()
		{
			NativeWindowMethods.PostMessage( this.handle, NativeWindowMethods.WM_SYSCOMMAND, new IntPtr( this.menuID ), IntPtr.Zero );
		}

		#endregion // Base Class Overrides
	}

	#endregion // MenuIdentifiedTool Class
}
