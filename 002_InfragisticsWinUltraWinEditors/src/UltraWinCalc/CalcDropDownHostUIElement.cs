#region Using directives

using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Shared;

#endregion

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
    /// <summary>
    /// Represents the UIelement class used by <see cref="CalcDropDownHost"/>control.
    /// </summary>
    public class CalcDropDownHostUIElement : ControlUIElementBase
    {
        #region Private Data

        private CalcDropDownHostButtonUIElement cancelButtonUIElement = null;
        private CalcDropDownHostButtonUIElement okButtonUIElement = null;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="CalcDropDownHostUIElement"/> class.
        /// </summary>
        /// <param name="calcDropDownHost"></param>
        public CalcDropDownHostUIElement(CalcDropDownHost calcDropDownHost)
            : base(calcDropDownHost, calcDropDownHost)
        {
        }

        /// <summary>
        /// Positions the UIElements that are children of this one.
        /// </summary>
        protected override void PositionChildElements()
        {
            // The children are rebuilt on every layout, so without OK and Cancel the element keeps
            // no button children.
            this.ChildElements.Clear();

            // set the rects for the calculator and OK Cancel buttons
            if (this.CalcDropDownHost.ShowOKCancel)
            {
                // Fomroula for layout:
                //
                //   left of cancel button    = ctrl.left + ctrl.width - buttonsize.width
                //   left of ok button        = ctrl.left + ctrl.width - 2*buttonsize.width - pad16
                //   top of buttons           = ctrl.top + ctrl.height + pad8
                System.Drawing.Rectangle rc = new Rectangle(new Point(this.CalcDropDownHost.UltraCalculator.Location.X 
                            + this.CalcDropDownHost.UltraCalculator.Size.Width - this.CalcDropDownHost.DefaultButtonSize.Width,
                            this.CalcDropDownHost.UltraCalculator.Location.Y + this.CalcDropDownHost.UltraCalculator.Size.Height
                            + this.CalcDropDownHost.DefaultButtonVPad), this.CalcDropDownHost.DefaultButtonSize);
                // Cancel sits right-aligned under the calculator and OK one button width plus HPad
                // to its left. Example: a calculator at x 3 and 196 wide with 60-wide buttons and
                // HPad 5 puts Cancel at x 139 and OK at x 74.
                this.CancelButtonElement.Rect = rc;
                rc.Offset(- (rc.Width + this.CalcDropDownHost.DefaultButtonHPad), 0);
                this.OKButtonElement.Rect = rc;

                // When OK would spill past the left border, the two buttons are instead set to
                // split the inner width evenly, each inset by HPad.
                if (rc.Left < this.RectInsideBorders.Left)
                {
                    // special case, make button fill horizontal space to left border
                    rc.X = this.RectInsideBorders.Left + this.CalcDropDownHost.DefaultButtonHPad;
                    // Example: an inner width of 100 and HPad 5 gives each button a width of 40,
                    // with OK at left+5 and Cancel at left+50.
                    rc.Width = this.RectInsideBorders.Width/2 - this.CalcDropDownHost.DefaultButtonHPad*2;
                    this.OKButtonElement.Rect = rc;
                    rc.Offset(rc.Width + this.CalcDropDownHost.DefaultButtonHPad, 0);
                    this.CancelButtonElement.Rect = rc;
                }

                // OK is added before Cancel, so it comes first in the child element list.
                this.ChildElements.Add(this.OKButtonElement);
                this.ChildElements.Add(this.CancelButtonElement);
            }
        }

        internal CalcDropDownHost CalcDropDownHost
        {
            get { return this.Control as CalcDropDownHost; }
        }

        /// <summary>
        /// Gets a <see cref="ButtonUIElement"/> used to display the OK button.
        /// </summary>
        private ButtonUIElement OKButtonElement
        {
            get
            {
                if (this.okButtonUIElement == null)
                {
                    this.okButtonUIElement = new CalcDropDownHostButtonUIElement(this, CalcDropDownHostButtonType.OK);
                    // The caption is read once from the shared resources when the element is
                    // created, and is not updated if the culture changes.
                    this.okButtonUIElement.Text = Infragistics.Shared.ResourceStrings.GetString("DropDownHostOK");
                }

                return this.okButtonUIElement;
            }
        }

        /// <summary>
        /// Gets a <see cref="ButtonUIElement"/> used to display the Cancel button.
        /// </summary>
        private ButtonUIElement CancelButtonElement
        {
            get
            {
                if (this.cancelButtonUIElement == null)
                {
                    this.cancelButtonUIElement = new CalcDropDownHostButtonUIElement(this, CalcDropDownHostButtonType.Cancel);
                    this.cancelButtonUIElement.Text = Infragistics.Shared.ResourceStrings.GetString("DropDownHostCancel");
                }

                return this.cancelButtonUIElement;
            }
        }

        /// <summary>
        /// Resolves borderstyle for parent UIElement
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return this.CalcDropDownHost.BorderStyleResolved;
            }
        }

        /// <summary>
        /// Intializes the appearance for the element.
        /// </summary>
        /// <param name="appearance">An instance of <see cref="AppearanceData"/> that needs to be initialized.</param>
        /// <param name="requestedProps">Flags indicating the properties which should be resolved.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            // The calculator's appearance is resolved first, so the host background matches it;
            // the base class fills only what remains.
            this.CalcDropDownHost.UltraCalculator.ResolveAppearance(ref appearance, ref requestedProps);
            base.InitAppearance(ref appearance, ref requestedProps);
		}

    }
}
