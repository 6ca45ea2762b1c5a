using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// Draws themed elements of a standard column header
	/// </summary>
	public class ThemedHeader : ThemeItemBase
	{
		// ctor
		internal ThemedHeader()
			: base( "HEADER" )
		{}

		/// <summary>
		/// Defines the location of the header item
		/// </summary>
		public enum HeaderItemType
		{
			/// <summary>
			/// Regular header in a non fixed area
			/// </summary>
			HeaderItem = 0,
			/// <summary>
			/// Right most header item to the left of a fixed area
			/// </summary>
			HeaderItemLeft = 1,
			/// <summary>
			/// Left most header item to the right of a fixed area
			/// </summary>
			HeaderItemRight = 2
		}
		
		/// <summary>		
		/// Draws a column header		
		/// </summary>
		/// <param name="type">Header position</param>
		/// <param name="drawParams">Draw parameters</param>
		/// <param name="rect">Area in which to draw the control</param>	
		/// <param name="clipRect">Portion of the rect which should not be overwritten</param>				
		/// <param name="state">Control active state</param>							
		/// <returns>True if drawn successfully</returns>		
		public bool DrawHeaderItem( HeaderItemType type, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, UIElementButtonState state)			
		{		
			int partId;
			
			// Any value other than HeaderItem or HeaderItemLeft, including undefined casts, draws
			// part 3.
			if ( type == HeaderItemType.HeaderItem ) 			
				partId = 1; 		
			else if ( type == HeaderItemType.HeaderItemLeft ) 			
				partId = 2; 		
			else 			
				partId = 3;
				
			// Headers have no inactive state, so an Inactive flag alone draws as normal.
			int stateId = 0;

			if ( ( state & UIElementButtonState.MouseDownAndOver ) == UIElementButtonState.MouseDownAndOver )
				stateId = 3;
			else if ( ( state & UIElementButtonState.MouseOver ) == UIElementButtonState.MouseOver )
				stateId = 2;
			else
				stateId = 1;

			return this.DrawElement( ref drawParams, partId, stateId, rect, clipRect );		
		}

		/// <summary>		
		/// Draws the header sort icon
		/// </summary>
		/// <param name="up">Arrow orientation up/down</param>
		/// <param name="drawParams">Draw parameters</param>
		/// <param name="rect">Area in which to draw the control</param>	
		/// <param name="clipRect">Portion of the rect which should not be overwritten</param>				
		/// <returns>True if drawn successfully</returns>
		public bool DrawSortArrow( bool up, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect )			
		{		
			int partId = 4;
			// State 1 draws the up arrow, 2 the down arrow.
			int stateId = up ? 1 : 2;

			return this.DrawElement( ref drawParams, partId, stateId, rect, clipRect );		
		}
	}

}
