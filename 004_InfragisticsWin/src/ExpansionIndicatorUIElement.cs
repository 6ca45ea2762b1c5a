using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using System.Drawing.Drawing2D;

namespace Infragistics.Win
{	
    /// <summary>
    /// Element that draws an expand/collapse indicator.
    /// </summary>
    public class ExpansionIndicatorUIElement : UIElement
    {
        /// <summary>
        /// The user-preferred size for indicators.
        /// </summary>
        public const int PreferredIndicatorSize = 9;

        /// <summary>
        /// This is toggled only by a left mouse-down. There is no setter.
        /// </summary>
        private bool isOpen = false;

		/// <summary>
		/// public constructor
		/// </summary>
		/// <param name="parent"></param>
		public ExpansionIndicatorUIElement( UIElement parent ) : base ( parent )
		{
		}

        #region IsOpen
        /// <summary>
        /// Gets a value that indicates whether the element is in an open state.
        /// </summary>
        public virtual bool IsOpen
        {
            get { return this.isOpen; }
		}
		#endregion Isopen

		#region CanExpand
		/// <summary>
		/// Returns true.
		/// </summary>
		protected virtual bool CanExpand
		{
			// Nothing shown reads this, and OnMouseDown toggles without consulting it.
			get{  return true; }
		}
		#endregion CanExpand

		#region Toggle
		/// <summary>
		/// Allows user toggle the button when clicked by user.
		/// </summary>
        protected virtual void Toggle() 
        {
        }
		#endregion Toggle

		#region DrawImageBackground
		/// <summary>
		/// Draw the background of an image, which usually includes the border of the element.
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams containing information about the draw operation.</param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
			// do nothing here
		}
		#endregion DrawImageBackground

		#region DrawTheme
		/// <summary>
		/// Draws this tree's appearance in the current theme.
		/// </summary>
		/// <param name="drawParams"></param>
		/// <returns></returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			// The theme draws the glyph; when it returns false, the element is presumably drawn
			// the classic way.
			return XPThemes.TreeView.DrawExpansionIndicator(IsOpen, ref drawParams, this.Rect, drawParams.InvalidRect);
		}
		#endregion DrawTheme

		#region DrawForeground
		/// <summary>
		/// Draw the foreground portion of an element (e.g. the text).
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams containing information about the draw operation.</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{	
			Rectangle rect = this.RectInsideBorders;

			// A one-pixel inset keeps the plus/minus lines off the border. With a 9-pixel
			// indicator (inner area 7 if the border is 1 pixel), they are 5 pixels long.
			rect.Inflate( -1, -1 );
			Color color = drawParams.AppearanceData.GetForeColor( this.Enabled );
			Pen p = drawParams.GetPen( DrawCache.PenType.Solid, color );

			// draw the horizontal line
			drawParams.Graphics.DrawLine(p, 
				rect.Left,			rect.Top + rect.Height / 2,
				rect.Right - 1,	rect.Top + rect.Height / 2 );

            // The vertical stroke turns minus into plus, so a closed indicator shows "+".
            if (!this.IsOpen){

                // and the vertical line, but only if we are not expanded yet
			    drawParams.Graphics.DrawLine(p, 
				    rect.Left + rect.Width / 2,	rect.Top,
				    rect.Left + rect.Width / 2,	rect.Bottom - 1);
            }
		}
		#endregion DrawForeground

		#region OnMouseDown
		/// <summary>
		/// Toggles the indicator when the left mouse button is pressed on it.
		/// </summary>
		/// <param name="e"></param>
		/// <param name="adjustableArea"></param>
		/// <param name="captureMouseForElement"></param>
		/// <returns></returns>
		protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// Other buttons keep the default handling. Only the left button toggles.
			if ( e.Button != MouseButtons.Left )
				return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement);
            
            // Toggle the state and let derived classes react to it.
            //
            this.isOpen = !this.isOpen;
            
            // The state is flipped before Toggle, so overrides see the new IsOpen value.
            this.Toggle();

            // invalidate ourselves 
            this.Invalidate();

            // don't let the element get the mouse.
			return false;
		}
		#endregion OnMouseDown

        #region OnDoubleClick
        /// <summary>
        /// OnDoubleClick
        /// </summary>
        protected internal override void OnDoubleClick(bool adjustableArea)
        {
        }
        #endregion;

		#region Border Style
		/// <summary>
		/// Returns UIElementBorderStyle.Solid.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				// The indicator button has a border around it
				//
				return UIElementBorderStyle.Solid;
			}
		}
		#endregion Border Style     
    }
}
