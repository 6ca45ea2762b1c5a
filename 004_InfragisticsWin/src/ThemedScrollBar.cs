using System;
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// Draws themed elements of a standard system scrollbar
	/// </summary>
	public class ThemedScrollBar : ThemeItemBase
	{
		/// <summary>
		/// Returns or sets the thumb minimum size. This minimum determines when
		/// the thumb gripper should be drawn
		/// </summary>
		public int MinimumThumbGripSize
		{
			get
			{
                return this.minimumThumbGripSize;
			}
			set
			{
				// Setting the current value returns early, even though that value is itself
				// checked later.
				if ( value == this.minimumThumbGripSize )
					return;

				if ( value < 1 ) 
					throw new ArgumentOutOfRangeException(Shared.SR.GetString("LE_ArgumentOutOfRangeException_132"));

				this.minimumThumbGripSize = value;
			}
		}

		// ctor
		internal ThemedScrollBar()
			: base( "SCROLLBAR" )
		{}

        /// <summary>
        /// Default of 17 pixels; a thumb at least this long is drawn with a grip.
        /// </summary>
        private int minimumThumbGripSize = 17; // win32 default for minimum thumband grip size for themed scrollbars

		/// <summary>
		/// Maps a button state to theme state 1-4 in priority order: inactive, pressed over, hover,
		/// normal. Inactive wins even if the mouse is over.
		/// </summary>
		private int GetState( UIElementButtonState state )			
		{			
			int stateId = 0;

			if ( (state & UIElementButtonState.Inactive) == UIElementButtonState.Inactive )	
				stateId = 4;
			else if ( (state & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver )	
				stateId = 3;
			else if ( (state & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver )	
				stateId = 2;
			else 
				stateId = 1;			

			return stateId;		
		}
		
		/// <summary>		
		/// Draws a single button from a scroll bar		
		/// </summary>		
		/// <param name="direction">Scroll button to draw</param>		
		/// <param name="drawParams">Draw parameters</param>		
		/// <param name="rect">Area in which to draw the control</param>	
		/// <param name="clipRect">Portion of the rect which should not be overwritten</param>				
		/// <param name="buttonState">Control state</param>			
		/// <returns>True if successfully drawn</returns>		
		public bool DrawScrollButton( System.Windows.Forms.ScrollButton direction, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, UIElementButtonState buttonState )			
		{		
			// Same state mapping as GetState; it must stay in step with the offsets below.
			int stateId = 0;
			if ( (buttonState & UIElementButtonState.Inactive) == UIElementButtonState.Inactive )	
				stateId = 4;
			else if ( (buttonState & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver )	
				stateId = 3;
			else if ( (buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver )	
				stateId = 2;
			else 
				stateId = 1;			
	
			// Arrow buttons share one part with four states per direction: Up is 1-4, Down 5-8,
			// Left 9-12, Right 13-16. For example Right while hovered gives 2 + 12 = 14. Any other
			// direction value falls back to the Up range.
			if ( direction == System.Windows.Forms.ScrollButton.Down) 			
				stateId += 4;	
			else if (direction == System.Windows.Forms.ScrollButton.Left) 		
				stateId += 8;		
			else if (direction == System.Windows.Forms.ScrollButton.Right)		
				stateId += 12;	
					
			return DrawElement( ref drawParams, 1, stateId, rect, clipRect ); 
		}
			
		/// <summary>	
		/// Draws the thumb button	
		/// </summary>	
		/// <param name="orientation">Scroll orientation horz/vert</param>	
		/// <param name="drawParams">Draw parameters</param>
		/// <param name="rect">Area in which to draw the control</param>	
		/// <param name="clipRect">Portion of the rect which should not be overwritten</param>				
		/// <param name="buttonState">Control state</param>				
		/// <returns>True if drawn successfully</returns>			
		public bool DrawScrollThumb( System.Windows.Forms.Orientation orientation, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, UIElementButtonState buttonState)					
		{
            return this.DrawScrollThumb(orientation, ref drawParams, rect, clipRect, buttonState, true);
		}

		/// <summary>	
		/// Draws the thumb button	
		/// </summary>	
		/// <param name="orientation">Scroll orientation horz/vert</param>	
		/// <param name="drawParams">Draw parameters</param>
		/// <param name="rect">Area in which to draw the control</param>	
		/// <param name="clipRect">Portion of the rect which should not be overwritten</param>				
		/// <param name="buttonState">Control state</param>		
		/// <param name="drawThumbGrip">Whether to draw the grip off the button</param>		
		/// <returns>True if drawn successfully</returns>			
		public bool DrawScrollThumb( System.Windows.Forms.Orientation orientation, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, UIElementButtonState buttonState, bool drawThumbGrip)					
		{		
			int gripPartId, thumbPartId;
			int stateId;						
        
			// Here the pressed state tests MouseDown alone, not MouseDownAndOver, so the thumb
			// stays pressed while dragged off it.
			if ( (buttonState & UIElementButtonState.Inactive) == UIElementButtonState.Inactive )				
				stateId = 4; 				
			else if ( (buttonState & UIElementButtonState.MouseDown) == UIElementButtonState.MouseDown )					
				stateId = 3; 				
			else if ( (buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver )					
				stateId = 2; 				
			else					
				stateId = 1;
    	
			bool vertical = (orientation == System.Windows.Forms.Orientation.Vertical);
			if ( vertical )
			{
				gripPartId = 9;
				thumbPartId = 3; 
			}
			else 
			{			
				gripPartId = 8;
				thumbPartId = 2; 
			}					
						
			// The grip is drawn over the thumb, so the thumb must be drawn first; if it fails the
			// grip is skipped and false is returned.
			if ( DrawElement( ref drawParams, thumbPartId, stateId, rect, clipRect ) )					
			{							
				// The length along the scroll axis: height for vertical, width for horizontal. For
				// example a vertical thumb 16 high with the default 17 gets no grip.
				int width = vertical ? rect.Height : rect.Width;
				if (drawThumbGrip && width >= this.MinimumThumbGripSize)
				    DrawElement( ref drawParams, gripPartId, stateId, rect, clipRect );

				return true;							
			}			
			
			return false;		
		}	

		/// <summary>	
		/// Draws the lower or the upper track gap between the arrow and the thumb	
		/// </summary>	
		/// <param name="orientation">Scroll orientation horz/vert</param>	
		/// <param name="topLeft">Whether to draw the top/left track or the bottom/right</param>
		/// <param name="drawParams">Draw parameters</param>
		/// <param name="rect">Area in which to draw the control</param>	
		/// <param name="clipRect">Portion of the rect which should not be overwritten</param>				
		/// <param name="buttonState">Control state</param>			
		/// <returns>True if drawn successfully</returns>			
		public bool DrawScrollTrack( System.Windows.Forms.Orientation orientation, bool topLeft, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, UIElementButtonState buttonState )			
		{		
			// get the offset within this theme
			int trackState = this.GetState( buttonState );					
	
			int partId;
			// Vertical tracks use parts 7 (top) and 6 (bottom), horizontal ones 5 (left) and 4
			// (right).
			if ( orientation == System.Windows.Forms.Orientation.Vertical ) 
			{	
				if ( topLeft ) 				
					partId = 7;				
				else					
					partId = 6;			
			}			
			else				
			{				
				if ( topLeft ) 				
					partId = 5;				
				else					
					partId = 4;			
			}					
			
			return DrawElement( ref drawParams, partId, trackState, rect, clipRect ); 
		}	

		/// <summary>
		/// Draws the sizebox located at the intersection of a scroll bar.
		/// </summary>
		/// <param name="left">When true, the left structure (which appears flipped) is drawn. Otherwise the right structure is drawn</param>
		/// <param name="drawParams">Draw parameters</param>
		/// <param name="rect">Area in which to draw the control</param>	
		/// <param name="clipRect">Portion of the rect which should not be overwritten</param>				
		/// <returns>True if drawn successfully</returns>			
		public bool DrawSizeBox(bool left, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect)
		{
			int partId = 10;
			// State 2 draws the mirrored size box for left-side layouts, 1 the normal one.
			int state = left == true ? 2 : 1;

			return this.DrawElement( ref drawParams, partId, state, rect, clipRect ); 
		}
	}
}
