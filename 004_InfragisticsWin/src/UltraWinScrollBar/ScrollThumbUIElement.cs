/*
 * Draws and drives the scroll thumb. A left-button press starts a drag in the ScrollBarInfo with
 * the pointer's offset inside the thumb, moves are forwarded to DragThumb while the drag flag is
 * set, and a release or lost capture ends the drag. The thumb can also blink a focus highlight:
 * DrawFocusRectAroundScrollbar starts a timer that flips focusHighlight every 500 milliseconds and
 * invalidates, and DrawBackColor paints a half-tone of the inverted back color during the on
 * phase. ClearFocusRect stops and disposes that timer, and settings come from the enclosing
 * ScrollBarUIElement.
 */
using System;
using Infragistics.Win.UltraWinScrollBar;
using System.Drawing;
using Infragistics.Shared;

using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// Summary description for ScrollThumbUIElement.
	/// </summary>
	public class ScrollThumbUIElement : ButtonUIElementBase
	{
		/// <summary>
		/// True from a left-button press on the thumb until release or capture loss; while true,
		/// mouse moves drag the thumb.
		/// </summary>
		bool	fromClickRepeatButton			= false;
		bool	focusHighlight					= false;
		/// <summary>
		/// Created lazily by FocusTimer and disposed by ClearFocusRect or OnDispose.
		/// </summary>
		Timer	tickTimer						= null;

		/// <summary>
		/// Constructor.
		/// </summary>
		public ScrollThumbUIElement( ScrollTrackUIElement parent ) : base( parent )
		{		
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			ScrollBarLook look = this.ScrollLook;

			if ( null == look )
				return;

			look.ResolveScrollThumbAppearance( ref appearance, ref requestedProps );
		}

		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			ScrollBarInfo scrollInfo = this.ScrollInfo;

			// While pressed, the borders are drawn in the mouse-over state, so the thumb does not
			// look sunken during a drag.
			if ( scrollInfo != null && 
				 ( this.ButtonState & UIElementButtonState.MouseDown ) == UIElementButtonState.MouseDown )
				drawParams.DrawButtonBorders( scrollInfo.ButtonStyleResolved, UIElementButtonState.MouseOver );
			else
				base.DrawBorders( ref drawParams );
		}

		/// <param name="adjustableArea">Specified whether the mouse down occurs in an adjustable UI element area. Always false since thumb element is drawn by mousemove.</param>
		protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( ( e.Button & MouseButtons.Left ) == MouseButtons.Left )
			{
				ScrollBarInfo scrollInfo = this.ScrollInfo;
				if ( null != scrollInfo )
				{
                    // BeginThumbDrag receives the press position relative to the thumb's top-left
                    // corner, e.g. 5 for a press at X=25 on a thumb starting at X=20.
                    scrollInfo.BeginThumbDrag( e.X - this.Rect.Left, e.Y - this.Rect.Top );
				}

				this.fromClickRepeatButton = true;

				return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement );
			}
			else
			{
				// Other buttons clear the flag, so later moves take the base path.
				this.fromClickRepeatButton = false;
				return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
			}
		}

        protected internal override void OnMouseMove(MouseEventArgs e)
		{
			if (this.fromClickRepeatButton)
			{
				ScrollBarInfo scrollInfo = this.ScrollInfo;
				if ( null != scrollInfo )
				{
					scrollInfo.DragThumb( this.Parent as ScrollTrackUIElement, e.X, e.Y );
				}
			}
			else
                base.OnMouseMove(e);
		}

		protected internal override bool OnMouseUp(MouseEventArgs e)
		{
			if ( this.fromClickRepeatButton )
			{
				this.fromClickRepeatButton = false;

				ScrollBarInfo  scrollInfo = this.ScrollInfo;
				if ( null != scrollInfo )
					scrollInfo.EndThumbDrag( );

				// Repaints the thumb so its pressed look is cleared.
				this.InvalidateBtnStateArea();

			}
			return base.OnMouseUp(e);
		}

		protected internal override void OnCaptureAborted()
		{
			this.fromClickRepeatButton = false;
			ScrollBarInfo scrollInfo = this.ScrollInfo;

			if ( null != scrollInfo )
				scrollInfo.EndThumbDrag( );	

			base.OnCaptureAborted();

			// reset button state for non-default style
			this.ResetButtonState();
			this.leftButtonDown = false;
		}

		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				ScrollBarInfo scrollInfo = this.ScrollInfo;

				if ( scrollInfo != null )
					return scrollInfo.ButtonStyleResolved;
				else
					return base.ButtonStyle;
			}
		}

		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			ScrollBarInfo scrollInfo = this.ScrollInfo;

			if ( null == scrollInfo )
				return false;

			return XPThemes.ScrollBar.DrawScrollThumb( scrollInfo.Orientation,
				ref drawParams, 
				this.Rect,
				drawParams.InvalidRect,
				this.ButtonState ); 
		}

		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// The highlight is drawn only in the on phase, when no drag is running, the control is
			// focused and no element holds mouse capture.
			if ( !this.fromClickRepeatButton && 
				this.focusHighlight &&
				Control.Focused &&
				this.ControlElement.ElementWithMouseCapture == null )
			{
				Color bk = drawParams.AppearanceData.GetBackColor( this.Enabled );

				// Each channel is inverted, e.g. (200, 100, 0) becomes (55, 155, 255), and the 50%
				// hatch alternates the inverted and original colors.
				int newR = Math.Abs( bk.R - 255 );
				int newG = Math.Abs( bk.G - 255 );
				int newB = Math.Abs( bk.B - 255 );

				Color diffColor = Color.FromArgb( newR, newG, newB );

				HatchBrush fill = new HatchBrush( HatchStyle.Percent50, diffColor, bk );

				drawParams.Graphics.FillRectangle( fill, this.RectInsideBorders );
				fill.Dispose();
			}
			else
			{
				base.DrawBackColor (ref drawParams);
			}
		}



		protected override void OnDispose()
		{
			if ( null != this.tickTimer )
			{
				this.tickTimer.Tick -= new EventHandler( this.OnTimeTick );
				this.tickTimer.Dispose();
				this.tickTimer = null;
			}

			base.OnDispose ();
		}



		//
		// Private members
		//

		private ScrollBarInfo ScrollInfo
		{
			get 
			{
				// Requires a ScrollBarUIElement among the ancestors.
				return ((ScrollBarUIElement)this.GetAncestor(typeof(ScrollBarUIElement)) ).ScrollInfo;
			}
		}

		private ScrollBarLook ScrollLook
		{
			get
			{
				return ((ScrollBarUIElement)this.GetAncestor(typeof(ScrollBarUIElement)) ).ScrollLook;
			}
		}

		private Timer FocusTimer
		{
			get
			{
				if ( null == this.tickTimer )
				{
					this.tickTimer = new Timer();

					this.tickTimer.Interval = 500;
					this.tickTimer.Enabled  = false;

					this.tickTimer.Tick += new EventHandler( this.OnTimeTick );
				}

				return this.tickTimer;
			}
		}

		private void OnTimeTick( object sender, EventArgs e)
		{
			if ( this.Disposed )
				return;
			if ( this.Control == null || this.Control.IsDisposed )
				return;
			// Each tick flips the phase and repaints, which produces the blink.
			this.focusHighlight = !this.focusHighlight;
			this.Invalidate();
		}

		internal void DrawFocusRectAroundScrollbar()
		{
			this.FocusTimer.Start();
		}
		
		internal void ClearFocusRect()
		{
			// With no timer there is no blink to stop.
			if ( tickTimer == null )
				return;

			this.FocusTimer.Stop();
			this.tickTimer.Tick -= new EventHandler( this.OnTimeTick );
			this.tickTimer.Dispose();
			this.tickTimer = null;

			// Only an element left in the on phase needs a repaint to remove the highlight.
			if ( this.focusHighlight )
			{
				this.focusHighlight = false;
				this.Invalidate();
			}
		}
	}
}
