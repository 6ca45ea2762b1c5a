#region Using directives

using System;
using System.Windows.Forms;
using Infragistics.Shared;

#endregion

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
    /// <summary>
    /// Button UIElement class used by <see cref="CalcDropDownHostUIElement"/>.
    /// </summary>
    public class CalcDropDownHostButtonUIElement : ButtonUIElement
    {
        #region Private Data

        /// <summary>
        /// Defaults to OK, but the constructor always overwrites it with the type passed in.
        /// </summary>
        private CalcDropDownHostButtonType type = CalcDropDownHostButtonType.OK;
         
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="CalcDropDownHostButtonUIElement"/> class.
        /// </summary>
        /// <param name="element">The containing parent element.</param>
        /// <param name="type">The type of the button, OK or Cancel.</param>
        public CalcDropDownHostButtonUIElement(CalcDropDownHostUIElement element, CalcDropDownHostButtonType type)
            : base(element)
        {
            this.type = type;
        }

        /// <summary>
        /// Intializes the appearance for the element.
        /// </summary>
        /// <param name="appearance">An instance of <see cref="AppearanceData"/> that needs to be initialized.</param>
        /// <param name="requestedProps">Flags indicating the properties which should be resolved.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            // Each button type pulls its appearance from the matching holder on the host; any
            // other type gets only the base defaults.
            if (this.type == CalcDropDownHostButtonType.OK)
            {
                this.CalcDropDownHostUIElement.CalcDropDownHost.ResolveOkButtonAppearance(ref appearance, ref requestedProps);
            }
            else if (this.type == CalcDropDownHostButtonType.Cancel)
            {
                this.CalcDropDownHostUIElement.CalcDropDownHost.ResolveCancelButtonAppearance(ref appearance, ref requestedProps);
            }
            else
            {
                base.InitAppearance (ref appearance, ref requestedProps);
            }
		}

        private CalcDropDownHostUIElement CalcDropDownHostUIElement
        {
            // Null unless the parent is a CalcDropDownHostUIElement, which is how the
            // constructor's parameter type is set up.
            get { return this.parentElement as CalcDropDownHostUIElement; }
        }

        /// <summary>
        /// Raises the Click event.
        /// </summary>
        protected override void OnClick()
        {
            // The host event fires before base.OnClick, so subscribers see the click before the
            // base button runs its own click handling.
            if (this.type == CalcDropDownHostButtonType.OK)
            {
                this.CalcDropDownHostUIElement.CalcDropDownHost.RaiseOkClick(this);
            }
            else if (this.type == CalcDropDownHostButtonType.Cancel)
            {
                this.CalcDropDownHostUIElement.CalcDropDownHost.RaiseCancelClick(this);
            }

            base.OnClick();
        }
    }
}
