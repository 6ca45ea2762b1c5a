/*
 * Supplies pixel sizes used to lay out toolbars and menus. Many of them depend on the manager's
 * Style: Office2000 gets one value and every other style gets another. Values are computed on each
 * read, so a Style change takes effect on the next layout with no cached state to clear.
 */
namespace Infragistics.Win.UltraWinToolbars
{
    internal class ToolbarLayoutMetrics
	{
		private UltraToolbarsManager toolbarsManager;

		internal ToolbarLayoutMetrics( UltraToolbarsManager toolbarsManager )
		{
			this.toolbarsManager = toolbarsManager;
		}
		/// <summary>
		/// Reuses the value of PopupMenuTool.DefaultSideStripWidth.
		/// </summary>
		internal int DefaultSideStripWidth{ get{ return PopupMenuTool.DefaultSideStripWidth; } }
		internal int EditorLabelPadding { get{ return 2; } }
		/// <summary>
		/// Example: 1 under Office2000, and 2 under OfficeXP or any other style.
		/// </summary>
		internal int MenuBorderThickness{ get{ return ( toolbarsManager.Style == ToolbarStyle.Office2000 ? 1 : 2 ); } }
		internal int MenuitemImagePaddingLeftRight{ get{ return toolbarsManager.Style == ToolbarStyle.Office2000 ? 2 : 2 ; } }
		internal int MenuItemBorderThickness{ get{ return toolbarsManager.Style == ToolbarStyle.Office2000 ? 1 : 0 ; } }
		/// <summary>
		/// 10 under Office2000 and 3 otherwise, so Office2000 separators take more vertical room.
		/// </summary>
		internal int MenuitemSeparatorHeight
		{ 
			get
			{ 
				return toolbarsManager.Style == ToolbarStyle.Office2000 ? 10 : 3 ; 
			} }

		/// <summary>
		/// Only Office2000 gets the 12-pixel side padding; every other style gets 0.
		/// </summary>
		internal int MenuitemSeparatorPaddingLeftRight2000{ get{ return toolbarsManager.Style == ToolbarStyle.Office2000 ? 12 : 0 ; } }
		internal int MenuitemTextPaddingLeft{ get{ return toolbarsManager.Style == ToolbarStyle.Office2000 ? 6 : 0 ; } }
		internal int MenuitemPaddingTopBottom{ get{ return toolbarsManager.Style == ToolbarStyle.Office2000 ? 2 : 2 ; } }
		internal int MenuitemTextToShortcutPadding{ get{ return toolbarsManager.Style == ToolbarStyle.Office2000 ? 16 : 16 ; } }
		internal int MenuitemArrowAreaWidth { get{ return toolbarsManager.Style == ToolbarStyle.Office2000 ? 16 : 16 ; } }

		/// <summary>
		/// Fixed at 12 whatever the style.
		/// </summary>
		internal int MinimumScrollItemHeight{ get{ return 12; } }
		internal int MoreItemsChevronHeight{ get{ return 12; } }
		internal int PaddingAroundMenuitem{ get{ return toolbarsManager.Style == ToolbarStyle.Office2000 ? 1 : 0 ; } }
		internal int TearawayStripHeight{ get{ return toolbarsManager.Style == ToolbarStyle.Office2000 ? 7 : 7 ; } }

	}
}
