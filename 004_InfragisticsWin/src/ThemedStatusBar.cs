using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// A themed element that can be drawn.
	/// </summary>
	public class ThemedStatusBar : ThemeItemBase
	{
		#region Constructor
		internal ThemedStatusBar()
			: base( "STATUS" )
		{
		}
		#endregion Constructor

		#region DrawStatusBarItem
		/// <summary>
		/// Draws a Windows themed status bar item element.
		/// </summary>
		/// <param name="item">The item type to be drawn.</param>
		/// <param name="drawParams">Information about how to draw the element.</param>
		/// <param name="rect">The bounds of the element, in client coordinates.</param>
		/// <param name="clipRect">The rect into which drawing can occur.</param>
		/// <returns>True if the element was drawn successfully; false, otherwise.</returns>
		public bool DrawStatusBarItem( StatusBarItem item, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect )
		{
			int partId;

			// Pane is the default branch. Unknown values assert in debug builds and draw as a
			// plain pane in release.
			switch (item)
			{
				case StatusBarItem.Gripper:
				{
					partId = 3;
					break;
				}
				case StatusBarItem.GripperPane:
				{
					partId = 2;
					break;
				}
				default:
				{
					Debug.Assert(item == StatusBarItem.Pane);
					partId = 1;
					break;
				}
			}

			// Every status bar item uses state 0.
			return this.DrawElement( ref drawParams, partId, 0, rect, clipRect );
		}
		#endregion // DrawStatusBarItem

		#region Nested Types
		/// <summary>
		/// Specifies the part of the status bar.
		/// </summary>
		public enum StatusBarItem
		{
			/// <summary>
			/// StatusBarItem Pane
			/// </summary>
			Pane,
			/// <summary>
			/// GripperPane
			/// </summary>
			GripperPane,
			/// <summary>
			/// Gripper
			/// </summary>
			Gripper
		}
		#endregion Nested Types
	}
}
