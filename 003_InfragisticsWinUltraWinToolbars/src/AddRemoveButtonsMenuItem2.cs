using System;

namespace Infragistics.Win.UltraWinToolbars
{
	#region AddRemoveButtonsMenuItem2 Class

	/// <summary>
	/// The Reset Toolbar item at the end of a toolbar's add or remove buttons menu: it restores the tools the
	/// toolbar had before the end user customized it.
	/// </summary>
	internal class AddRemoveButtonsMenuItem2 : MenuItemBase2
	{
		private UltraToolbar toolbar;

		internal AddRemoveButtonsMenuItem2( UltraToolbar toolbar, AddRemoveButtonsMenuAgent menuAgent ) : base( menuAgent )
		{
			this.toolbar = toolbar;
		}

		protected internal override bool IsFirstInGroup
		{
			get { return true; }
		}

		protected internal override string Text
		{
			get { return this.ToolbarsManager.ResetToolbarLiteral; }
		}

		/// <summary>
		/// Restores the uncustomized tools of the toolbar; the element has already closed the menus.
		/// </summary>
		protected internal override void OnClick()
		{
			this.toolbar.ResetState();
		}
	}

	#endregion // AddRemoveButtonsMenuItem2 Class
}
