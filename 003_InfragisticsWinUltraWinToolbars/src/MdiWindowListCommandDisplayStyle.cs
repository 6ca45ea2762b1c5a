using System;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Enum used to specify where the MDI window list command is displayed.
	/// </summary>
	public enum MdiWindowListCommandDisplayStyle
	{
		/// <summary>
		/// don't display window list
		/// </summary>
		Hide,
		
		/// <summary>
		/// show it on the menu
		/// </summary>
		DisplayOnMenu,
	
		/// <summary>
		/// show it on the select windows dialog
		/// </summary>
		DisplayOnDialog,

		/// <summary>
		/// show it on both the menu and the select window dialog
		/// </summary>
		DisplayOnMenuAndDialog
	}
}
