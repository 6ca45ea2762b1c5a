using System;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Enum used to specify the display of StateButton drop down arrows
	/// </summary>
	public enum DropDownArrowStyle
	{

		/// <summary>
		/// Style from container tool will be used.
		/// </summary>
		Default,

		/// <summary>
		/// No dropdown Arrows will be displayed
		/// </summary>
		None,

		/// <summary>
		/// Dropdown arrow that avoids the button
		/// </summary>
		Standard,

		/// <summary>
		/// When SideStrip area is visible, an indicator is drawn on the bar between the sidestrip and the other area. 
		/// When the SideStrip is not visible and the button is flat, the indicator is drawn on the left of the button. 
		/// </summary>
		Segmented
	}
}
