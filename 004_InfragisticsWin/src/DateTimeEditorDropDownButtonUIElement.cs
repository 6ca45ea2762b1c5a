#region Using directives

using System;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

#endregion // Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// An element that represents the UI of the drop down button of a <see cref="DateTimeEditorUIElement"/> object.
	/// </summary>
	/// <remarks>
	/// <p class="body">This element is managed by the <see cref="DateTimeEditor" /> object that the editor uses.
	/// For most instances, you can access this element using the <see cref="DateTimeEditorUIElement.GetDescendant(System.Type)"/> method.</p>
	/// </remarks>
	/// <seealso cref="EmbeddableEditorBase.ElementCreationFilter"/>
	/// <seealso cref="UIElement"/>
	/// <seealso cref="DateTimeEditor"/>
	/// <seealso cref="DateTimeEditorUIElement"/>
	public class DateTimeEditorDropDownButtonUIElement : EditorWithComboDropDownButtonUIElement
	{
		/// <summary>
		/// This repeats the base class's private parent field so this class can use it.
		/// </summary>
		private EmbeddableUIElementBase parent = null;


		#region Constructor

		/// <summary>
		/// Creates a new <b>DateTimeEditorDropDownButtonUIElement</b>.
		/// </summary>
		/// <param name="parentElement">The EmbeddableUIElementBase that is the parent of this button.</param>
		public DateTimeEditorDropDownButtonUIElement(EmbeddableUIElementBase parentElement) : 
			base(parentElement)
		{
			this.parent = parentElement;
		}
		#endregion // Constructor

		#region OnMouseDown

		/// <summary>
		/// Called when the mouse is pressed down on this element.
		/// </summary>
		/// <param name="e">The mousedown event args containing the mouse position and event info.</param>
		/// <param name="adjustableArea">
		/// Indicates whether the “adjustable area” of a resizable element was clicked. This is used to
		/// determine whether the mouse is on an element that may be part of a resize operation.
		/// </param>
		/// <param name="captureMouseForElement">
		/// <p class="body">If an element wishes to continue to receive mouse capture, it can set this parameter to the appropriate element and the
		/// mouse will continue to be sent to this element.</p>
		/// </param>
		/// <remarks>
		/// <p class="body">This method is called by the ControlUIElement's OnMouseDown method. Since the ControlUIElement contains all the 
		/// elements of the UI, the UI elements are expected to check to see if the mouse went down on their element. Objects can be inserted 
		/// into the element heirarchy by using the ElementCreationFilter. Object derived from UIElement can override this method to check for
		/// mouse down on their bounds.</p>
		/// </remarks>
		protected internal override bool 
			OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			bool retVal = false;

			// The event is raised before any edit-mode change; its result is returned even when
			// the click is handled.
			retVal = this.parent.RaiseMouseDownEvent (this, e, true);

			// If the mouse was clicked on the button, enter edit mode.
			//
			if (e.Button == MouseButtons.Left)
			{
				DateTimeEditor dateTimeEditor = this.parent.Editor as DateTimeEditor;

				// Unlike the base class, this only tries to enter edit mode when the editor is not
				// already editing, and it does not check IsDroppedDown.
				if (!dateTimeEditor.IsInEditMode && this.parent.Owner.EnterEditModeOnClick(this.parent.OwnerContext))
				{
					dateTimeEditor.EnterEditMode(this.parent);

					// If we couldnt enter edit mode then bail
					if (!dateTimeEditor.IsInEditMode)
						return retVal;
				}

				if (dateTimeEditor.IsInEditMode && this.parent == dateTimeEditor.ElementBeingEdited)
				{
					if (this.parent == dateTimeEditor.ElementBeingEdited)
					{
						// The hosting control always takes focus here, whatever DropDownStyle is
						// set.
						Control control = this.parent.Owner.GetControl(this.parent.OwnerContext);

						if (control != null)
							control.Focus();
					}

					// Checked again because giving focus can end edit mode before the drop-down
					// opens.
					if (dateTimeEditor.IsInEditMode)
						dateTimeEditor.DropDown();
				}

				return retVal;
			}
			return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
		}
		#endregion // OnMouseDown
		
	}
}
