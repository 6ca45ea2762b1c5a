namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolbarChangeType

	/// <summary>
	/// ToolbarChangeType.
	/// </summary>
	public enum ToolbarChangeType 
	{
		/// <summary>
		/// Indicates that the Toolbar has been created.
		/// </summary>
		Created,
		
		/// <summary>
		/// Indicates that the Toolbar has been destroyed.
		/// </summary>
		Destroyed,
		
		/// <summary>
		/// Indicates that the Toolbar has been opened.
		/// </summary>
		Opened,
		
		/// <summary>
		/// Indicates that the Toolbar has been closed.
		/// </summary>
		Closed,
		
		/// <summary>
		/// Indicates that the Toolbar has been resized.
		/// </summary>
		Resized,
		
		/// <summary>
		/// Indicates that the Toolbar has been docked.
		/// </summary>
		Docked,
		
		/// <summary>
		/// Indicates that the Toolbar has been undocked.
		/// </summary>
		Undocked,
		
		/// <summary>
		/// Indicates that the Toolbar has begun dragging.
		/// </summary>
		StartDrag,
		
		/// <summary>
		/// Indicates that the Toolbar has ended dragging.
		/// </summary>
		EndDrag
	}

	#endregion ToolbarChangeType
}
