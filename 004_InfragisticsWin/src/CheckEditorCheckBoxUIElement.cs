namespace Infragistics.Win
{
	using System.Windows.Forms;

	using Infragistics.Win;
    #region CheckEditorCheckBoxUIElement
    /// <summary>
	/// Embeddable ui element used to render a CheckBox in a CheckEditor editor.
	/// </summary>
	public class CheckEditorCheckBoxUIElement : CheckBoxWithImageUIElement
	{
		/// <summary>
		/// Initializes a new <see cref="CheckEditorCheckBoxUIElement"/>.
		/// </summary>
		/// <param name="parentElement">A reference to the parent element.</param>
		public CheckEditorCheckBoxUIElement(UIElement parentElement) : base(parentElement)
		{
		}

        #region CheckUIElement
        // Helper property to get to the parent EmbeddableCheckUIElement.
        //
        private EmbeddableCheckUIElement CheckUIElement
        {
            get
            {
                // Null when this element is hosted under any other parent type; the members below
                // then throw on access.
                return this.parentElement as EmbeddableCheckUIElement;
            }
        }
        #endregion // CheckUIElement

		#region OnMouseDown
		/// <summary>
		/// Performs default processing when the mouse is captured.
		/// </summary>
		/// <param name="e">Event parameters.</param>
		/// <param name="adjustableArea">If true, the mouse location for hit detection is adjusted to include the grabbable area around the element.</param>
		/// <param name="captureMouseForElement">An output parameter used when the method wishs to capture the mouse for itself or another element. Used for hit testing the should mouse up events fired next.</param>
		/// <returns>True if the event was eaten by processing.  Base Mouse events will not occur when this is the case.</returns>
		protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			// Only the left button toggles; other buttons return false and are left to other
			// elements.
			if (e.Button == MouseButtons.Left)
			{
                // If a listener eats the message, the check still toggles in edit mode, but the
                // press is reported as handled.
                if ( this.CheckUIElement.RaiseMouseDownEvent( this, e, false ) )
				{
					// Outside edit mode the base never runs, so a click does not toggle the check.
					if (this.CheckUIElement.CheckEditor.IsInEditMode)
						base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
					return true;
				}
                if (this.CheckUIElement.CheckEditor.IsInEditMode)
				    base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
			}
			
			// Returning false lets the owner handle the press, for example to enter edit mode.
			return false;
		}
		#endregion // OnMouseDown

		#region OnCheckStateChange
		/// <summary>
		/// called when the user toggles the state of the check box 
		/// </summary>
		protected override void OnCheckStateChange()
		{
			// notify the CheckEditor
            this.CheckUIElement.CheckEditor.UpdateCheckState();
		}
		#endregion // OnCheckStateChange

		#region PositionChildElements

		// Overrode position child elements to set the TextElement's WrapText to true
		protected override void PositionChildElements()
		{
			// The base creates the text element, so wrapping can only be set after it has run.
			base.PositionChildElements();

			// Wrapping is reapplied on every layout because the base may recreate the text
			// element.
			if (this.textElement != null)
				this.textElement.WrapText = true;
		}

		#endregion //PositionChildElements
	}
    #endregion // CheckEditorCheckBoxUIElement
}
