using System;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	#region MenuItemToolEntry Class

	/// <summary>
	/// One entry that a <see cref="ListTool"/> shows on a menu: one of its list items (index 0 and up), the entry
	/// that opens the dialog listing all the items, or one of the window commands of a <see cref="MdiWindowListTool"/>.
	/// </summary>
	internal class MenuItemToolEntry : ToolInstanceAdapter
	{
		#region Constants

		internal const int MoreWindowsIndex			= -1;
		internal const int ArrangeIconCommandIndex	= -2;
		internal const int CascadeCommandIndex		= -3;
		internal const int CloseWindowsCommandIndex	= -4;
		internal const int SizeHorCommandIndex		= -5;
		internal const int SizeVerCommandIndex		= -6;
		internal const int MinimizeCommandIndex		= -7;

		#endregion // Constants

		#region Member Variables

		private int		index;
		private bool	forceFirstInGroup = false;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Creates the entry of the given list item index or command of the list tool instance.
		/// </summary>
		internal MenuItemToolEntry( ToolBase tool, int index ) : base( tool )
		{
			this.index = index;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Makes the entry start a group, e.g. the first window command.
		/// </summary>
		internal bool ForceFirstInGroup
		{
			get { return this.forceFirstInGroup; }
			set { this.forceFirstInGroup = value; }
		}

		private ListTool ListTool
		{
			get { return (ListTool)this.Tool.UnderlyingTool; }
		}

		#endregion // Properties

		#region Base Class Overrides

		protected internal override bool DisplayImage
		{
			get { return false; }
		}

		/// <summary>
		/// The selected item of a list tool that displays a check mark is drawn checked.
		/// </summary>
		protected internal override bool DrawAsPressed
		{
			get { return this.index >= 0 && this.ListTool.DisplayCheckmark && this.index == this.ListTool.SelectedItemIndex; }
		}

		protected internal override bool DrawStateUsingCheckmark
		{
			get { return this.index >= 0 && this.ListTool.DisplayCheckmark; }
		}

		protected internal override bool IsFirstInGroup
		{
			get { return this.forceFirstInGroup || ( 0 == this.index && base.IsFirstInGroup ); }
		}

		protected internal override bool IsOpen
		{
			get { return false; }
		}

		protected internal override bool IsPopup
		{
			get { return false; }
		}

		protected internal override string ShortcutText
		{
			get { return string.Empty; }
		}

		protected internal override string Text
		{
			get
			{
				if ( this.index >= 0 )
					return this.ListTool.ListToolItems[ this.index ].Text;

				switch ( this.index )
				{
					case ArrangeIconCommandIndex:
						return ResourceStrings.GetString( "MoreWindowsDlgArrangeIcons" );
					case CascadeCommandIndex:
						return ResourceStrings.GetString( "MoreWindowsDlgCascade" );
					case CloseWindowsCommandIndex:
						return ResourceStrings.GetString( "MoreWindowsDlgClose" );
					case SizeHorCommandIndex:
						return ResourceStrings.GetString( "MoreWindowsDlgTileHorz" );
					case SizeVerCommandIndex:
						return ResourceStrings.GetString( "MoreWindowsDlgTileVert" );
					case MinimizeCommandIndex:
						return ResourceStrings.GetString( "MoreWindowsDlgMinWindows" );
					default:
						return this.ListTool.MoreItemsText;
				}
			}
		}

		/// <summary>
		/// Selects the list item (which raises ToolClick), runs the window command, or shows the dialog of all the items.
		/// </summary>
		protected internal override void OnClick()
		{
			ListTool listTool = this.ListTool;
			MdiWindowListTool windowListTool = listTool as MdiWindowListTool;

			if ( this.index >= 0 )
			{
				listTool.SelectedItemIndex = this.index;
				return;
			}

			switch ( this.index )
			{
				case ArrangeIconCommandIndex:
					windowListTool.ArrangeIcons();
					break;
				case CascadeCommandIndex:
					windowListTool.CascadeWindows();
					break;
				case CloseWindowsCommandIndex:
					windowListTool.CloseAllWindows();
					break;
				case SizeHorCommandIndex:
					windowListTool.TileWindowsHorizontally();
					break;
				case SizeVerCommandIndex:
					windowListTool.TileWindowsVertically();
					break;
				case MinimizeCommandIndex:
					windowListTool.MinimizeAllWindows();
					break;
				default:
					this.ShowMoreItemsDialog( listTool, windowListTool );
					break;
			}
		}

		#endregion // Base Class Overrides

		#region Methods

		/// <summary>
		/// Raises BeforeDisplayMoreItemsDialog and, unless it is cancelled, shows the dialog that lists every item.
		/// </summary>
		private void ShowMoreItemsDialog( ListTool listTool, MdiWindowListTool windowListTool )
		{
			UltraToolbarsManager manager = this.ToolbarsManager;

			CancelableToolEventArgs e = new CancelableToolEventArgs( listTool );
			manager.RaiseToolbarEvent( ToolbarEventIds.BeforeDisplayMoreItemsDialog, e );

			if ( e.Cancel )
				return;

			Form dialog;

			if ( null != windowListTool )
				dialog = new MoreWindowsDialog( manager, windowListTool );
			else
				dialog = new MoreItemsDialog( manager, listTool );

			using ( dialog )
				dialog.ShowDialog( manager.DockWithinContainer );
		}

		#endregion // Methods
	}

	#endregion // MenuItemToolEntry Class
}
