namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Used to specify how a tool is merged into another tool
	/// </summary>
	public enum MenuMergeType
	{
		/// <summary>
		/// The <see cref="ToolBase.MergeType"/> will be resolved from the parent tool.
		/// </summary>
		Default, 




		/// <summary>
		/// <see cref="ToolBase.MergeType"/> will be treated as Add..
		/// </summary>
		Add, 




		/// <summary>
		/// <see cref="ToolBase.MergeType"/> will be an Item within a Menu on the Menu-to-Be-Merged into a Menu on the Main Menu or a Root Level Tool..
		/// </summary>
		MergeItems, 




		/// <summary>
		/// <see cref="ToolBase.MergeType"/> will be removed, and the Tool will not be displayed (and become invisible)..
		/// </summary>
		Remove, 




		/// <summary>
		/// <see cref="ToolBase.MergeType"/> will be replaced with the new Tool..
		/// </summary>
		Replace

	}

 
}
