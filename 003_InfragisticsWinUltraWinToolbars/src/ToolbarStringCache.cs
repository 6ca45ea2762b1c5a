using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolbarStringCache Class

	/// <summary>
	/// One of the window buttons (minimize, restore, close) shown at the right end of the main menu
	/// bar while a maximized MDI child form is merged. Clicking it sends its window command to the
	/// active MDI child. The class also caches the text of the child's Close command, used as the
	/// tooltip of the close button.
	/// </summary>
	internal sealed class ToolbarStringCache : ButtonTool
	{
		#region Constants

		private const int SC_MINIMIZE	= 0xF020;
		private const int SC_CLOSE		= 0xF060;
		private const int SC_RESTORE	= 0xF120;

		#endregion // Constants

		#region Member Variables

		/// <summary>
		/// The text of the Close command of an MDI child's system menu, without its mnemonic; read
		/// once and shared by every manager.
		/// </summary>
		internal static string CachedCloseWindowTooltip = null;

		private UltraToolbar	owner;
		private int				command;
		private bool			disabled;
		private Image			image;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Creates the window button of the given toolbar.
		/// </summary>
		/// <param name="key">The key of the tool; the button is not in a tools collection.</param>
		/// <param name="owner">The main menu bar that displays the button.</param>
		/// <param name="command">The window command (SC_MINIMIZE, SC_RESTORE or SC_CLOSE) sent when it is clicked.</param>
		/// <param name="disabled">True to show the button disabled.</param>
		/// <param name="image">The image of the button, or null for the manager's image of the command.</param>
		internal ToolbarStringCache( string key, UltraToolbar owner, int command, bool disabled, Image image ) : base( key )
		{
			this.owner		= owner;
			this.command	= command;
			this.disabled	= disabled;
			this.image		= image;

			// The button is never in the manager's Tools, so its shared props act for itself.
			this.SharedProps.ResetMiscAgent( this );

			if ( SC_CLOSE == command && null != owner.ToolbarsManager )
				this.SharedProps.ToolTipText = owner.ToolbarsManager.CloseWindowTooltip;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Returns false when the button is shown disabled.
		/// </summary>
		internal bool Enabled
		{
			get { return !this.disabled; }
		}

		/// <summary>
		/// The toolbar that displays the button; the button is not in a tools collection.
		/// </summary>
		internal UltraToolbar OwnerInternal
		{
			get { return this.owner; }
		}

		#endregion // Properties

		#region Base Class Overrides

		/// <summary>
		/// Returns the image given to the button, or the manager's image of its command.
		/// </summary>
		protected internal override Image DefaultImage
		{
			get
			{
				if ( null != this.image )
					return this.image;

				UltraToolbarsManager manager = this.owner.ToolbarsManager;

				switch ( this.command )
				{
					case SC_MINIMIZE:
						return manager.MinimizeWindowBitmap;
					case SC_RESTORE:
						return manager.RestoreWindowBitmap;
					default:
						return manager.CloseWindowBitmap;
				}
			}
		}

		/// <summary>
		/// The window buttons show their image only.
		/// </summary>
		protected internal override bool DefaultInstanceDisplaysTextOnToolbars
		{
			get { return false; }
		}

		/// <summary>
		/// The window buttons show their image only.
		/// </summary>
		protected internal override bool DefaultInstanceDisplaysImageOnToolbars
		{
			get { return true; }
		}

		/// <summary>
		/// Sends the window command to the active MDI child form.
		/// </summary>
		protected internal override void OnToolClick()
		{
			if ( this.disabled )
				return;

			Form child = this.owner.ToolbarsManager.ActiveMdiChildForm;

			if ( null != child && child.IsHandleCreated )
				NativeWindowMethods.PostMessage( child.Handle, NativeWindowMethods.WM_SYSCOMMAND, (IntPtr)this.command, IntPtr.Zero );
		}

		/// <summary>
		/// Returns a copy of the button for the same toolbar and command.
		/// </summary>
		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			ToolbarStringCache tool = new ToolbarStringCache( this.Key, this.owner, this.command, this.disabled, this.image );
			tool.InitializeFrom( this, cloneNewInstance );

			return tool;
		}

		#endregion // Base Class Overrides
	}

	#endregion // ToolbarStringCache Class
}
