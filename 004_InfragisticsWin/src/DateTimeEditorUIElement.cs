#region Using directives

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Design;

#endregion // Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// An element that represents the UI of a <see cref="DateTimeEditor"/> object.
	/// </summary>
	/// <remarks>
	/// <p class="body">This element is managed by the <see cref="EmbeddableEditorBase"/> object that the editor uses.</p>
	/// </remarks>
	/// <seealso cref="EmbeddableEditorBase.ElementCreationFilter"/>
	/// <seealso cref="UIElement"/>
	/// <seealso cref="DateTimeEditor"/>
	public class DateTimeEditorUIElement : EmbeddableUIElementBase, ISupportsActiveBorders
	{
		/// <summary>
		/// Width in pixels of the single border line drawn around the element.
		/// </summary>
		internal const int BORDER_WIDTH = 1;

		/// <summary>
		/// The DateTime editor that this element manages the UI of.
		/// </summary>
		private DateTimeEditor dateTimeEditor = null;

		/// <summary>
		/// Set by OnMouseEnter and cleared by OnMouseLeave; with the OnMouseEnter button display
		/// style it decides whether the drop-down and spin buttons are shown, and with the Office
		/// styles it decides whether the border is drawn.
		/// </summary>
		private bool mouseIsOver = false;

		/// <summary>
		/// Kept in a field so that a reused mask element can be unhooked before it is hooked again,
		/// which keeps a handler from being attached twice.
		/// </summary>
		private EmbeddableMouseDownEventHandler mouseDownHandler = null;

		/// <summary>
		/// True only while PositionChildElements runs, so that OnBeforeDraw does not dirty the
		/// children that are being laid out.
		/// </summary>
		private bool dontDirtyChildElements = false;

		#region Constructor

		/// <summary>
		/// Creates a new <b>DateTimeEditorUIElement</b>.
		/// </summary>
		/// <param name="parentElement">The UIElement that acts as the container for the new element.</param>
		/// <param name="owner">The owner of the embeddable editor or data element.</param>
		/// <param name="editor">The EmbeddableEditor that the element will manage the UI of.</param>
		/// <param name="ownerContext">The context within the parent control.</param>
		/// <param name="includeEditElements">True to include edit elements such as spin buttons or a drop down button</param>
		/// <param name="reserveSpaceForEditElements">
		/// <b>True</b> to reserve space for edit buttons even when they aren't visible.
		/// </param>
		/// <param name="drawOuterBorders">
		/// <p class="body">True to cause the element to draw its outer border(s) based on the display style even if the element's
		/// settings would not otherwise cause borders to be drawn. Note: this setting only has an effect when the DisplayStyle is
		/// set to <see cref="EmbeddableElementDisplayStyle.Standard"/> and when the element's appearance says that a border should
		/// be drawn.</p>
		/// </param>
		/// <param name="isToolTip">
		/// <p class="body">Indicates that the element is being hosted in a ToolTip. In this case, we must ignore size changes because the ToolTip may
		/// choose arbitrary sizes.</p>
		/// </param>
		public DateTimeEditorUIElement(UIElement parentElement, 
			EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor,
			object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip) :
			base(parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip)
		{			
			// Null if the editor is not a DateTimeEditor; ResolveButtonAppearance then fails when
			// the owner does not resolve the button appearance.
			this.dateTimeEditor = editor as DateTimeEditor;
		}
		#endregion // Constructor

		#region InitAppearance

		/// <summary>
		/// Overridden. Called when the element needs to resolve the appearance for itself.
		/// </summary>
		/// <param name="appearance">The AppearanceData structure that should be initialized.</param>
		/// <param name="requestedPropFlags">The properties that should be resolved.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags)
		{
			// OfficeXP borders always use the highlight color, so that flag is cleared before the
			// owner resolves the rest and cannot override it.
			if (this.DisplayStyle == EmbeddableElementDisplayStyle.OfficeXP)
			{
				appearance.BorderColor = System.Drawing.SystemColors.Highlight;
				requestedPropFlags &= ~AppearancePropFlags.BorderColor;
			}

			this.Owner.ResolveAppearance(this.OwnerContext, ref appearance,  ref requestedPropFlags, this.IsHotTracking);
		}
		#endregion // InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Overridden. Called by PerformAutoSize to position child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Reset in the finally block, so an exception during layout cannot leave OnBeforeDraw
			// unable to dirty the children.
			this.dontDirtyChildElements = true;

			try
			{
				// The old children are kept so that the existing mask and button elements can be
				// pulled out and reused instead of being built again on every layout.
				UIElementsCollection oldChildElements = this.childElementsCollection;

				DateTimeEditor timeEditor = this.Editor as DateTimeEditor;
				EmbeddableElementDisplayStyle displayStyle = this.DisplayStyle;

				// Cleared before the editor positions its own children on this element; anything
				// it adds then starts a new collection rather than joining the old one.
				if (null != this.childElementsCollection)
					this.childElementsCollection = null;

				// Need to let the editor position child elements on this element before we
				// start adding child elements, because it resets the ChildElementsCollection.
				// 
				timeEditor.AdjustButtonDisplayStyle(this);

				// ExtractExistingElement removes the match from the old collection, so each old
				// element is reused at most once.
				EditorWithMaskEmbeddableUIElement maskElement = (EditorWithMaskEmbeddableUIElement)
					UIElement.ExtractExistingElement(oldChildElements, typeof(EditorWithMaskEmbeddableUIElement), true);

				// If we didn't find an existing one, then create a new one.
				//
				if (null == maskElement)
				{
					// Spin buttons are included only when edit elements are allowed and the
					// current display rules show them.
					maskElement = new EditorWithMaskEmbeddableUIElement(this, this.Owner, this.Editor, this.OwnerContext,
						this.IncludeEditElements && this.ShouldDisplaySpinButtons, this.ReserveSpaceForEditElements,
						this.DrawOuterBorders, this.IsToolTip);

				}
					// Otherwise we need to update it with the new owners, et.c.
					//
				else
				{
					// Unhook first, because the handler is hooked again right after the element is
					// initialized again.
					maskElement.MouseDown -= this.mouseDownHandler;

					maskElement.Initialize(this.Owner, this.Editor, this.OwnerContext,
						this.IncludeEditElements && this.ShouldDisplaySpinButtons, this.ReserveSpaceForEditElements,
						this.DrawOuterBorders, this.IsToolTip);

					// Only reused elements get the handler; a newly created mask element is never
					// hooked here.
					this.mouseDownHandler =
						new EmbeddableMouseDownEventHandler(this.OnEmbeddedElementMouseDown);
					maskElement.MouseDown += this.mouseDownHandler;
				}

				// Figure out space required for a client area inset.
				//
				int inset = 0;

				// The inset matches the border thickness that ClientRect removes for each style: 2
				// for Office2000, 1 for OfficeXP, and 0 for Standard.
				if (displayStyle == EmbeddableElementDisplayStyle.Office2000)
					inset = 2;
				else if (displayStyle == EmbeddableElementDisplayStyle.OfficeXP)
					inset = 1;

				int buttonWidth = 0;

				if (this.IncludeEditElements && this.ShouldDisplayDropDownButton)
				{
					DateTimeEditorDropDownButtonUIElement dropDownButtonUIElement = (DateTimeEditorDropDownButtonUIElement)
						UIElement.ExtractExistingElement(oldChildElements, typeof(DateTimeEditorDropDownButtonUIElement), true);

					// If we didn't find an existing one, then create a new one.
					//
					if (null == dropDownButtonUIElement)
						dropDownButtonUIElement = new DateTimeEditorDropDownButtonUIElement(this);

					// The Standard style uses the system scroll-bar width, the Office styles use
					// 14, and this width also sets how much room the text area gives up.
					buttonWidth = dropDownButtonUIElement.ButtonWidth;

					// Position the drop down button's rect.
					// We'll set the height to from the top to the bottom inside the borders by default.
					//
					if (displayStyle == EmbeddableElementDisplayStyle.Standard)
					{
						// Standard places the button inside the borders at full client height; for
						// a client rect at x 2..100 with a 17 px button, left is 83.
						int left = this.ClientRect.Right - buttonWidth;

						if (ButtonAlignment.Left == timeEditor.DropDownButtonAlignment)
							left = this.ClientRect.Left;

						dropDownButtonUIElement.Rect =
							new Rectangle(left, this.ClientRect.Top, buttonWidth, this.ClientRect.Height);
					}
					else if (displayStyle == EmbeddableElementDisplayStyle.OfficeXP || displayStyle == EmbeddableElementDisplayStyle.Office2000)
					{
						// The Office styles measure from the outer Rect and back off by the inset
						// on each side; with Rect 0..100, inset 2 and width 14, the button spans
						// 84..98 and its height is Rect.Height - 4.
						int left = this.Rect.Right - buttonWidth - inset;

						if (ButtonAlignment.Left == timeEditor.DropDownButtonAlignment)
							left = this.Rect.Left + inset;

						dropDownButtonUIElement.Rect =
							new Rectangle(left, this.Rect.Top + inset,
							buttonWidth, this.Rect.Height - (inset * 2));
					}

					// Position it with the child elements.
					//
					this.ChildElements.Add(dropDownButtonUIElement);
				}

				// Space is kept for the button even when it is hidden if
				// ReserveSpaceForEditElements is set, so the text does not shift as the button
				// appears on hover. When the button is not built, its width is measured from a
				// button element that is not added to the children.
				int buttonAreaReservation = 0;
				if ((this.IncludeEditElements && this.ShouldDisplayDropDownButton) ||
					this.ReserveSpaceForEditElements)
				{
					// Example: a 17 px reservation with outdent 2 and inset 0 gives the text area
					// ClientRect.Width - 19.
					if (buttonWidth == 0 && timeEditor.DropDownButtonDisplayStyle != ButtonDisplayStyle.Never)
						buttonWidth = new DateTimeEditorDropDownButtonUIElement(this).ButtonWidth;

					buttonAreaReservation = buttonWidth;
				}

				// Stand off from edges so that the text isn't right up against the borders.
				//
				int outdent = 2;

				// If the spin button or up-down button is on the left, make the
				// spin area flush with the edge.
				//
				if (displayStyle == EmbeddableElementDisplayStyle.Standard)
				{
					// There's no left border for spin buttons, so indent the TextBox's edge
					// a bit.
					//
					if (this.ShouldDisplaySpinButtons && timeEditor.SpinButtonAlignment == ButtonAlignment.Left)
						outdent = 0;

					// Under Standard the inset is always 0, so subtracting it from the width has
					// no effect.
					int left = this.ClientRect.Left + outdent;

					// If the dropdown button is on the left, shift the text area
					// past the space reserved for the button.
					//
					if (timeEditor.DropDownButtonAlignment == ButtonAlignment.Left)
					{
						// Only a left-aligned drop-down button moves the text start; a
						// right-aligned one only narrows the width.
						left += buttonAreaReservation;
					}

					// Let a portion of the TextBox hang onto the border.
					//
					maskElement.Rect = new Rectangle(left, this.ClientRect.Top, this.ClientRect.Width - (buttonAreaReservation + outdent) - inset, this.ClientRect.Height);
				}
				else
				{
					// The Office styles start from the outer Rect, and the 2 px outdent is applied
					// on top of the inset removed from the height.
					int left = this.Rect.Left + outdent;

					// If the dropdown button is on the left, shift the text area
					// past the space reserved for the button.
					//
					if (timeEditor.DropDownButtonAlignment == ButtonAlignment.Left)
					{
						left += buttonAreaReservation;
					}

					// Example, Office2000: Rect (0,0,100,20), reservation 14, outdent 2, inset 2
					// gives (2,2,82,16) for a right-aligned button.
					maskElement.Rect = new Rectangle(left, this.Rect.Top + inset, this.Rect.Width - (buttonAreaReservation + outdent) - inset, this.Rect.Height - (inset * 2));
				}

				// The mask element is added after the drop-down button, so the button comes before
				// it in the child collection.
				this.ChildElements.Add(maskElement);
			}
			finally
			{
				this.dontDirtyChildElements = false;
			}
		}
		#endregion // PositionChildElements

		#region ShouldDisplayDropDownButton

		/// <summary>
		/// Gives false when the editor is not a DateTimeEditor. With OnMouseEnter, the button is
		/// always shown at design time and in edit mode.
		/// </summary>
		internal bool ShouldDisplayDropDownButton
		{
			get
			{
				DateTimeEditor timeEditor = this.Editor as DateTimeEditor;

				if (null == timeEditor)
					return false;

				// If the developer said always, do it.
				//
				if (timeEditor.DropDownButtonDisplayStyle == ButtonDisplayStyle.Always)
					return true;
				// If hte developer said never, don't.
				//
				if (timeEditor.DropDownButtonDisplayStyle == ButtonDisplayStyle.Never)
					return false;

				// Otherwise use the mouse state for the control.
				//
				if (timeEditor.DropDownButtonDisplayStyle == ButtonDisplayStyle.OnMouseEnter)
				{
					// Also make sure button is visible if DesignMode is true or
					// we are in edit mode.
					//
					if (this.Owner.DesignMode || timeEditor.IsInEditMode)
						return true;

					// Because this value follows the mouse state, OnMouseEnter and OnMouseLeave
					// must dirty the children to add or remove the button.
					return this.IsMouseOver;
				}

				// Any other display style value hides the button.
				return false;
			}
		}
		#endregion // ShouldDisplayDropDownButton

		#region ShouldDisplaySpinButtons

		/// <summary>
		/// Uses the same rules as ShouldDisplayDropDownButton, but reads the style from
		/// GetSpinButtonDisplayStyle.
		/// </summary>
		internal bool ShouldDisplaySpinButtons
		{
			get
			{
				DateTimeEditor timeEditor = this.Editor as DateTimeEditor;

				if (null == timeEditor)
					return false;

				// If the developer said always, do it.
				//
				if (timeEditor.GetSpinButtonDisplayStyle() == ButtonDisplayStyle.Always)
					return true;
				// If hte developer said never, don't.
				//
				if (timeEditor.GetSpinButtonDisplayStyle() == ButtonDisplayStyle.Never)
					return false;

				// Otherwise use the mouse state for the control.
				//
				if (timeEditor.GetSpinButtonDisplayStyle() == ButtonDisplayStyle.OnMouseEnter)
				{
					// Also make sure button is visible if DesignMode is true or
					// we are in edit mode.
					//
					if (this.Owner.DesignMode || timeEditor.IsInEditMode)
						return true;

					return this.IsMouseOver;
				}

				return false;
			}
		}
		#endregion // ShouldDisplaySpinButtons

		#region OnBeforeDraw

		/// <summary>
		/// Called before drawing children elements.
		/// </summary>
		protected override void OnBeforeDraw()
		{
			// If we're doing a positioning operation, we can't
			// dirty the child elements. Allow them to convert
			// to pixel positions as long as they aren't dirty.
			//
			if (!this.dontDirtyChildElements)
				this.DirtyChildElements(false);

			base.OnBeforeDraw();
		}
		#endregion // OnBeforeDraw

		#region OnEmbeddedElementMouseDown

		/// <summary>
		/// Hooked only on reused mask elements; a left click there enters edit mode without asking
		/// EnterEditModeOnClick.
		/// </summary>
		private void OnEmbeddedElementMouseDown(object sender, EmbeddableMouseDownEventArgs e)
		{
			// If the left mouse button was clicked, then we always want to enter edit mode.
			//
			if (e.MouseArgs.Button == MouseButtons.Left)
			{
				DateTimeEditor dateTimeEditor = this.Editor as DateTimeEditor;

				// The editor is not null-checked; this assumes the element's editor is a
				// DateTimeEditor.
				if (!dateTimeEditor.IsInEditMode)
					dateTimeEditor.EnterEditMode(this);
			}
		}


		#endregion // OnEmbeddedElementMouseDown

		#region DisplayStyle

		/// <summary>
		/// Read from the owner each time it is used, so a change made by the owner shows up on the
		/// next layout or paint without any caching.
		/// </summary>
		internal EmbeddableElementDisplayStyle DisplayStyle
		{
			get { return this.Owner.GetDisplayStyle(this.OwnerContext); }
		}
		#endregion // DisplayStyle

		#region ClientRect

		/// <summary>
		/// Must agree with the inset used in PositionChildElements: OfficeXP shrinks 1 px per side
		/// and Office2000 2 px, so a 100x20 Rect becomes 96x16 under Office2000.
		/// </summary>
		internal Rectangle ClientRect
		{
			get
			{
				// For the standard display style the client area is just the element area inside the borders.
				//
				if (this.DisplayStyle == EmbeddableElementDisplayStyle.Standard)
				{
					return this.RectInsideBorders;
				}
				else
				{
					Rectangle rect = this.Rect;

					if (this.DisplayStyle == EmbeddableElementDisplayStyle.OfficeXP)
						rect.Inflate(-1, -1);
					else if (this.DisplayStyle == EmbeddableElementDisplayStyle.Office2000)
						rect.Inflate(-2, -2);

					return rect;
				}
			}
		}
		#endregion // ClientRect	
	
		#region Element Mouse Enter/Leave

		/// <summary>
		/// Called when the mouse has just moved into the area of the element.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			// Set before the base call and the relayout, so ShouldDisplay* already sees the new
			// state when the children are repositioned.
			this.mouseIsOver = true;

			// Always call the base.
			//
			base.OnMouseEnter();

			// reposition our child elements 
			//
			this.DirtyChildElements();
		}

		/// <summary>
		/// Called when the mouse has just moved from an area in the element to an area not in the element.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			// Cleared before the relayout so that OnMouseEnter buttons are removed on this layout
			// pass.
			this.mouseIsOver = false;

			// Always call the base.
			//
			base.OnMouseLeave();

			// reposition our child elements 
			//
			this.DirtyChildElements();
		}

		#endregion // Element Mouse Enter/Leave

		#region ISupportsActiveBorders<Interface implementation>

		#region DisplayStyle

		EmbeddableElementDisplayStyle ISupportsActiveBorders.DisplayStyle
		{
			get { return this.DisplayStyle; }
		}
		#endregion // DisplayStyle
		
		#region IsMouseOver

		bool ISupportsActiveBorders.IsMouseOver
		{
			get { return this.IsMouseOver; }
		}
		#endregion // IsMouseOver

		#region ResolveButtonAppearance

		void ISupportsActiveBorders.ResolveButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags)
		{
			// The editor's own button appearance is used only when the owner reports it did not
			// resolve one.
			if (this.Owner.ResolveAppearance(this.OwnerContext, ref appearance, ref requestedPropFlags,
					EmbeddableEditorArea.Button, this.IsHotTracking) == false)
				this.dateTimeEditor.AdjustAppearanceDataForMDD(ref appearance, ref requestedPropFlags);
		}
		#endregion // ResolveButtonAppearance

		#region BackColor

		System.Drawing.Color ISupportsActiveBorders.BackColor
		{
			get	{ return this.ResolveBackColor(); }
		}

		/// <summary>
		/// Resolves only the back color through InitAppearance, so OfficeXP's forced border color
		/// is never part of this request.
		/// </summary>
		internal System.Drawing.Color ResolveBackColor()
		{
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.BackColor;
			this.InitAppearance(ref appData, ref flags);
			return appData.BackColor;
		}
		#endregion // BackColor

		#region ForeColor

		internal System.Drawing.Color ResolveForeColor()
		{
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.ForeColor;
			this.InitAppearance(ref appData, ref flags);
			return appData.ForeColor;
		}
		#endregion // ForeColor

		#endregion // ISupportsActiveBorders<Interface implementation>

		#region IsMouseOver

		internal bool IsMouseOver
		{
			get { return this.mouseIsOver; }
		}

		#endregion // IsMouseOver
	
		#region BorderStyle

		/// <summary>
		/// Returns the border style that should be used when drawing then element
		/// overriding the value that is stored as a property. Elements are expected
		/// to override this to return dynamically calculated values for their UI.
		/// </summary>
		/// <remarks>
		/// <b>Note:</b> The element does not reset this property back to its original
		/// setting.
		/// </remarks>
		/// <seealso cref="UIElementBorderStyle"/>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				// The owner's DrawAsActive setting wins for the Office styles. True is ignored
				// under Standard, and False removes the border in every style.
				EmbeddableElementDisplayStyle displayStyle = this.Owner.GetDisplayStyle(this.OwnerContext);

				DefaultableBoolean drawAsActive = this.Owner.DrawAsActive(this.OwnerContext);

				if (DefaultableBoolean.True == drawAsActive)
				{
					if (displayStyle == EmbeddableElementDisplayStyle.Office2000)
						return UIElementBorderStyle.Inset;
					else if (displayStyle == EmbeddableElementDisplayStyle.OfficeXP)
						return UIElementBorderStyle.Solid;

					// Ignore this setting if the display style is Standard and return 
					// it to our normal logic.
					//
				}
				else if (DefaultableBoolean.False == drawAsActive)
					return UIElementBorderStyle.None;

				bool hotTrackingEnabled = this.Owner.IsHotTrackingEnabled(this.OwnerContext);

				if (displayStyle == EmbeddableElementDisplayStyle.Standard)
				{
					// If the developer says we don't want to draw outer borders (we're being used
					// as a part of an UltraCombo, UltraCalendarCombo, or similar, return none.
					//
					if (!this.DrawOuterBorders)
						return UIElementBorderStyle.None;

					UIElementBorderStyle borderStyle;

					if (this.Owner.GetBorderStyle(this.OwnerContext, out borderStyle))
						return borderStyle;

					// When the owner gives no border style, Standard falls back to Inset.
					return UIElementBorderStyle.Inset;
				}
				else if (displayStyle == EmbeddableElementDisplayStyle.Office2000)
				{
					// The Office styles show a border only while hovered with hot tracking on, or
					// while editing.
					if ( (this.mouseIsOver && hotTrackingEnabled != false) || this.Editor.IsInEditMode)
						return UIElementBorderStyle.Inset;
					else
						return UIElementBorderStyle.None;
				}
				else if (displayStyle == EmbeddableElementDisplayStyle.OfficeXP)
				{
					if ( (this.mouseIsOver && hotTrackingEnabled != false) || this.Editor.IsInEditMode)
						return UIElementBorderStyle.Solid;
					else
						return UIElementBorderStyle.None;
				}

				return UIElementBorderStyle.None;
			}

			// Left empty on purpose: the border style is always computed, so anything assigned
			// here is discarded.
			set
			{
			}
		}
		#endregion // BorderStyle

		#region OnMouseDown

		// Handles mouse down on the main TextBox portion.
		//
		protected internal override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			// The mouse-down event is raised before any edit-mode change, so handlers see the
			// state from before the click.
			this.RaiseMouseDownEvent(this, e, false);

			// If the left mouse button was clicked, enter edit mode.
			//
			if (e.Button == MouseButtons.Left)
			{
				DateTimeEditor timeEditor = this.Editor as DateTimeEditor;

				// Entering edit mode can fail or be refused by the owner; the result tells the
				// caller whether the click was handled.
				if (!timeEditor.IsInEditMode && this.Owner.EnterEditModeOnClick(this.OwnerContext))
					timeEditor.EnterEditMode(this);

				if (!timeEditor.IsInEditMode)
					return false;

				return true;
			}

			return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
		}
		#endregion // OnMouseDown	

		#region Enabled (overriden)

		/// <summary>
		/// Returns or sets a boolean that determines whether the UI should react
		/// to keyboard and mouse input.
		/// </summary>
		/// <remarks>
		/// <p class="body">When this flag is false, the UI is not affected by keyboard and mouse input. The colors of the text will appear washed
		/// out and the control will have a gray background.</p>
		/// </remarks>
		/// <seealso cref="UIElement.DimEnabledColors"/>
		/// <seealso cref="EmbeddableUIElementBase.CallBasePropEnabled"/>
		public override bool Enabled
		{
			// Enabled is read from the owner, while the setter stores its value in the base; so a
			// value that was set is not what the getter returns.
			get
			{
				// get the UIElements state from our owner
				return this.Owner.IsEnabled( this.OwnerContext );				
			}
			set
			{
				// When we set the enabled proprty, call the base
				// UIElement's property so the element's state
				// is stored with that object
				//
				base.Enabled = value;
			}
		}
		#endregion // Enabled (overriden)	
	
		#region IsDataFullyVisible


		/// <summary>
		/// Indicates if the data is fully visible. If the element is auto-sizing this value
		/// will always be true.
		/// </summary>
		public override bool IsDataFullyVisible
		{
			get
			{
				// Just delegate to the text box element.
				//
				EditorWithMaskEmbeddableUIElement textBoxUIElement = 
					this.GetDescendant(typeof(EditorWithMaskEmbeddableUIElement)) as EditorWithMaskEmbeddableUIElement;

				// With no mask element yet, for example before the first layout, the data is
				// reported as not fully visible.
				if (null == textBoxUIElement)
					return false;

				return textBoxUIElement.IsDataFullyVisible;
			}
		}
		#endregion // IsDataFullyVisible
	
		#region DrawTheme

		/// <summary>
		/// Called when the element should draw itself using a theme. Returns true
		/// if the themed edit area was drawn.
		/// </summary>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			// Returning false makes the caller draw without themes.
			UltraControlBase ultraCtrl = this.Control as UltraControlBase;

			// only draw themed borders for ultracontrolbase controls - other controls
			// must specify their own drawing behavior
			if ( null == ultraCtrl || !ultraCtrl.SupportThemes )
				return false;

			// let the outer element draw the borders in all other cases
			if ( this.DisplayStyle != EmbeddableElementDisplayStyle.Standard )
				return false;

			if ( !this.DrawOuterBorders )
				return false;

			ThemedEdit.EditState state = ThemedEdit.EditState.Normal;

			// Disabled is checked after ReadOnly, so a disabled and read-only owner draws as
			// Disabled.
			if ( this.Owner.IsReadOnly( this.OwnerContext ) )
				state = ThemedEdit.EditState.ReadOnly;

			if ( !this.Owner.IsEnabled( this.OwnerContext ) )
				state = ThemedEdit.EditState.Disabled;

			// draw the edit area
			return XPThemes.Edit.DrawEditArea( state, ref drawParams, this.Rect, drawParams.InvalidRect );
		}
		#endregion // DrawTheme
	}
}
