namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// ToolKeyEventHandler
	/// </summary>
	public delegate void ToolKeyEventHandler(object sender, ToolKeyEventArgs e);
}
