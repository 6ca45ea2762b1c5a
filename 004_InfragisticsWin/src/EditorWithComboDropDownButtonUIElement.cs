#region Using directives

using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

#endregion // Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// An element that represents the drop down button of an embeddable editor with a drop down portion.
	/// </summary>
	/// <seealso cref="UIElement"/>
	/// <seealso cref="EditorWithCombo"/>
	public class EditorWithComboDropDownButtonUIElement : DropDownButtonUIElement
	{
		/// <summary>
		/// The parent is typed as EmbeddableUIElementBase to reach Owner and Editor. The casts to
		/// ISupportsActiveBorders are not null-checked, so the parent must implement that
		/// interface.
		/// </summary>
		private EmbeddableUIElementBase parent = null;

		private bool pushed = false;

		#region Constructor

		/// <summary>
		/// Creates a new <b>EditorWithComboDropDownButtonUIElement</b>.
		/// </summary>
		/// <param name="parentElement">The EmbeddableUIElementBase that is the parent of this button.</param>
		public EditorWithComboDropDownButtonUIElement(EmbeddableUIElementBase parentElement) :
			base(parentElement)
		{
			this.parent = parentElement;
		}
		#endregion // Constructor

		#region ButtonStyle

		/// <summary>
		/// Returns the style of the button based on the display style of the parent element.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				ISupportsActiveBorders activeBorders = this.parent as ISupportsActiveBorders;

				// Only Standard asks the owner for a button style; the Office styles always draw
				// flat.
				if (activeBorders.DisplayStyle == EmbeddableElementDisplayStyle.Standard)
				{
					UIElementButtonStyle buttonStyle = UIElementButtonStyle.Button3D;

					// Let the owner supply the button style, if it has one.
					//
					if (!this.parent.Owner.GetButtonStyle(this.parent.OwnerContext, out buttonStyle))
						return UIElementButtonStyle.Button3D;

					return buttonStyle;
				}

				return UIElementButtonStyle.Flat;
			}
		}
		#endregion // ButtonStyle

		#region Pushed

		/// <summary>
		/// Storing this value does not invalidate anything, so a redraw must be requested
		/// separately for a change to show.
		/// </summary>
		internal bool Pushed
		{
			get { return this.pushed; }
			set
			{
				if (this.pushed != value)
					this.pushed = value;
			}
		}
		#endregion // Pushed

		#region ShouldDrawActiveBorders

		internal bool ShouldDrawActiveBorders
		{
			get
			{
				ISupportsActiveBorders activeBorders = this.parent as ISupportsActiveBorders;

				// For the office styles, an explicit setting from the owner wins.
				//
				if (activeBorders.DisplayStyle != EmbeddableElementDisplayStyle.Standard)
				{
					if (this.parent.Owner.DrawAsActive(this.parent.OwnerContext) == DefaultableBoolean.False)
						return false;

					if (this.parent.Owner.DrawAsActive(this.parent.OwnerContext) == DefaultableBoolean.True)
						return true;
				}

				bool hotTrackingEnabled = this.parent.Owner.IsHotTrackingEnabled(this.parent.OwnerContext);

				return (activeBorders.IsMouseOver && hotTrackingEnabled) || this.parent.Editor.IsInEditMode;
			}
		}
		#endregion // ShouldDrawActiveBorders

		#region ButtonWidth

		internal int ButtonWidth
		{
			get
			{
				EmbeddableElementDisplayStyle displayStyle = this.parent.Owner.GetDisplayStyle(this.parent.OwnerContext);

				if (displayStyle == EmbeddableElementDisplayStyle.Standard)
					return SystemInformation.VerticalScrollBarWidth;

				// The fixed 14 px Office button width; changing it also moves the text area, which
				// subtracts this width.
				return 14;
			}
		}
		#endregion // ButtonWidth

		#region OnMouseDown

		/// <summary>
		/// Called when the mouse is pressed down on this element.
		/// </summary>
		/// <param name="e">The mousedown event args containing the mouse position and event info.</param>
		/// <param name="adjustableArea">
		/// Indicates whether the adjustable area of a resizable element was clicked.
		/// </param>
		/// <param name="captureMouseForElement">
		/// <p class="body">If an element wishes to continue to receive mouse capture, it can set this parameter to the appropriate element and the
		/// mouse will continue to be sent to this element.</p>
		/// </param>
		protected internal override bool 
			OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			// The result of raising the event is what is returned whenever the click stops before
			// the drop-down opens.
			bool retVal = this.parent.RaiseMouseDownEvent(this, e, true);

			// A disabled owner gets default handling only, and never enters edit mode or drops
			// down.
			if (!this.parent.Owner.IsEnabled(this.parent.OwnerContext))
				return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

			if (e.Button == MouseButtons.Left)
			{
				EditorWithCombo editor = this.parent.Editor as EditorWithCombo;

				// Nothing to do while the list is already dropped down.
				//
				if (editor.IsDroppedDown)
					return retVal;

				// When the editor is editing another element, that does not count; the click moves
				// edit mode to this parent.
				bool isEditingParent = editor.IsInEditMode && this.parent == editor.ElementBeingEdited;

				if (!isEditingParent && this.parent.Owner.EnterEditModeOnClick(this.parent.OwnerContext))
				{
					editor.EnterEditMode(this.parent);

					// If we couldnt enter edit mode then bail
					if (!editor.IsInEditMode)
						return retVal;
				}

				if (!editor.IsInEditMode || this.parent != editor.ElementBeingEdited)
					return retVal;

				if (this.parent == editor.ElementBeingEdited)
				{
					// In DropDownList the hosting control takes focus, since there is no text to
					// edit; otherwise the editor takes focus.
					if (editor.DropDownStyle == DropDownStyle.DropDownList)
					{
						Control control = this.parent.Owner.GetControl(this.parent.OwnerContext);

						if (control != null)
							control.Focus();
					}
					else
						editor.Focus();
				}

				// Checked again because giving focus can end edit mode.
				if (editor.IsInEditMode)
					editor.DropDown();

				return true;
			}

			return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
		}
		#endregion // OnMouseDown

		#region OnMouseUp

		/// <summary>
		/// Called when the mouse is released over this element.
		/// </summary>
		/// <param name="e">The mouse event args.</param>
		protected internal override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			// Any mouse-up that includes the left button is forwarded to the parent and reported
			// as not handled.
			if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
			{
				this.parent.RaiseMouseUpEvent(this, e, true);
				return false;
			}

			return base.OnMouseUp(e);
		}
		#endregion // OnMouseUp

		#region OnDoubleClick

		/// <summary>
		/// Called when the element is double clicked.
		/// </summary>
		/// <param name="adjustableArea">True if the adjustable area of the element was double clicked.</param>
		protected internal override void OnDoubleClick(bool adjustableArea)
		{
			this.parent.RaiseDoubleClickEvent(this, true);

			base.OnDoubleClick(adjustableArea);
		}
		#endregion // OnDoubleClick

		#region DrawBorders

		/// <summary>
		/// Draws the borders of the button according to the display style of the parent element.
		/// </summary>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			EmbeddableElementDisplayStyle displayStyle = this.parent.Owner.GetDisplayStyle(this.parent.OwnerContext);

			// Standard draws the base borders and then, by design, goes on to run the rest of this
			// method, which does nothing for that style.
			if (displayStyle == EmbeddableElementDisplayStyle.Standard)
				base.DrawBorders(ref drawParams);

			Pen lightPen = new Pen(SystemColors.ControlLightLight);
			Pen controlPen = new Pen(SystemColors.Control);
			Pen darkPen = new Pen(SystemColors.ControlDark);

			Graphics graphics = drawParams.Graphics;
			Rectangle rect = this.Rect;

			if (displayStyle == EmbeddableElementDisplayStyle.Office2000)
			{
				if (this.pushed || this.ShouldDrawActiveBorders)
				{
					// A pushed button looks sunken, an active one raised.
					//
					Pen topLeftPen = this.pushed ? darkPen : lightPen;
					// A pushed button is drawn sunken, with dark on the top and left and light on
					// the bottom and right; an active button is the reverse.
					Pen bottomRightPen = this.pushed ? lightPen : darkPen;

					graphics.DrawLine(topLeftPen, rect.Left, rect.Top, rect.Right - 1, rect.Top);
					graphics.DrawLine(bottomRightPen, rect.Left, rect.Bottom - 1, rect.Right - 1, rect.Bottom - 1);
					// The left column is drawn in the control color, and the column one pixel to
					// its right carries the top-left shade.
					graphics.DrawLine(controlPen, rect.Left, rect.Top, rect.Left, rect.Bottom - 1);
					graphics.DrawLine(topLeftPen, rect.Left + 1, rect.Top, rect.Left + 1, rect.Bottom - 2);
					graphics.DrawLine(bottomRightPen, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom - 1);
				}
				else
				{
					// Erase the borders with the back color.
					//
					using (Pen backPen = new Pen(drawParams.AppearanceData.BackColor))
						graphics.DrawRectangle(backPen, rect.Left, rect.Top, rect.Width - 1, rect.Height - 1);
				}
			}
			else if (displayStyle == EmbeddableElementDisplayStyle.OfficeXP)
			{
				if (!this.ShouldDrawActiveBorders)
				{
					// Erase the borders with the back color.
					//
					using (Pen backPen = new Pen(drawParams.AppearanceData.BackColor))
						graphics.DrawRectangle(backPen, rect.Left, rect.Top, rect.Width - 1, rect.Height - 1);
				}
				else
				{
					// Separate the button from the text area with a highlight line.
					//
					using (Pen highlightPen = new Pen(SystemColors.Highlight))
						graphics.DrawLine(highlightPen, rect.Left, rect.Top, rect.Left, rect.Bottom - 1);
				}
			}

			lightPen.Dispose();
			controlPen.Dispose();
			darkPen.Dispose();
		}
		#endregion // DrawBorders

		#region DrawForeground

		/// <summary>
		/// Draws the drop down arrow of the button.
		/// </summary>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			EmbeddableElementDisplayStyle displayStyle = this.parent.Owner.GetDisplayStyle(this.parent.OwnerContext);

			if (displayStyle == EmbeddableElementDisplayStyle.Office2000)
			{
				// For Office2000 the arrow is always drawn as hot or pressed, whatever the mouse
				// is doing.
				UIElementButtonState buttonState = this.pushed
					? UIElementButtonState.MouseDownAndOver
					: UIElementButtonState.MouseOver;

				drawParams.DrawArrowIndicator(ScrollButton.Down, this.Rect, this.Rect.Size, buttonState,
					UIElementButtonStyle.Button, this.ButtonType, true, false);
				return;
			}

			base.DrawForeground(ref drawParams);
		}
		#endregion // DrawForeground

		#region InitAppearance

		/// <summary>
		/// Overridden. Called when the element needs to resolve the appearance for itself.
		/// </summary>
		/// <param name="appearance">The AppearanceData structure that should be initialized.</param>
		/// <param name="requestedPropFlags">The properties that should be resolved.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags)
		{
			EmbeddableElementDisplayStyle displayStyle = this.parent.Owner.GetDisplayStyle(this.parent.OwnerContext);

			if (displayStyle == EmbeddableElementDisplayStyle.OfficeXP)
			{
				if (!this.ShouldDrawActiveBorders)
				{
					base.InitAppearance(ref appearance, ref requestedPropFlags);
					return;
				}

				// An active OfficeXP button fills with the XP hover color; the HighlightText fore
				// color is forced only when themes cannot be used.
				appearance.BackColor = XPItemColor.HighlightMouseOver;
				requestedPropFlags &= ~AppearancePropFlags.BackColor;

				if (this.pushed)
				{
					UltraControlBase ultraCtrl = this.Control as UltraControlBase;

					if ((null != ultraCtrl && !ultraCtrl.SupportThemes) || !XPThemes.ThemesSupported)
					{
						appearance.ForeColor = SystemColors.HighlightText;
						requestedPropFlags &= ~AppearancePropFlags.ForeColor;
					}
				}

				return;
			}

			// Unlike the other members, this reads the base Parent property and checks it for
			// null.
			ISupportsActiveBorders activeBorders = this.Parent as ISupportsActiveBorders;

			if (null == activeBorders)
			{
				base.InitAppearance(ref appearance, ref requestedPropFlags);
				return;
			}

			activeBorders.ResolveButtonAppearance(ref appearance, ref requestedPropFlags);

			// Fall back to the system button colors for anything still unresolved.
			//
			if ((requestedPropFlags & AppearancePropFlags.BackColor) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				appearance.BackColor = SystemColors.Control;
				requestedPropFlags &= ~AppearancePropFlags.BackColor;
			}

			if ((requestedPropFlags & AppearancePropFlags.ForeColor) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
			{
				bool isDisabled = !this.parent.Owner.IsEnabled(this.parent.OwnerContext);
				bool isReadOnly = this.parent.Owner.IsReadOnly(this.parent.OwnerContext);

				// Read-only and disabled arrows both use ControlDark.
				if (isDisabled || isReadOnly)
					appearance.ForeColor = SystemColors.ControlDark;
				else
					appearance.ForeColor = SystemColors.ControlText;

				requestedPropFlags &= ~AppearancePropFlags.ForeColor;
			}
		}
		#endregion // InitAppearance
	}
}
