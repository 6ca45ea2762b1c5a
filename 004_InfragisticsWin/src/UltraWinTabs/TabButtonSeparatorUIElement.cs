using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// Draws a separator line in the middle of an TabButton UIElement.
	/// </summary>
	public class TabButtonSeparatorUIElement : UIElement	
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent of the element</param>
		public TabButtonSeparatorUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>
		/// Draws the 3D separator line.
		/// </summary>
		/// <param name="drawParams">Draw parameters</param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			// USE THE APPEARANCE BORDERCOLOR3DBASE, FALLING BACK TO THE BACKCOLOR
			//
			Color borderColor = drawParams.AppearanceData.BorderColor3DBase;
						
			// Color.Empty means no 3D base color was set, so the back color for the current
			// enabled state supplies the shade.
			if ( borderColor == Color.Empty )
				borderColor = drawParams.AppearanceData.GetBackColor( this.Enabled );

			// GET THE PENS FOR DOING THE 3D LINES, WHICH
			// ARE BASED ON THE BORDER COLOR
			//
			Pen pen     = drawParams.GetPen( DrawCache.PenType.Dark,      borderColor );
			Pen penBack = drawParams.GetPen( DrawCache.PenType.LightLight, borderColor );

			// IF WE ARE DRAWING A VERTICAL SEPARATOR, ADJUST THE START POINTS ACCORDINGLY
			//
			Point start1, end1, start2, end2;
            Rectangle r = this.Rect;
			if ( this.Vertical )
			{
				// The dark line sits at the midpoint and the light line one pixel past it. For
				// example, a Rect with Left 10 and Width 7 gives x = 13 and 14.
				int x  = r.Width / 2 + r.Left;
				start1 = new Point( x, r.Top );
				end1   = new Point( x, r.Bottom ); 

				x++;		
				start2 = new Point( x, r.Top );
				end2   = new Point( x, r.Bottom ); 
			}
			else
			{
				int y  = r.Height / 2 + r.Top;
				start1 = new Point( r.Left, y );
				end1   = new Point( r.Right, y ); 

				y++;		
				start2 = new Point( r.Left, y );
				end2   = new Point( r.Right, y ); 
			}

			// DRAW THE DARK LINE
			//
			drawParams.Graphics.DrawLine( pen, start1, end1 );
			
			// DRAW THE LIGHTLIGHT LINE NEXT TO THE DARK ONE TO GIVE IT 
			// 3D LOOK. THIS IS OFFSET FROM THE DARK LINE BY 1 PIXEL
			//
			drawParams.Graphics.DrawLine( penBack, start2, end2 );
		}		

		private bool vertical                           = false;

		/// <summary>
		/// Indicates if in vertical mode.
		/// </summary>
		public bool Vertical
		{
			get
			{
				return this.vertical;
			}
			set
			{
				// Redrawing is skipped while a draw is in progress, so the setter can be used
				// during drawing without triggering another invalidation.
				if ( this.vertical == value )
					return;

				this.vertical = value; 

				if ( !this.IsDrawing )
					this.Invalidate();
			}
		}
	}
}
