namespace Infragistics.Win
{
		/// <summary>
		/// A borderless toggle button whose appearance is resolved by the check editor.
		/// </summary>
		public class CustomToggleButton : ImageAndTextButtonUIElement
		{
			/// <summary>
			/// Initializes a new <see cref="CustomToggleButton"/>
			/// </summary>
			/// <param name="parent"></param>
			/// <param name="buttonType"></param>
			public CustomToggleButton(Infragistics.Win.UIElement parent, Infragistics.Win.UIElementButtonType buttonType) : base(parent, buttonType)
			{
			}

			/// <summary>
			/// Gets a value that determines how the button is drawn (borderless, normal, toggle or segmented).
			/// </summary>
			public override UIElementButtonStyle ButtonStyle
			{
				get
				{	 
					// Always borderless, whatever style the button type would otherwise give.
					return UIElementButtonStyle.Borderless;
				}
			}

            /// <summary>
            /// Initialize the appearance with the resolved appearance which contains IncludesFlags.
            /// </summary>
            /// <param name="appearance"></param>
            /// <param name="requestedProps"></param>
            protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
            {
                // Appearance is resolved first by the check editor. Then, while a cell is being
                // edited, the owner fills in any properties still requested for that context.
                this.CheckUIElement.CheckEditor.ResolveAppearance(ref appearance, ref requestedProps, this.IsMouseOver);
				EmbeddableUIElementBase eb = this.CheckUIElement.CheckEditor.ElementBeingEdited;
				if (eb != null)
				{
					eb.Owner.ResolveAppearance(eb.OwnerContext, ref appearance, ref requestedProps);
				}
			}

			private EmbeddableCheckUIElement CheckUIElement
			{
				get
				{
					// This is null when the parent is not an EmbeddableCheckUIElement. The members
					// below dereference it without a check, so this button must only be parented
					// by a check element.
					return this.parentElement as Infragistics.Win.EmbeddableCheckUIElement;
				}
			}

            /// <summary>
            /// Method called when MouseDown ocurrs
            /// </summary>
            /// <param name="e">Event arguments</param>
            /// <param name="adjustableArea">Tells us whether the UIElement has an adjustable area</param>
            /// <param name="captureMouseForElement">If set to true, will capture the mouse within the UIElement</param>
            /// <returns>True if the message was handled by the object</returns>
            protected internal override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
			{
				// The mouse-down is forwarded to the check element first, so its event fires
				// before the base button handling changes state.
				this.CheckUIElement.RaiseMouseDownEvent(this, e, true);

				return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
			}


			/// <summary>
			/// called when the checked state changes
			/// </summary>	
			protected override void OnCheckStateChange()
			{
				this.CheckUIElement.CheckEditor.UpdateCheckState();
			}

			/// <summary>
			/// Overridden. Positions any child elements
			/// </summary>
			protected override void PositionChildElements()
			{
				base.PositionChildElements ();

				// Set after base layout so the text wraps in the rectangle the base just computed.
				this.WrapText = true;
			}
        }
}
