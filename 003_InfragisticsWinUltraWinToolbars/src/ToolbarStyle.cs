#region using directives


#endregion

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// ToolbarStyle.
	/// </summary>
	public enum ToolbarStyle
	{
		/// <summary>
		/// OfficeXP.
		/// </summary>
		OfficeXP,

		/// <summary>
		/// Office2000.
		/// </summary>
		Office2000,

		/// <summary>
		/// Office2003.
		/// </summary>
		Office2003,

		/// <summary>
		/// WindowsXP.
		/// </summary>
		WindowsXP,

		/// <summary>
		/// Default.
		/// </summary>
		Default
	}
}
