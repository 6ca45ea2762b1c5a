#region Using directives

using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Shared;

#endregion

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
    /// <summary>
    /// Drop down button UIElement class used by <see cref="EmbeddableCalcDropDownUIElement"/>.
    /// </summary>
    public class CalcDropDownButtonUIElement : DropDownButtonUIElement
    {
        #region Constructor
        /// ----------------------------------------------------------------------------------------
        /// <summary>
        /// Constructor called by <see cref="EmbeddableCalcDropDownUIElement"/>.
        /// </summary>
        /// <param name="parent">The <see cref="UIElement"/> that owns the new <see cref="CalcDropDownButtonUIElement"/>.</param>
        /// ----------------------------------------------------------------------------------------
        public CalcDropDownButtonUIElement(UIElement parent)
            : base(parent)
        {
        }
        #endregion

        #region Methods

        #region Protected
        /// <summary>
        /// Intializes the appearance for the element.
        /// </summary>
        /// <param name="appearance">An instance of <see cref="AppearanceData"/> that needs to be initialized.</param>
        /// <param name="requestedProps">Flags indicating the properties which should be resolved.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            // Editor button appearance is resolved first so anything set on the owning editor wins
            // over the fallback below.
            this.EmbeddableCalcDropDownUIElement.ResolveEditorAppearance(EmbeddableEditorArea.Button, ref appearance, ref requestedProps);
            // Only fill BackColor when the caller asked for it, so flags the caller did not
            // request stay untouched.
            if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor)
            {
                // Falls back to the system control colour only when neither the editor nor its
                // appearances supplied one.
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                {
                    appearance.BackColor = SystemColors.Control;
                    // Clearing the flag tells later resolvers in the chain that BackColor is
                    // settled and must not be overwritten.
                    requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
                }
            }
		}

        /// <summary>
        /// Null if this element sits under any other parent; the members below then throw a
        /// NullReferenceException.
        /// </summary>
        private EmbeddableCalcDropDownUIElement EmbeddableCalcDropDownUIElement
        {
            get { return parentElement as EmbeddableCalcDropDownUIElement; }
        }

        /// <summary>
        /// Called when the mouse has been pressed down.
        /// </summary>
        /// <param name="e">The MouseEventArgs instance containing mouse button state info.</param>
        /// <param name="adjustableArea">True if the cursor is over an element in which dimension adjustment is occurring.</param>
        /// <param name="captureMouseForElement">A UIElement that needs to receive the MouseUp notification regardless of where the mouse is when the MouseUp occurs. </param>
        /// <returns>This method needs to return true for OnMouseDown() to get called on the mouse up.</returns>
        protected override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            // The owner is told of the press before the base class handles it, so its handlers run
            // before the drop-down reacts.
            this.EmbeddableCalcDropDownUIElement.RaiseMouseDownEvent(this, e, true);
            return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
        }
        #endregion
		#endregion
    }
}
