using System;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Enum used to specify the PopupStyle
	/// </summary>
	public enum PopupStyle
	{
		/// <summary>
		/// default popup style will be used.
		/// </summary>
		Default,

		/// <summary>
		/// Popup will be a Menu.
		/// </summary>
		Menu,

		/// <summary>
		/// Popup will be a Toolbar.
		/// </summary>
		Toolbar
	}
	 

}
