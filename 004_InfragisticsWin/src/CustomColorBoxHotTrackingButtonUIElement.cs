using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Microsoft.Win32;

using Infragistics.Shared;
using Infragistics.Win;


namespace Infragistics.Win
{
	/// <summary>
	/// CustomColorBoxHotTrackingButtonUIElement is displayed in the Hot tracking area of the 
	/// CustomColorBoxUIElement.
	/// </summary>
	public class CustomColorBoxHotTrackingButtonUIElement : ButtonUIElement
	{
        /// <summary>
        /// False unless set in the constructor. Only a customizable swatch opens the dialog on
        /// right-click.
        /// </summary>
        private bool customizable = false;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent"></param>
		public CustomColorBoxHotTrackingButtonUIElement( UIElement parent ) : base( parent )
		{
			// A null context marks an empty swatch. Clicks on it open the colour dialog.
			this.PrimaryContext = null;
		}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="color"></param>
        /// <param name="customizable"></param>
        public CustomColorBoxHotTrackingButtonUIElement(UIElement parent, CustomColor color, bool customizable) :
            base(parent)
        {
            // The CustomColor object is held by reference, so setting Color below changes this
            // object directly.
            this.PrimaryContext = color;
            this.customizable = customizable;
        }
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="color"></param>
		public CustomColorBoxHotTrackingButtonUIElement( UIElement parent,
			CustomColor color ) : base( parent )
		{
			this.PrimaryContext = color;
		}

		
		/// <summary>
		/// CustomColorBoxUIElement that contains this element
		/// </summary>
		internal CustomColorBoxUIElement CustomColorBoxUIElement
		{
			get
			{
				return this.parentElement as CustomColorBoxUIElement;
			}
		}

		/// <summary>
		/// The custom color associated with this element
		/// </summary>
		internal CustomColor CustomColor
		{
			get
			{
				// PrimaryContext must be a CustomColor or null; any other type throws
				// InvalidCastException.
				return (CustomColor) this.PrimaryContext;
			}
			set
			{
				this.PrimaryContext = value;
			}
		}
 

        /// <summary>
        /// Color of this element
        /// </summary>
        internal Color Color
        {
            get
            {
                // Call only when HasColor is true, since cc is dereferenced.
                CustomColor cc = (CustomColor)this.PrimaryContext;

                return cc.Color;
            }
            set
            {
                CustomColor cc = (CustomColor)this.PrimaryContext;
                cc.Color = value;
            }
        }

		/// <summary>
		/// processes mouse down
		/// </summary>
		/// <param name="e">mouse event argments</param>
		/// <param name="adjustableArea">specifies if the point where
		/// mouse is pressed is in the no mans' land area</param>
		/// <param name="captureMouseForElement">This element</param>
		/// <returns>if the processing of mouse was handled
		/// by the control</returns>
		protected internal override bool OnMouseDown( MouseEventArgs e,
			bool adjustableArea,
			ref UIElement captureMouseForElement )
		{
			// The parent must know which button is pressed before the base class processes the
			// mouse down.
			this.CustomColorBoxUIElement.SetFocusedElement( this );

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

        // Returns true if the display style is not the default one, so that
        // the tooltip can be set up in OnMouseHover and OnMouseLeave.
        //
        /// <summary>
        /// Wants mouse hover notification
        /// </summary>
        protected override bool WantsMouseHoverNotification
        {
            get
            {
                // Hover notifications are needed only for the tooltips of the Office styles.
                if ((this.CustomColorBoxUIElement.CustomColorBox.DisplayStyle != CustomColorBoxDisplayStyle.Default))
                    return true;

                return false;
            }
        }


        /// <summary>
        /// When mouse is hovering over the element
        /// </summary>
        protected internal override void OnMouseHover()
        {
            // If there is no color defined, no need to show anything in the tooltip.
            //
            if (this.CustomColorBoxUIElement.CustomColorBox.DisplayStyle != CustomColorBoxDisplayStyle.Default && this.HasColor)
            {
                string tip = this.GetTipText();

                // An empty tip leaves the tooltip as it was rather than clearing it.
                if (tip != "")
                {
                    this.CustomColorBoxUIElement.ToolTip.SetToolTip(this.CustomColorBoxUIElement.Control, tip);
			        this.CustomColorBoxUIElement.ToolTip.Active = true;
                }
            }

            // The base hover runs even when no tip is set.
            base.OnMouseHover();
        }

        /// <summary>
        /// When mouse leaves this element
        /// </summary>
        protected internal override void OnMouseLeave()
        {
            if (this.CustomColorBoxUIElement.CustomColorBox.DisplayStyle != CustomColorBoxDisplayStyle.Default)
            {
                // Turns the shared tooltip off, so a tip set for this swatch does not linger over
                // the next one.
                this.CustomColorBoxUIElement.ToolTip.Active = false;
            }

            base.OnMouseLeave();
        }

        // Focus rectangle drawing routine that can be overriden.
        //
		/// <summary>
        /// Draws focus outline for this element
		/// </summary>
		/// <param name="drawParams">parameter for draw</param>
        protected override void DrawFocus(ref UIElementDrawParams drawParams)
        {
            // For the default display style use the base focus drawing.
            //
            if (this.CustomColorBoxUIElement.CustomColorBox.DisplayStyle == CustomColorBoxDisplayStyle.Default)
            {
                base.DrawFocus(ref drawParams);
                return;
            }
            
            // Empty swatches never show a focus frame in the Office styles.
            if (this.HasColor)
                this.DrawXpFocus(drawParams.Graphics);
        }


        
        /// <summary>
        /// Processes drawing the custom color box
        /// </summary>
        /// <param name="drawParams">parameter for draw</param>
        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            base.DrawForeground( ref drawParams );

            if ( null != this.CustomColor )
            {
                SolidBrush brush = new SolidBrush( this.Color );
                Rectangle r = this.Rect;

                // Custom drawing based on the display mode.
                //
                if ( this.CustomColorBoxUIElement.CustomColorBox.DisplayStyle == CustomColorBoxDisplayStyle.Default )
                {
                    // Shrinks the rect 2px on each side, then 1px more in width and height,
                    // because DrawLine to Right/Bottom is inclusive. For example, a 20x20 rect
                    // becomes 16x16, then 15 wide, so the bevel stays inside the element.
                    r.Inflate( -2, -2 );
				
                    r.Width -= 1;
                    r.Height -= 1;
				
                    drawParams.Graphics.FillRectangle( brush, r );
				
                    // HotTracking border
                    drawParams.Graphics.DrawLine( SystemPens.ControlDarkDark, r.Left, r.Bottom, r.Left, r.Top );	
                    drawParams.Graphics.DrawLine( SystemPens.ControlDarkDark, r.Left, r.Top, r.Right, r.Top );
                    drawParams.Graphics.DrawLine( SystemPens.ControlLightLight, r.Right, r.Top, r.Right, r.Bottom ) ;
                    drawParams.Graphics.DrawLine( SystemPens.ControlLightLight, r.Right, r.Bottom, r.Left, r.Bottom );

                    // The second, lighter bevel sits one pixel inside the first, which gives a
                    // two-step sunken look.
                    r.Inflate( -1, -1 );
                    drawParams.Graphics.DrawLine( SystemPens.ControlDark, r.Left, r.Bottom, r.Left, r.Top );	
                    drawParams.Graphics.DrawLine( SystemPens.ControlDark, r.Left, r.Top, r.Right, r.Top );
                    drawParams.Graphics.DrawLine( SystemPens.ControlLight, r.Right, r.Top, r.Right, r.Bottom ) ;
                    drawParams.Graphics.DrawLine( SystemPens.ControlLight, r.Right, r.Bottom, r.Left, r.Bottom );
                }
                else
                {
                    // Shrinking by 3px leaves room for the hot-tracking frame drawn by
                    // DrawXpFocus. For example, a 20x20 rect is filled as 14x14.
                    r.Inflate( -3, -3 );
                    drawParams.Graphics.FillRectangle(brush, r);

                    // DrawRectangle covers Width+1 pixels, so the outline is shrunk by one to land
                    // on the fill's last pixel.
                    r.Width  -= 1;
                    r.Height -= 1;
                    drawParams.Graphics.DrawRectangle( SystemPens.ControlDark, r );
                }
				
                // The brush is created per paint, so it is disposed here.
                brush.Dispose();
            }
        }

        /// <summary>
        /// Processes initializing the appearance
        /// </summary>
        /// <param name="appearance">appearance to initialize</param>
		/// <param name="requestedProps">props requested</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // A transparent back colour lets the palette background show around the swatch. It is
            // set before the base call, so the base sees it as already resolved.
            appearance.BackColor = Color.Transparent;
            base.InitAppearance(ref appearance, ref requestedProps);
        }

        /// <summary>
        /// Disables theming for this element since we are drawing it
        /// </summary>
		/// <param name="drawParams">contains info that can be used
		/// when drawing</param>
        protected override bool DrawTheme( ref UIElementDrawParams drawParams )
        {
            // Returning false makes the element use its own drawing instead of the system theme.
            return false;
		}

		/// <summary>
		/// processes mouse up
		/// </summary>
		/// <param name="e">mouse event arguments</param>
		/// <returns>if the processing of mous up was handled by
		/// this control</returns>
		protected internal override bool OnMouseUp(MouseEventArgs e)
		{
			// A coloured swatch is selected with its colour read after the dialog, so a
			// right-click edit selects the newly chosen colour.
			if (HasColor)
			{
                // When right clicked on the hot tracking area button, display the color dialog
                // and let the user specify the color.
                //
                if (e.Button == MouseButtons.Right
                    && this.IsCustomizable)
                    this.ProcessCustomColor( this.Color );

                // Selects the swatch's colour and passes the mouse arguments on, so the palette
                // can see which button was used.
                this.CustomColorBoxUIElement.CustomColorBox.SelectColor(Color, e);
            }
            else
            {
				// Going to modify the CustomColors collection
                this.CustomColorBoxUIElement.CustomColorBox.SelectColor( this.ProcessCustomColor( 
                    this.CustomColorBoxUIElement.CustomColorBox.Color ) );
            }

			// Always reports the mouse up as handled, whether or not a dialog was shown.
			base.OnMouseUp(e);
			return true;
		}

		/// <summary>
		/// Returns the button style enumeration to use for drawing in default mode
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
                // Each Office style maps to its own button look. Default, and any other style,
                // falls back to Borderless.
                switch (this.CustomColorBoxUIElement.CustomColorBox.DisplayStyle)
                {
                    case CustomColorBoxDisplayStyle.OfficeXP:
                        return UIElementButtonStyle.OfficeXPToolbarButton;
                    case CustomColorBoxDisplayStyle.Office2000:
                        return UIElementButtonStyle.PopupSoftBorderless;
                }

				return UIElementButtonStyle.Borderless;
			}
		}

		// We don't want to draw the focus rect if this element is not the
		// focused element.
		//
		/// <summary>
		/// Indicates if the element should draw its focus rect (since it is possible that 
		/// another element is the primary element which is what
		/// receives focus).
		/// </summary>
		protected override bool DrawsFocusRect
		{
			get
			{
				// Only the element the parent treats as focused draws a focus rect, so at most one
				// swatch shows focus.
				return this == this.CustomColorBoxUIElement.FocusedElement;
			}
		}
	
		/// <summary>
		/// Used to build a tip string indicating the color selected
		/// </summary>
		/// <returns></returns>
		private string GetTipText()
		{
			// If the mouse is not over a valid item, then don't show tooltip over this element.
			// This scenario happens if the mouse is over something else that is overlapping
			// this element, for example the border.
			//
			int itemIdx = this.CustomColorBoxUIElement.GetElementIndexForColor( this );
			// GetHotTrackingElementIndex gives a negative value when the element is not a known
			// item. Only indexes 0 to 39 have tip text.
			if ( itemIdx < 0 || itemIdx > 39 )  // there are 40 total colors
				return "";

            // If there is no color defined, no need to show anything in the tooltip.
            //
            if (!this.HasColor || this.CustomColorBoxUIElement.CustomColorBox.DisplayStyle == CustomColorBoxDisplayStyle.Default)
                return "";

            // The first lookup gives a key prefix. Adding the index (for example 7) builds the key
            // for the per-swatch text, which the second lookup resolves.
            string tip = SR.GetString("LDR_CustomColorBoxHotTrackElement_Tip");
			
            tip = tip + itemIdx;
			
			return SR.GetString( tip );
		}

        private bool HasColor
        {
            get
            {
                return null != this.CustomColor;
            }
        }

        // Draws the focus for the OfficeXP and Office2000 styles.
        //
        private void DrawXpFocus( Graphics gr )
        {
			Rectangle r  = this.Rect;                      
            Rectangle r2 = this.Rect;
            r2.Inflate( -3, -3 );

            if ( this.CustomColorBoxUIElement.CustomColorBox.DisplayStyle == CustomColorBoxDisplayStyle.OfficeXP )
            {		
                RectangleF oldClip = gr.ClipBounds;
                                   
                SolidBrush brush = new SolidBrush( XPItemColor.HighlightMouseOver );
                // Excluding the inner rect limits the highlight fill to the 3px frame, so the
                // swatch colour painted by DrawForeground stays visible.
                gr.SetClip( r2, CombineMode.Exclude );
                gr.FillRectangle( brush, r );
					
                // Hot tracking border
                r.Width -= 1;
                r.Height -= 1;
                gr.DrawRectangle( new Pen(XPItemColor.HighlightBorder), r );
                // Restores the clip so later painting on the same Graphics is not limited to the
                // frame.
                gr.SetClip( oldClip );

                brush.Dispose();
            }
            else
            {
                // Right and Bottom are exclusive, so the raised border uses -1 to stay inside the
                // element.
                gr.DrawLine( SystemPens.ControlDark, r.Left, r.Bottom - 1, r.Left, r.Top );	
                gr.DrawLine( SystemPens.ControlDark, r.Left, r.Top, r.Right - 1, r.Top );
                gr.DrawLine( SystemPens.ControlLightLight, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1 ) ;
                gr.DrawLine( SystemPens.ControlLightLight, r.Right - 1, r.Bottom - 1, r.Left, r.Bottom - 1 );
            }
        }

        /// <summary>
		/// Setups a new custom color that the user can customize by invoking a 
		/// color picker
		/// </summary>
		/// <param name="currentColor">Color of the cell the user has right clicked this on</param>
		internal Color ProcessCustomColor( Color currentColor )
		{
            // When the palette reports a colour dialog as already loaded, no dialog is opened and
            // the colour passed in is returned unchanged.
            bool colorDialogLoaded = this.CustomColorBoxUIElement.CustomColorBox.IsColorDialogLoaded();
            
			if (!colorDialogLoaded)
			{
				ColorDialog cd = new System.Windows.Forms.ColorDialog();
				
                cd.Color = currentColor;
               

                cd.FullOpen = true;

				// The dialog takes exactly 16 custom colours. CustomColors must therefore hold at
				// least 16 entries, or the indexing throws. ToArgb packs alpha together with RGB
				// into one int.
				cd.CustomColors = new System.Int32[]{
														this.CustomColorBoxUIElement.CustomColorBox.CustomColors[0].Color.ToArgb(),
														this.CustomColorBoxUIElement.CustomColorBox.CustomColors[1].Color.ToArgb(),
														this.CustomColorBoxUIElement.CustomColorBox.CustomColors[2].Color.ToArgb(),
														this.CustomColorBoxUIElement.CustomColorBox.CustomColors[3].Color.ToArgb(),
														this.CustomColorBoxUIElement.CustomColorBox.CustomColors[4].Color.ToArgb(),
														this.CustomColorBoxUIElement.CustomColorBox.CustomColors[5].Color.ToArgb(),
														this.CustomColorBoxUIElement.CustomColorBox.CustomColors[6].Color.ToArgb(),
														this.CustomColorBoxUIElement.CustomColorBox.CustomColors[7].Color.ToArgb(),
														this.CustomColorBoxUIElement.CustomColorBox.CustomColors[8].Color.ToArgb(),
														this.CustomColorBoxUIElement.CustomColorBox.CustomColors[9].Color.ToArgb(),
														this.CustomColorBoxUIElement.CustomColorBox.CustomColors[10].Color.ToArgb(),
														this.CustomColorBoxUIElement.CustomColorBox.CustomColors[11].Color.ToArgb(),
														this.CustomColorBoxUIElement.CustomColorBox.CustomColors[12].Color.ToArgb(),
														this.CustomColorBoxUIElement.CustomColorBox.CustomColors[13].Color.ToArgb(),
														this.CustomColorBoxUIElement.CustomColorBox.CustomColors[14].Color.ToArgb(),
														this.CustomColorBoxUIElement.CustomColorBox.CustomColors[15].Color.ToArgb()};
				
                // ShowDialog blocks until the dialog closes, so the copy-back below always sees
                // the dialog's final state.
                try
                {
                    // While the color dialog is open, user can interact with the form
                    // which can result in an exception, so fall back to an unowned dialog.
                    //
                    cd.ShowDialog( this.CustomColorBoxUIElement.Control.FindForm() );
                }
                catch
                {
                    // Reopens the same dialog with no owner form. Its colour and custom colours
                    // are already set, so the user sees the same starting state.
                    cd.ShowDialog();
                }

				// The dialog's custom colours are written back into the palette whatever button
				// closed the dialog. This keeps the two lists in the same slot order, 0 to 15.
				this.CustomColorBoxUIElement.CustomColorBox.CustomColors[0].Color =
					Color.FromArgb( cd.CustomColors[0] );
				this.CustomColorBoxUIElement.CustomColorBox.CustomColors[1].Color =
					Color.FromArgb( cd.CustomColors[1] );
				this.CustomColorBoxUIElement.CustomColorBox.CustomColors[2].Color =
					Color.FromArgb( cd.CustomColors[2] );
				this.CustomColorBoxUIElement.CustomColorBox.CustomColors[3].Color =
					Color.FromArgb( cd.CustomColors[3] );
				this.CustomColorBoxUIElement.CustomColorBox.CustomColors[4].Color =
					Color.FromArgb( cd.CustomColors[4] );
				this.CustomColorBoxUIElement.CustomColorBox.CustomColors[5].Color =
					Color.FromArgb( cd.CustomColors[5] );
				this.CustomColorBoxUIElement.CustomColorBox.CustomColors[6].Color =
					Color.FromArgb( cd.CustomColors[6] );
				this.CustomColorBoxUIElement.CustomColorBox.CustomColors[7].Color =
					Color.FromArgb( cd.CustomColors[7] );
				this.CustomColorBoxUIElement.CustomColorBox.CustomColors[8].Color =
					Color.FromArgb( cd.CustomColors[8] );
				this.CustomColorBoxUIElement.CustomColorBox.CustomColors[9].Color =
					Color.FromArgb( cd.CustomColors[9] );
				this.CustomColorBoxUIElement.CustomColorBox.CustomColors[10].Color =
					Color.FromArgb( cd.CustomColors[10] );
				this.CustomColorBoxUIElement.CustomColorBox.CustomColors[11].Color =
					Color.FromArgb( cd.CustomColors[11] );
				this.CustomColorBoxUIElement.CustomColorBox.CustomColors[12].Color =
					Color.FromArgb( cd.CustomColors[12] );
				this.CustomColorBoxUIElement.CustomColorBox.CustomColors[13].Color =
					Color.FromArgb( cd.CustomColors[13] );
				this.CustomColorBoxUIElement.CustomColorBox.CustomColors[14].Color =
					Color.FromArgb( cd.CustomColors[14] );
				this.CustomColorBoxUIElement.CustomColorBox.CustomColors[15].Color =
					Color.FromArgb( cd.CustomColors[15] );

				// Only a swatch that already has a colour takes the chosen colour. For an empty
				// swatch CustomColor stays null, and the caller works from the return value
				// instead.
				if ( this.HasColor && this.Color != cd.Color )
					this.Color = cd.Color;

                // Asks the palette to repaint its colour item, because the swatch colours may have
                // just changed.
                this.CustomColorBoxUIElement.CustomColorBox.InvalidateColorItemElement();
				return cd.Color;
			}
			return currentColor;
        }

        internal bool IsCustomizable
        {
            get
            {
                return this.customizable;
            }
        }
	}
}
