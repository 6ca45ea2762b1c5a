using System;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Delegate for handling the event raised before the customize dialog is displayed.
	/// </summary>
	public delegate void BeforeDisplayCustomizeDialogEventHandler(object sender, BeforeDisplayCustomizeDialogEventArgs e);

	/// <summary>
	/// Delegate for handling the event raised before a tool drops down.
	/// </summary>
	public delegate void BeforeToolDropdownEventHandler(object sender, BeforeToolDropdownEventArgs e);

	/// <summary>
	/// Delegate for handling the event raised before the toolbar list drops down.
	/// </summary>
	public delegate void BeforeToolbarListDropdownEventHandler(object sender, BeforeToolbarListDropdownEventArgs e);

	/// <summary>
	/// Delegate for handling cancelable tool events.
	/// </summary>
	public delegate void CancelableToolEventHandler(object sender, CancelableToolEventArgs e);

	/// <summary>
	/// Delegate for handling cancelable toolbar events.
	/// </summary>
	public delegate void CancelableToolbarEventHandler(object sender, CancelableToolbarEventArgs e);

	/// <summary>
	/// Delegate for handling the event raised when a tearaway toolbar is created.
	/// </summary>
	public delegate void TearawayToolbarCreatedEventHandler(object sender, TearawayToolbarCreatedEventArgs e);

	/// <summary>
	/// Delegate for handling the event raised when a tool is clicked.
	/// </summary>
	public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

	/// <summary>
	/// Delegate for handling tool dropdown events.
	/// </summary>
	public delegate void ToolDropdownEventHandler(object sender, ToolDropdownEventArgs e);
}
