#region Using directives

using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;



using System.Drawing.Printing;
using System.Drawing.Design;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

using System.ComponentModel.Design.Serialization;

#endregion // Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// Checkbox element.
	/// </summary>
	public class CheckIndicatorUIElement: UIElement
	{
        /// <summary>
        /// Read on every draw for the state and check value; it is not null-checked here.
        /// </summary>
        private IButtonDrawStateSource buttonDrawStateSource;

        private bool threeState=false;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">Parent of this element.</param>
		/// <param name="buttonDrawStateSource">Element that determines how the state of the button.</param>
		public CheckIndicatorUIElement( UIElement parent, IButtonDrawStateSource buttonDrawStateSource ) : base( parent )
		{
            this.buttonDrawStateSource = buttonDrawStateSource;
		}


        #region UIElement overrides

        /// <summary>
        /// Draws the background element.
        /// </summary>
        /// <param name="drawParams">Parameters to pass along to children.</param>
        /// <remarks>
        /// We need to supress background drawing because we only want the checkbox bitmap to be drawn.
        /// </remarks>
        protected override void DrawBackColor(ref Infragistics.Win.UIElementDrawParams drawParams)
        {
        }

        /// <summary>
        /// Overridden. Suppresses drawing of the image background.
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
        }

        /// <summary>
        /// Draws the border.
        /// </summary>
        /// <param name="drawParams">Parameters to pass along to children.</param>
        /// <remarks>
        /// We need to supress border drawing because we only want the checkbox bitmap to be drawn.
        /// </remarks>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
        }

        /// <summary>
        /// Draws the CheckBox foreground.
        /// </summary>
        /// <param name="drawParams">Parameters to pass along to children.</param>
        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            // A Windows Forms ButtonState, the form ControlPaint needs for both the print and
            // screen paths.
            ButtonState buttonState=this.buttonDrawStateSource.ButtonDrawState;

                
            
            // Printing of checkbox fails. So, draw it on an image and
            // then draw it on the graphics.
            //
            if(drawParams.IsPrint && drawParams.Graphics.PageScale!=1)
            {
                // Create a compatible image
                //
                int imageWidth=this.Rect.Width;
                int imageHeight=this.Rect.Height;
                // The bitmap matches Rect in pixels; for a 16×16 Rect all 16×16 source pixels are
                // later drawn onto Rect in the page's units. A zero width or height makes the
                // Bitmap constructor throw.
                Bitmap image = new Bitmap( imageWidth, imageHeight );
                Graphics graphics=Graphics.FromImage(image);

                // Draw the background for the checkbox on the graphics. The boundaries passed to the
                // DrawBackColor are relative to the graphics object.
                //
                DrawUtility.DrawBackColor( graphics, ref drawParams.AppearanceData,
					new Rectangle(0, 0, imageWidth, imageHeight),
					new Rectangle(0, 0, imageWidth, imageHeight),
					this.Enabled );

                // Draw the checkbox on the graphics.
                //
                if(this.buttonDrawStateSource.CheckState == CheckState.Indeterminate)
                {
                    // Indeterminate uses the mixed check box; every other state relies on the
                    // checked flag carried in buttonState.
                    ControlPaint.DrawMixedCheckBox(graphics, new Rectangle(0, 0, imageWidth, imageHeight), buttonState);
                }
                else
                {
                    ControlPaint.DrawCheckBox(graphics, new Rectangle(0, 0, imageWidth, imageHeight), buttonState);
                }

                // Draw the image in the Rect area of the checkbox.
                //
                drawParams.Graphics.DrawImage(image, this.Rect, 0, 0, imageWidth, imageHeight, GraphicsUnit.Pixel);
                
                // Clean up.
                //
				if ( null != graphics )
					graphics.Dispose();

                graphics=null;

				if ( null != image )
					image.Dispose();

                image=null;
            }
                // If the graphics object isn't a print graphics, 
                // directly draw the checkbox.s
                //
            else
            {
                // Also taken when printing at PageScale 1.
                if(this.buttonDrawStateSource.CheckState == CheckState.Indeterminate)
                {
                    ControlPaint.DrawMixedCheckBox(drawParams.Graphics, rectValue , buttonState);
                }
                else
                {
                    ControlPaint.DrawCheckBox(drawParams.Graphics, rectValue, buttonState);
                }
            }
        }

        /// <summary>
        /// (virtual) Draws the background element with themes.
        /// </summary>
        protected override bool DrawTheme(ref UIElementDrawParams drawParams)
        {
			// Themed drawing reads ElementButtonState and CheckState, not ButtonDrawState.
			return XPThemes.Button.DrawCheckBox(ref drawParams,
				this.Rect, drawParams.InvalidRect,
				this.buttonDrawStateSource.ElementButtonState,
				this.buttonDrawStateSource.CheckState );
		}

        #endregion // UIElement overrides

        #region CheckIndicatorUIElement specific members

        internal bool ThreeState
        {
            get
            {
                return this.threeState;
            }
            set
            {
                this.threeState=value;
            }
        }

        #endregion //CheckIndicatorUIElement specific members

	}
}
