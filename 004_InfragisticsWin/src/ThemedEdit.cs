using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// A themed element that can be drawn.
	/// </summary>
	public class ThemedEdit : ThemeItemBase
	{
		#region Constructor
		internal ThemedEdit()
			: base( "EDIT" )
		{
		}
		#endregion // Constructor

		#region DrawEditArea
		/// <summary>
		/// Draws a Windows themed edit area this is appropriate to draw 
		/// behind any sort of visual area that has a normal border.
		/// </summary>
		/// <param name="editState">Specifies the state to be drawn.</param>
		/// <param name="drawParams">Information about how to draw the element.</param>
		/// <param name="rect">The bounds of the element, in client coordinates.</param>
		/// <param name="clipRect">The rect into which drawing can occur.</param>
		/// <returns>True if the element was drawn successfully; false, otherwise.</returns>
		public bool DrawEditArea( EditState editState, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect )
		{
			int partId = 1;
			// The enum values are passed directly as state ids, starting at 1. Inserting or
			// reordering members changes which state is drawn.
			int stateId = (int)editState;

			return this.DrawElement( ref drawParams, partId, stateId, rect, clipRect );
		}
		#endregion // DrawEditArea

		#region Nested Types
		/// <summary>
		/// An enumeration of the possible states of an edit element.
		/// </summary>
		public enum EditState
		{
			/// <summary>
			/// Normal.
			/// </summary>
			Normal = 1,
			/// <summary>
			/// Hot.
			/// </summary>
			Hot,
			/// <summary>
			/// Selected.
			/// </summary>
			Selected,
			/// <summary>
			/// Disabled.
			/// </summary>
			Disabled,
			/// <summary>
			/// Focused.
			/// </summary>
			Focused,
			/// <summary>
			/// Read-only.
			/// </summary>
			ReadOnly,
			/// <summary>
			/// Assist.
			/// </summary>
			Assist
		}
		#endregion Nested Types
	
	}
}
