using System;

namespace Infragistics.Win.UltraWinToolbars
{
	#region PlaceholderMenuItem Class

	/// <summary>
	/// The item shown by a popup menu that has no visible tool, so that the menu still drops down. It is disabled
	/// and does nothing when clicked.
	/// </summary>
	internal class PlaceholderMenuItem : MenuItemBase
	{
		private PopupMenuTool menuTool;

		internal PlaceholderMenuItem( PopupMenuTool menuTool )
		{
			this.menuTool = menuTool;
		}

		protected internal override bool CanActivate
		{
			get { return false; }
		}

		protected internal override bool DisplayImage
		{
			get { return false; }
		}

		protected internal override bool Enabled
		{
			get { return false; }
		}

		protected internal override bool IsFirstInGroup
		{
			get { return false; }
		}

		/// <summary>
		/// The empty menu is resolved with the popup menu's item appearance.
		/// </summary>
		protected internal override void ResolveItemAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool resolveActiveAppearance )
		{
			this.ToolbarsManager.ResolvePopupItemAppearance( this.menuTool, ref appearance, ref requestedProps, false );
		}
	}

	#endregion // PlaceholderMenuItem Class
}
