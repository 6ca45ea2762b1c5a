using System;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Enum used to change the way Statebuttons are displayed on menus
	/// </summary>
	public enum StateButtonMenuDisplayStyle
	{
		/// <summary>
		/// Display the tool image on state button tool when the tool appears on a menu
		/// </summary>
		DisplayToolImage,

		/// <summary>
		/// Display a checkmark on state button tools when the tool appears on a menu
		/// </summary>
		DisplayCheckmark
	}
}
