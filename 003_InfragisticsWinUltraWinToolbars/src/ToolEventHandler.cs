namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// ToolEventHandler
	/// </summary>
	public delegate void ToolEventHandler(object sender, ToolEventArgs e);
}
