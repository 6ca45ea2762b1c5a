namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// VerticalDisplayStyle.
	/// </summary>
	public enum VerticalDisplayStyle
	{
		/// <summary>
		/// Show as Button.
		/// </summary>
		ShowAsButton,

		/// <summary>
		/// Hide.
		/// </summary>
		Hide
	}
}
