/*
 * Represents the track area on one side of the thumb and acts as a paging button: a left-button
 * click calls LargeScroll in its direction, and a release or lost capture after a press calls
 * EndScroll. It paints nothing unless pressed with the mouse over it, then fills with the inverted
 * track back color, as a half-tone when BackColor2 differs. InitializeSubArea retargets an
 * existing element to a new direction and side, and settings come from the enclosing
 * ScrollBarUIElement.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// Summary description for ScrollTrackSubAreaUIElement.
	/// </summary>
    public class ScrollTrackSubAreaUIElement : ScrollButtonUIElement
	{
        ScrollButton direction;
        /// <summary>
        /// Whether this is the top or left part of the track; passed to the theme drawing.
        /// </summary>
        bool                    upperTrack      = true;

		/// <param name="parent"></param>
		/// <param name="direction"></param>
		/// <param name="topLeftTrack"></param>
        public ScrollTrackSubAreaUIElement(UIElement parent, ScrollButton direction, bool topLeftTrack)
            : base(parent, direction, 50, 200)
		{
			this.direction = direction;
			this.upperTrack = topLeftTrack;
		}

		internal void InitializeSubArea( ScrollButton direction, bool topLeftTrack )
		{
			this.direction = direction;
			this.upperTrack = topLeftTrack;
		}

        public override UIElementButtonStyle ButtonStyle
        {
            get
            {
                // Always borderless, unlike the thumb, which follows the bar's resolved button
                // style.
                return UIElementButtonStyle.Borderless;
            }
        }

        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			ScrollBarLook look = this.ScrollLook;

			if ( null == look )
				return;

			// Acts only while pressed and hovered, and only while BackColor is still requested and
			// unset; otherwise the appearance is left untouched.
			if ( ( this.ButtonState & UIElementButtonState.MouseDownAndOver ) == UIElementButtonState.MouseDownAndOver &&
				( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				AppearancePropFlags flag = AppearancePropFlags.BackColor;
				
				// Resolves just the track's BackColor through a local flag, leaving requestedProps
				// alone until the end.
				look.ResolveScrollTrackAppearance( ref appearance, ref flag );

				// An empty resolved color falls back to black for both colors.
				if ( appearance.BackColor != Color.Empty )
				{
					Color bk = appearance.BackColor;

					// Each channel is inverted, e.g. (240, 240, 240) becomes (15, 15, 15).
					int newR = Math.Abs( bk.R - 255 );
					int newG = Math.Abs( bk.G - 255 );
					int newB = Math.Abs( bk.B - 255 );

					appearance.BackColor = Color.FromArgb( newR, newG, newB );

					// When the track uses the system Control color, BackColor2 becomes inverted
					// ControlLightLight, so DrawBackColor draws a half-tone; otherwise both colors
					// match and a solid fill follows.
					if ( bk.ToArgb() == SystemColors.Control.ToArgb() )
					{
						newR = Math.Abs( SystemColors.ControlLightLight.R - 255 );
						newG = Math.Abs( SystemColors.ControlLightLight.G - 255 );
						newB = Math.Abs( SystemColors.ControlLightLight.B - 255 );
						appearance.BackColor2 = Color.FromArgb( newR, newG, newB );
					}
					else
						
						appearance.BackColor2 = appearance.BackColor;

				}
				else 
					appearance.BackColor = appearance.BackColor2 = Color.Black;

				// Both flags are cleared so later resolution does not overwrite the colors set
				// here.
				requestedProps &= ~AppearancePropFlags.BackColor;
				requestedProps &= ~AppearancePropFlags.BackColor2;
			}
		}

        protected internal override bool OnMouseUp(MouseEventArgs e)
        {
            // Without a press in progress the release gets plain base handling; EndScroll runs
            // only after a press.
            if ((this.ButtonState & UIElementButtonState.MouseDown) != UIElementButtonState.MouseDown)
            {
                return base.OnMouseUp(e);
            }

            bool ret = base.OnMouseUp(e);

            ScrollBarInfo scrollInfo = this.ScrollInfo;

            if (null != scrollInfo)
                scrollInfo.EndScroll();

            return ret;
        }

        protected internal override void OnCaptureAborted()
        {
            // Capture loss follows the same rule: EndScroll and the state reset happen only when a
            // press was in progress.
            if ((this.ButtonState & UIElementButtonState.MouseDown) != UIElementButtonState.MouseDown)
            {
                base.OnCaptureAborted();
                return;
            }

            base.OnCaptureAborted();

            ScrollBarInfo scrollInfo = this.ScrollInfo;

            if (null != scrollInfo)
                scrollInfo.EndScroll();

            // reset button state for non-default style
            this.ResetButtonState();
            this.leftButtonDown = false;
        }

		protected internal override void OnClick()
		{
			// Only left-button clicks page the bar; other clicks get base handling alone.
			if ( !this.leftButtonDown )
			{
				base.OnClick();
				return;
			}

			base.OnClick ();

			ScrollBarInfo scrollInfo = this.ScrollInfo;

			if ( null != scrollInfo )
				scrollInfo.LargeScroll( this.direction );
		}

		/// <summary>
		/// Overridden. Implements base class's abstrct method.
		/// </summary>
		/// <param name="drawParams">Draw parameters.</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
		}

		/// <summary>
		/// Draw method in which an element an draw itself if theming is turned on.
		/// </summary>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			ScrollBarInfo scrollInfo = this.ScrollInfo;

			if ( null == scrollInfo )
				return false;

			return XPThemes.ScrollBar.DrawScrollTrack( scrollInfo.Orientation,
                this.UpperTrack,
                ref drawParams, 
				this.Rect,
				drawParams.InvalidRect,
				this.ButtonState ); 
		}

		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// Nothing is painted unless the area is both pressed and under the mouse.
			if ( ( this.ButtonState & UIElementButtonState.MouseDownAndOver ) != 
				UIElementButtonState.MouseDownAndOver )
				return;
			Brush fill;
			
			// Different colors, as InitAppearance sets up for the Control color, give a 50% hatch;
			// equal colors give a solid fill.
			if ( drawParams.AppearanceData.BackColor != drawParams.AppearanceData.BackColor2 )
			{
				fill = new HatchBrush( HatchStyle.Percent50, drawParams.AppearanceData.BackColor2, drawParams.AppearanceData.BackColor );
			}
			else
			{
				fill = new SolidBrush( drawParams.AppearanceData.BackColor );
			}
			drawParams.Graphics.FillRectangle( fill, this.RectInsideBorders );
			fill.Dispose();
		}

		/// <summary>
		/// Boolean to indicate that mouse over does not cause button style
		/// </summary>
		protected override bool IsButtonStyleMouseActive
		{
			get
			{
				return true;
			}
		}

		//---------------------------------------------------------------
		//                   Public members
		//--------------------------------------------------------------

        public ScrollButton Direction
        {
			get { return this.direction; }
		}

		public bool UpperTrack
		{
			get { return this.upperTrack; }
		}

		//---------------------------------------------------------------
		//			Private members
		//---------------------------------------------------------------
		
		private ScrollBarInfo ScrollInfo
		{
			get 
			{
				// Requires a ScrollBarUIElement among the ancestors.
				return ((ScrollBarUIElement)this.GetAncestor(typeof(ScrollBarUIElement))).ScrollInfo;
			}
		}

		private ScrollBarLook ScrollLook
		{
			get
			{
				return ((ScrollBarUIElement)this.GetAncestor(typeof(ScrollBarUIElement))).ScrollLook;
			}
		}
		
		protected override bool DrawsImageBackground
		{
			get { return true; }
		}
	}
}
