namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Interface implemented by tool elements that report whether they can be resized.
	/// </summary>
	public interface IProvideToolElementResizeInfo
	{
		/// <summary>
		/// Returns true if the height of the element can be changed.
		/// </summary>
		bool CanResizeHeight { get; }

		/// <summary>
		/// Returns true if the width of the element can be changed.
		/// </summary>
		bool CanResizeWidth { get; }
	}
}
