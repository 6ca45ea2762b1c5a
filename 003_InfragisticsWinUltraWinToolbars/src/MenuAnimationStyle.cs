using System;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Enum used to specify the animation style of menus and shortcut menus.
	/// </summary>
	public enum MenuAnimationStyle
	{



		/// <summary>
		/// No animation.
		/// </summary>
		None,

		/// <summary>
		/// A random animation style is chosen each time a menu is displayed.
		/// </summary>
		Random, 





		/// <summary>
		/// The menu's will unfold.
		/// </summary>
		Unfold, 
		



		/// <summary>
		/// The menu's will slide into view.
		/// </summary>
		Slide,



		/// <summary>
		/// The menu's will fade into view.
		/// </summary>
		Fade
	}
}
