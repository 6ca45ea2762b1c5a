namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// ToolKeyPressEventHandler
	/// </summary>
	public delegate void ToolKeyPressEventHandler(object sender, ToolKeyPressEventArgs e);
}
