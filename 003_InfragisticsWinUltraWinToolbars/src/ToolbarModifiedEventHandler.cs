namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// ToolbarModifiedEventHandler
	/// </summary>
	public delegate void ToolbarModifiedEventHandler(object sender, ToolbarModifiedEventArgs e);
}
