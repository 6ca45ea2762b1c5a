namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Internal toolbar item state for hover and press; Normal is the default zero value.
	/// It is also the kind of a toolbar (<see cref="UltraToolbar.ToolbarType"/>): Normal and Standard
	/// are an ordinary toolbar, the others the toolbars the manager creates itself.
	/// </summary>
	internal enum ToolbarItemState
	{
		Normal,
		Hovered,
		Pressed,
		Standard = Normal,
		MainMenuBar = 3,
		MenuBar,
		MdiMenu,
		Popup,
		Tearaway,
		InternalBumpedTools
	}
}
