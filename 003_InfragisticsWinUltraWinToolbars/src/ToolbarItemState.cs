namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Internal toolbar item state for hover and press; Normal is the default zero value.
	/// </summary>
	internal enum ToolbarItemState
	{
		Normal,
		Hovered,
		Pressed
	}
}
