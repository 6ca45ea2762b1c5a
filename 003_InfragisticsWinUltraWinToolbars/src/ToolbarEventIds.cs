#region Using directives

using System.ComponentModel;

#endregion //Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolbarEventIds

	/// <summary>
	/// ToolbarEventIds.
	/// </summary>
	public enum ToolbarEventIds
	{
		/// <summary>
		/// MouseEnterElement.
		/// </summary>
		MouseEnterElement,

		/// <summary>
		/// MouseLeaveElement.
		/// </summary>
		MouseLeaveElement,

		/// <summary>
		/// AfterComponentReset.
		/// </summary>
		AfterComponentReset, 

		/// <summary>
		/// AfterCustomizeDialogClosed.
		/// </summary>
		AfterCustomizeDialogClosed, 

		/// <summary>
		/// AfterToolActivate.
		/// </summary>
		AfterToolActivate, 

		/// <summary>
		/// AfterToolCloseup.
		/// </summary>
		AfterToolCloseup, 

		/// <summary>
		/// AfterToolDeactivate.
		/// </summary>
		AfterToolDeactivate, 

		/// <summary>
		/// AfterToolbarReset.
		/// </summary>
		AfterToolbarReset, 

		/// <summary>
		/// BeforeComponentReset.
		/// </summary>
		BeforeComponentReset, 

		/// <summary>
		/// BeforeDisplayCustomizeDialog.
		/// </summary>
		BeforeDisplayCustomizeDialog, 

		/// <summary>
		/// BeforeDisplayMoreItemsDialog.
		/// </summary>
		BeforeDisplayMoreItemsDialog,

		/// <summary>
		/// BeforeToolActivate.
		/// </summary>
		BeforeToolActivate,

		/// <summary>
		/// BeforeToolbarListDropdown.
		/// </summary>
		BeforeToolbarListDropdown,
		
		/// <summary>
		/// BeforeToolbarReset.
		/// </summary>
		BeforeToolbarReset, 

		/// <summary>
		/// BeforeToolDropdown.
		/// </summary>
		BeforeToolDropdown, 

		/// <summary>
		/// AfterToolDropdown.
		/// </summary>
		AfterToolDropdown, 

		/// <summary>
		/// ToolbarModified.
		/// </summary>
		ToolbarModified, 

		/// <summary>
		/// ToolClick.
		/// </summary>
		ToolClick, 

		/// <summary>
		/// ToolDoubleClick.
		/// </summary>
		ToolDoubleClick, 

		/// <summary>
		/// ToolKeyDown.
		/// </summary>
		ToolKeyDown, 

		/// <summary>
		/// ToolKeyPress.
		/// </summary>
		ToolKeyPress, 

		/// <summary>
		/// ToolKeyUp.
		/// </summary>
		ToolKeyUp, 

		/// <summary>
		/// ToolValueChanged.
		/// </summary>
		ToolValueChanged,

		/// <summary>
		/// TearawayToolbarCreated
		/// </summary>
		TearawayToolbarCreated,

		/// <summary>
		/// The ID of the last event. This member is for backward compatibility,
		/// therefore don't use it. Use the <see cref="System.Enum.GetValues"/> to obtain list of values.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		LastEventId = TearawayToolbarCreated,
	}

	#endregion ToolbarEventIds
}
