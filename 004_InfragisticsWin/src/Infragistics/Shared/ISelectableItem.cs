namespace Infragistics.Shared
{
	/// <summary>
	/// An item that a selection strategy can select, drag and move the focus to.
	/// </summary>
	public interface ISelectableItem
	{
		/// <summary>
		/// Returns true when the item can be selected.
		/// </summary>
		bool IsSelectable { get; }

		/// <summary>
		/// Returns true when the item is selected.
		/// </summary>
		bool IsSelected { get; }

		/// <summary>
		/// Returns true when the item can be dragged.
		/// </summary>
		bool IsDraggable { get; }

		/// <summary>
		/// Returns true when the focus can move to the item by keyboard navigation.
		/// </summary>
		bool IsTabStop { get; }
	}
}
