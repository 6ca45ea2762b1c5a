using System;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Enum used to specify the style of grab handles.
	/// </summary>
	/// <seealso cref="UltraToolbarsManager.GrabHandleStyle"/>
	/// <seealso cref="UltraToolbar.GrabHandleStyle"/>
	public enum GrabHandleStyle
	{
		/// <summary>Specifies that the instance property should be resolved from parent.</summary>
		Default,
		/// <summary>Specifies that grab handles shouldn't be displayed.</summary>
		None,
		/// <summary>Specifies Office XP style grab handles.</summary>
		OfficeXP,
		/// <summary>Specifies Office 2000 style grab handles.</summary>
		Office2000,
	}
}
