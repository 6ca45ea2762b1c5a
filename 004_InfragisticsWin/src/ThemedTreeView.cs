using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// Draws themed elements of a treeview control
	/// </summary>
	public class ThemedTreeView : ThemeItemBase
	{
		// ctor
		//
		internal ThemedTreeView()
			: base( "TREEVIEW" )
		{}
		
		/// <summary>
		/// Draws a treeview expand button
		/// </summary>
		/// <param name="open">Indicates whether the associated node is open or closed</param>		
		/// <param name="drawParams">Draw parameters</param>
		/// <param name="rect">Area in which to draw the control</param>	
		/// <param name="clipRect">Portion of the rect which should not be overwritten</param>				
		/// <returns>True if drawn successfully</returns>
		public bool DrawExpansionIndicator( bool open, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect )
		{
			int partId = 2;
			// State 2 draws the open glyph, 1 the closed one.
			int stateId = (open) ? 2 : 1;

			return this.DrawElement( ref drawParams, partId, stateId, rect, clipRect );
		}
	}
}
