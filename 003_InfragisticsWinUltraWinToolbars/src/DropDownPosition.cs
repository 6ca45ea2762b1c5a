using System;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Determines on which side of the tool or point it drops down from a popup is shown.
	/// </summary>
	public enum DropDownPosition
	{
		/// <summary>
		/// To the left of the tool, e.g. from a tool on a vertical toolbar; opens to the right when there is no room.
		/// </summary>
		HorizontalLeft,

		/// <summary>
		/// To the right of the tool, e.g. from a tool on a menu; opens to the left when there is no room.
		/// </summary>
		HorizontalRight,

		/// <summary>
		/// Below the tool, e.g. from a tool on a horizontal toolbar; opens above it when there is no room.
		/// </summary>
		VerticalDown,

		/// <summary>
		/// The popup's top left corner is at the point.
		/// </summary>
		BottomLeft,

		/// <summary>
		/// The popup's top right corner is at the point.
		/// </summary>
		BottomRight,

		/// <summary>
		/// A submenu, to the right of the menu item that opens it.
		/// </summary>
		PopupRightBottom,

		/// <summary>
		/// Below the tool, from its lower left corner.
		/// </summary>
		ToolLowerLeft,

		/// <summary>
		/// The popup's top left corner is at the tool's upper left corner.
		/// </summary>
		ToolUpperLeft
	}
}
