using System;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Enum used to specify the docking position of a toolbar.
	/// </summary>
	/// <seealso cref="UltraToolbar.DockedPosition"/>
	/// <seealso cref="UltraToolbar.DockedLocation"/>
	/// <seealso cref="MidDockAreaLocation.Position"/>
	public enum DockedPosition
	{
		/// <summary>
		/// Specifies that the toolbar is docked in the top dock area.
		/// </summary>
		Top,

		/// <summary>
		/// Specifies that the toolbar is docked in the bottom dock area.
		/// </summary>
		Bottom,

		/// <summary>
		/// Specifies that the toolbar is docked in the left dock area.
		/// </summary>
		Left,

		/// <summary>
		/// Specifies that the toolbar is docked in the right dock area.
		/// </summary>
		Right,

		/// <summary>
		/// Specifies that the toolbar is floating.
		/// </summary>
		Floating
	}
}
