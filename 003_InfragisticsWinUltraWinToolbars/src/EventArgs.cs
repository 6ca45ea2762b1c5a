using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolEventArgs

	/// <summary>
	/// Event arguments for events that concern a tool.
	/// </summary>
	public class ToolEventArgs : EventArgs
	{
		private ToolBase tool;

		/// <summary>
		/// Initializes a new instance for the specified tool.
		/// </summary>
		/// <param name="tool">The tool the event is about.</param>
		public ToolEventArgs( ToolBase tool )
		{
			this.tool = tool;
		}

		/// <summary>
		/// Returns the tool the event is about.
		/// </summary>
		public ToolBase Tool
		{
			get { return this.tool; }
		}
	}

	#endregion ToolEventArgs

	#region ToolClickEventArgs

	/// <summary>
	/// Event arguments for the <see cref="UltraToolbarsManager.ToolClick"/> event.
	/// </summary>
	public class ToolClickEventArgs : ToolEventArgs
	{
		private ListToolItem listToolItem;

		/// <summary>
		/// Initializes a new instance for the clicked tool.
		/// </summary>
		/// <param name="tool">The clicked tool.</param>
		/// <param name="listToolItem">The item of a <see cref="ListTool"/> that was clicked, or null.</param>
		public ToolClickEventArgs( ToolBase tool, ListToolItem listToolItem ) : base( tool )
		{
			this.listToolItem = listToolItem;
		}

		/// <summary>
		/// Returns the item of a <see cref="ListTool"/> that was clicked, or null for other tools.
		/// </summary>
		public ListToolItem ListToolItem
		{
			get { return this.listToolItem; }
		}
	}

	#endregion ToolClickEventArgs

	#region ToolDropdownEventArgs

	/// <summary>
	/// Event arguments for the events raised after a tool drops down or closes up.
	/// </summary>
	public class ToolDropdownEventArgs : ToolEventArgs
	{
		private Control sourceControl;

		/// <summary>
		/// Initializes a new instance for the specified tool.
		/// </summary>
		/// <param name="tool">The tool that dropped down or closed up.</param>
		/// <param name="sourceControl">The control the drop down was shown for, or null.</param>
		public ToolDropdownEventArgs( ToolBase tool, Control sourceControl ) : base( tool )
		{
			this.sourceControl = sourceControl;
		}

		/// <summary>
		/// Returns the control the drop down was shown for, or null.
		/// </summary>
		public Control SourceControl
		{
			get { return this.sourceControl; }
		}
	}

	#endregion ToolDropdownEventArgs

	#region CancelableToolEventArgs

	/// <summary>
	/// Event arguments for cancelable events that concern a tool.
	/// </summary>
	public class CancelableToolEventArgs : CancelEventArgs
	{
		private ToolBase tool;

		/// <summary>
		/// Initializes a new instance for the specified tool.
		/// </summary>
		/// <param name="tool">The tool the event is about.</param>
		public CancelableToolEventArgs( ToolBase tool )
		{
			this.tool = tool;
		}

		/// <summary>
		/// Returns the tool the event is about.
		/// </summary>
		public ToolBase Tool
		{
			get { return this.tool; }
		}
	}

	#endregion CancelableToolEventArgs

	#region BeforeToolDropdownEventArgs

	/// <summary>
	/// Event arguments for the <see cref="UltraToolbarsManager.BeforeToolDropdown"/> event.
	/// </summary>
	public class BeforeToolDropdownEventArgs : CancelableToolEventArgs
	{
		private Control sourceControl;

		/// <summary>
		/// Initializes a new instance for the specified tool.
		/// </summary>
		/// <param name="tool">The tool about to drop down.</param>
		/// <param name="sourceControl">The control the drop down is shown for, or null.</param>
		public BeforeToolDropdownEventArgs( ToolBase tool, Control sourceControl ) : base( tool )
		{
			this.sourceControl = sourceControl;
		}

		/// <summary>
		/// Returns the control the drop down is shown for, or null.
		/// </summary>
		public Control SourceControl
		{
			get { return this.sourceControl; }
		}
	}

	#endregion BeforeToolDropdownEventArgs

	#region ToolKeyEventArgs

	/// <summary>
	/// Event arguments for the key down and key up events of a tool.
	/// </summary>
	public class ToolKeyEventArgs : KeyEventArgs
	{
		private ToolBase tool;

		/// <summary>
		/// Initializes a new instance for the specified tool and key.
		/// </summary>
		/// <param name="tool">The tool that has the input focus.</param>
		/// <param name="keyData">The key pressed or released, with its modifiers.</param>
		public ToolKeyEventArgs( ToolBase tool, Keys keyData ) : base( keyData )
		{
			this.tool = tool;
		}

		/// <summary>
		/// Returns the tool that has the input focus.
		/// </summary>
		public ToolBase Tool
		{
			get { return this.tool; }
		}
	}

	#endregion ToolKeyEventArgs

	#region ToolKeyPressEventArgs

	/// <summary>
	/// Event arguments for the key press event of a tool.
	/// </summary>
	public class ToolKeyPressEventArgs : KeyPressEventArgs
	{
		private ToolBase tool;

		/// <summary>
		/// Initializes a new instance for the specified tool and character.
		/// </summary>
		/// <param name="tool">The tool that has the input focus.</param>
		/// <param name="keyChar">The character of the pressed key.</param>
		public ToolKeyPressEventArgs( ToolBase tool, char keyChar ) : base( keyChar )
		{
			this.tool = tool;
		}

		/// <summary>
		/// Returns the tool that has the input focus.
		/// </summary>
		public ToolBase Tool
		{
			get { return this.tool; }
		}
	}

	#endregion ToolKeyPressEventArgs

	#region ToolbarEventArgs

	/// <summary>
	/// Event arguments for events that concern a toolbar.
	/// </summary>
	public class ToolbarEventArgs : EventArgs
	{
		private UltraToolbar toolbar;

		/// <summary>
		/// Initializes a new instance for the specified toolbar.
		/// </summary>
		/// <param name="toolbar">The toolbar the event is about.</param>
		public ToolbarEventArgs( UltraToolbar toolbar )
		{
			this.toolbar = toolbar;
		}

		/// <summary>
		/// Returns the toolbar the event is about.
		/// </summary>
		public UltraToolbar Toolbar
		{
			get { return this.toolbar; }
		}
	}

	#endregion ToolbarEventArgs

	#region ToolbarModifiedEventArgs

	/// <summary>
	/// Event arguments for the <see cref="UltraToolbarsManager.ToolbarModified"/> event.
	/// </summary>
	public class ToolbarModifiedEventArgs : ToolbarEventArgs
	{
		private ToolbarChangeType changeType;

		/// <summary>
		/// Initializes a new instance for the specified toolbar and change.
		/// </summary>
		/// <param name="toolbar">The modified toolbar.</param>
		/// <param name="changeType">The kind of modification.</param>
		public ToolbarModifiedEventArgs( UltraToolbar toolbar, ToolbarChangeType changeType ) : base( toolbar )
		{
			this.changeType = changeType;
		}

		/// <summary>
		/// Returns the kind of modification.
		/// </summary>
		public ToolbarChangeType ChangeType
		{
			get { return this.changeType; }
		}
	}

	#endregion ToolbarModifiedEventArgs

	#region TearawayToolbarCreatedEventArgs

	/// <summary>
	/// Event arguments for the <see cref="UltraToolbarsManager.TearawayToolbarCreated"/> event.
	/// </summary>
	public class TearawayToolbarCreatedEventArgs : ToolbarEventArgs
	{
		private bool destroyOnClose;

		/// <summary>
		/// Initializes a new instance for the created toolbar.
		/// </summary>
		/// <param name="toolbar">The toolbar created by tearing a tool away.</param>
		/// <param name="destroyOnClose">True to remove the toolbar when it is closed.</param>
		public TearawayToolbarCreatedEventArgs( UltraToolbar toolbar, bool destroyOnClose ) : base( toolbar )
		{
			this.destroyOnClose = destroyOnClose;
		}

		/// <summary>
		/// Gets or sets whether the toolbar is removed when it is closed.
		/// </summary>
		public bool DestroyOnClose
		{
			get { return this.destroyOnClose; }
			set { this.destroyOnClose = value; }
		}
	}

	#endregion TearawayToolbarCreatedEventArgs

	#region CancelableToolbarEventArgs

	/// <summary>
	/// Event arguments for cancelable events that concern a toolbar.
	/// </summary>
	public class CancelableToolbarEventArgs : CancelEventArgs
	{
		private UltraToolbar toolbar;

		/// <summary>
		/// Initializes a new instance for the specified toolbar.
		/// </summary>
		/// <param name="toolbar">The toolbar the event is about.</param>
		public CancelableToolbarEventArgs( UltraToolbar toolbar )
		{
			this.toolbar = toolbar;
		}

		/// <summary>
		/// Returns the toolbar the event is about.
		/// </summary>
		public UltraToolbar Toolbar
		{
			get { return this.toolbar; }
		}
	}

	#endregion CancelableToolbarEventArgs

	#region BeforeDisplayCustomizeDialogEventArgs

	/// <summary>
	/// Event arguments for the <see cref="UltraToolbarsManager.BeforeDisplayCustomizeDialog"/> event.
	/// </summary>
	public class BeforeDisplayCustomizeDialogEventArgs : CancelEventArgs
	{
		private CustomizeDialog dialog;

		/// <summary>
		/// Initializes a new instance for the dialog about to be shown.
		/// </summary>
		/// <param name="dialog">The customize dialog, or null when it could not be created.</param>
		public BeforeDisplayCustomizeDialogEventArgs( CustomizeDialog dialog )
		{
			this.dialog = dialog;
		}

		/// <summary>
		/// Returns the customize dialog about to be shown, or null when it could not be created.
		/// </summary>
		public CustomizeDialog Dialog
		{
			get { return this.dialog; }
		}
	}

	#endregion BeforeDisplayCustomizeDialogEventArgs

	#region BeforeToolbarListDropdownEventArgs

	/// <summary>
	/// Event arguments for the <see cref="UltraToolbarsManager.BeforeToolbarListDropdown"/> event.
	/// </summary>
	public class BeforeToolbarListDropdownEventArgs : CancelEventArgs
	{
		private Point screenPoint;
		private bool showLockToolbarsMenuItem = true;
		private bool showCustomizeMenuItem = true;

		/// <summary>
		/// Initializes a new instance for a list shown at the specified point.
		/// </summary>
		/// <param name="screenPoint">The screen point at which the list is shown.</param>
		public BeforeToolbarListDropdownEventArgs( Point screenPoint )
		{
			this.screenPoint = screenPoint;
		}

		/// <summary>
		/// Returns the screen point at which the list is shown.
		/// </summary>
		public Point ScreenPoint
		{
			get { return this.screenPoint; }
		}

		/// <summary>
		/// Gets or sets whether the list ends with the item that locks the toolbars.
		/// </summary>
		public bool ShowLockToolbarsMenuItem
		{
			get { return this.showLockToolbarsMenuItem; }
			set { this.showLockToolbarsMenuItem = value; }
		}

		/// <summary>
		/// Gets or sets whether the list ends with the item that opens the customize dialog.
		/// </summary>
		public bool ShowCustomizeMenuItem
		{
			get { return this.showCustomizeMenuItem; }
			set { this.showCustomizeMenuItem = value; }
		}
	}

	#endregion BeforeToolbarListDropdownEventArgs
}
