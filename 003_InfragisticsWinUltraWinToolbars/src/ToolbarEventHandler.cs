namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// ToolbarEventHandler
	/// </summary>
	public delegate void ToolbarEventHandler(object sender, ToolbarEventArgs e);
}
