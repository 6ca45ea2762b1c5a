using System;

namespace Infragistics.Win.UltraWinToolbars
{
	#region LockToolbarsMenuItem Class

	/// <summary>
	/// The item of the toolbar list menu that locks the toolbars in place, or unlocks them. Its check mark shows
	/// the manager's <see cref="UltraToolbarsManager.LockToolbars"/> setting.
	/// </summary>
	internal class LockToolbarsMenuItem : MenuItemBase
	{
		private bool isFirstInGroup;

		internal LockToolbarsMenuItem( MenuAgentBase menuAgent, bool isFirstInGroup )
		{
			this.isFirstInGroup = isFirstInGroup;
		}

		protected internal override bool DisplayImage
		{
			get { return false; }
		}

		protected internal override bool IsCheckedAsVisible
		{
			get { return this.ToolbarsManager.LockToolbars; }
		}

		protected internal override bool IsFirstInGroup
		{
			get { return this.isFirstInGroup; }
		}

		protected internal override string Text
		{
			get { return this.ToolbarsManager.LockToolbarsLiteral; }
		}

		/// <summary>
		/// Toggles the lock and closes the menu.
		/// </summary>
		protected internal override void OnClick()
		{
			this.ToolbarsManager.LockToolbars = !this.ToolbarsManager.LockToolbars;

			this.MenuAgent.ClosePopup( false );
		}
	}

	#endregion // LockToolbarsMenuItem Class
}
